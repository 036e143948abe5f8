/*
 * Downloads test and system passwords, can cancel the test-password download, and reports its
 * state as a string through TestPwdStateChanged.
 */
using Melroro.BusinessCommon.Global;
using Melroro.BusinessCommon.Services;

namespace Melroro.BusinessCommon.Services
{
    public delegate void TestPwdStateEventHandler(object sender, string state);

    public interface IServerDownLoadService
    {
        event TestPwdStateEventHandler TestPwdStateChanged;

        void DownloadTestPwd();

        void DownloadSystemPwd();

        void CancelDownloadTestPwd();
    }
}
