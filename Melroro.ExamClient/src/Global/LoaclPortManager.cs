/*
 * Waits for the configured local port to become free, then reports whether it is still in use.
 */
using System.Threading;
using System.Windows.Forms;
using Melroro.BusinessCommon.Services.Impl;
using Melroro.Common.Util;

namespace Melroro.ExamClient.Global
{
    /// <summary>
    /// 考试机本地端口（Config/Local.xml）的检查
    /// </summary>
    public static class LoaclPortManager
    {
        /// <summary>
        /// 本地端口是否被占用（占用时提示）。重启时原来的程序可能还未退出，所以先等待它释放端口
        /// </summary>
        public static bool IsLoaclPortBusy()
        {
            string port = new LocalConfigService().GetLocalConfig().Port;
            // At most 20 polls 300 ms apart, about 6 seconds, and the loop ends early once the
            // port is free.
            for (int i = 0; i < 20 && ApplicationUtil.IsPortBusy(port); i++)
            {
                Thread.Sleep(300);
            }
            // Checked once more after the wait, so a port freed during the last sleep is not
            // reported as busy.
            if (ApplicationUtil.IsPortBusy(port))
            {
                MessageBox.Show("考试机端口" + port + "被占用，考试机无法启动！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return true;
            }
            return false;
        }
    }
}
