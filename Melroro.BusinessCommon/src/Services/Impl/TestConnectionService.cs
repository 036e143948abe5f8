/*
 * Answers a connection test by raising Connected at once on the caller's thread, with no network
 * work; the null check skips raising the event when nobody has subscribed.
 */
using System;

namespace Melroro.BusinessCommon.Services.Impl
{
    public class TestConnectionService : IRTestConnectionService
    {
        #region AsyncOperation 成员
        public void Test()
        {
            this.OnConnected();
        }
        #endregion

        #region IRTestConnectionService 成员

        public event EventHandler Connected;
        private void OnConnected()
        {
            if (Connected != null)
            {
                Connected(this, new EventArgs());
            }
        }
        #endregion
    }
}
