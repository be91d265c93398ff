/*
 * Implements a test channel that reports SDK setup as finished at once and returns fixed identity
 * strings. It marks itself internal and hands game downloads to the Android activity, while its
 * install, account and payment calls do nothing.
 */
namespace GameChannel
{
    public class TestChannel : BaseChannel
    {
        public override void Init()
        {
            // The completion callback runs inside Init, before Init returns.
            Singleton<ChannelManager>.instance.OnInitSDKCompleted("ok");
        }

        public override string GetBundleID()
        {
            return "shark.io.evolution.games";
        }

        public override string GetProductName()
        {
            return "sharkio";
        }

        public override bool IsInternalChannel()
        {
            return true;
        }

        public override void DownloadGame(object[] paramList)
        {
            // The host is expected at index 0 and the version id at index 1. Fewer elements throw,
            // and non-string values become null.
            string host = paramList[0] as string;
            string versionId = paramList[1] as string;
            AndroidSDKHelper.FuncCall("DownloadGame", host, versionId);
        }

        public override void InstallApk()
        {
        }

        public override void Login()
        {
        }

        public override void Logout()
        {
        }

        public override void Pay(object[] paramList)
        {
        }
    }
}
