/*
 * Calls a named Java method with the given arguments on Unity's current Android activity, found
 * through UnityPlayer.
 */
using System;
using UnityEngine;

namespace GameChannel
{
    public class AndroidSDKHelper
    {
        public static void FuncCall(string methodName, params object[] param)
        {
            try
            {
                AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject jobject = jo.GetStatic<AndroidJavaObject>("currentActivity");
                // If there is no activity the call is skipped, and the empty catch drops any
                // lookup or call error.
                if (jobject != null)
                {
                    jobject.Call(methodName, param);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
