/*
 * Startup and error-display helpers. ApplicationSetup runs in order: log configuration, loading
 * object definitions, registering the Remoting channel and publishing exported objects, then
 * hooking UI-thread exceptions to ShowExceptionMessage. Definitions must be loaded before Publish,
 * because the exports are read from them.
 */
using System;
using System.Configuration;
using System.IO;
using System.Runtime.Remoting;
using System.Threading;
using System.Windows.Forms;
using log4net;
using log4net.Config;
using Melroro.Common.Exceptions;
using Melroro.Common.Util;
using Melroro.Framework.Channel;
using Melroro.Framework.Server;

namespace Melroro.Framework.Core
{
    /// <summary>
    /// 程序的启动设置
    /// </summary>
    public static class ApplicationManager
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(ApplicationManager));

        /// <summary>
        /// 初始化程序：日志（Config/log4net.config）、对象容器（程序配置文件appSettings的ObjectDefinitions，以;分隔的定义文件），
        /// Remoting通道（appSettings的RemotingConfig），并以服务名发布定义了export的对象；界面线程的异常交给ShowExceptionMessage
        /// </summary>
        public static void ApplicationSetup()
        {
            string logConfig = PathUtil.GetFullPath(@"Config\log4net.config");
            // Logging stays unconfigured when this file is absent.
            if (File.Exists(logConfig))
            {
                XmlConfigurator.Configure(new FileInfo(logConfig));
            }

            string definitions = ConfigurationManager.AppSettings["ObjectDefinitions"];
            if (!string.IsNullOrEmpty(definitions))
            {
                // Empty entries are dropped, so a trailing ; adds no file.
                ApplicationContextManager.Load(definitions.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
            }

            string remoting = ConfigurationManager.AppSettings["RemotingConfig"];
            if (!string.IsNullOrEmpty(remoting))
            {
                // Publishing happens only when a channel is configured; a null port keeps the port
                // given in the file.
                ChannelSetup.Configure(remoting, null);
                Publish();
            }

            // Only exceptions raised on Windows Forms UI threads arrive through this event.
            Application.ThreadException += delegate(object sender, ThreadExceptionEventArgs e)
            {
                ShowExceptionMessage(e.Exception);
            };
        }

        /// <summary>
        /// 以服务名发布定义了export的对象
        /// </summary>
        public static void Publish()
        {
            foreach (System.Collections.Generic.KeyValuePair<string, string> export in ApplicationContextManager.GetExports())
            {
                // Each export gets its own ServiceDispatcher, which looks the object up by name on
                // every call, so the object is not created here.
                RemotingServices.Marshal(new ServiceDispatcher(export.Key), export.Value);
            }
        }

        /// <summary>
        /// 向用户显示异常：业务异常显示其提示，其他异常显示详细信息
        /// </summary>
        public static void ShowExceptionMessage(Exception ex)
        {
            //程序自己退出（关闭、重启）时，已释放的窗体引发的异常不提示
            if (ex == null || (ex is ObjectDisposedException && ApplicationUtil.IsCloseFromApplication))
            {
                return;
            }
            // Business, file and refusal exceptions show only their message and are not logged.
            if (ex is BusinessException || ex is FileException || ex is ServiceRefuseException)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            Log.Error("程序运行异常", ex);
            // All other exceptions are logged and shown with their full ToString text, including
            // the stack trace.
            MessageBox.Show("程序运行中产生异常[" + ex.Message + "]，请重启程序或联系系统管理员。\n\n" + ex, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
    }
}
