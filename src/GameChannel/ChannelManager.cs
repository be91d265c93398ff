/*
 * Owns the active channel, a TestChannel unless replaced, starts it on Init, and starts its data
 * tracking once the SDK reports completion.
 */
using UnityEngine;

namespace GameChannel
{
    public class ChannelManager
    {
        public BaseChannel channel = new TestChannel();

        public void Init()
        {
            channel.Init();
        }

        public void OnInitSDKCompleted(string result)
        {
            Debug.Log("OnInitSDKCompleted " + result);
            channel.DataTrackInit();
        }
    }
}
