/*
 * Defines the contract each distribution channel implements for SDK setup, identity strings,
 * downloads, accounts and payment. Overridable defaults supply the company name and the channel
 * flags.
 */
namespace GameChannel
{
    public abstract class BaseChannel
    {
        /// <summary>
        /// This is empty by default, so channels without tracking need not override it.
        /// </summary>
        public virtual void DataTrackInit()
        {
        }

        public abstract void Init();

        public abstract string GetBundleID();

        public abstract string GetProductName();

        public abstract void DownloadGame(params object[] paramList);

        public abstract void InstallApk();

        public abstract void Login();

        public abstract void Logout();

        public abstract void Pay(params object[] paramList);

        public virtual string GetCompanyName()
        {
            return "elrelio";
        }

        public virtual bool IsInternalChannel()
        {
            return false;
        }

        public virtual bool IsGooglePlay()
        {
            return false;
        }
    }
}
