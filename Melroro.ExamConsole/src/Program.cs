/*
 * Runs the exam control process as a single instance. It takes a named system-wide mutex, and
 * stops if port 13420 is already in use. It then runs application setup, hides its console window,
 * loads common files and blocks the main thread forever so the process stays alive. The mutex is
 * released in the finally block only when this instance acquired it.
 */
using System;
using Melroro.Framework.Core;
using log4net;
using System.Runtime.InteropServices;
using Melroro.BusinessCommon.Global;
using System.Threading;
using System.Diagnostics;
using Melroro.Common.Util;

namespace Melroro.ExamConsole
{
    /// <summary>
    /// 考试控制程序
    /// </summary>
    class Program
    {

        private const String ConsolMonitorPortName = "ConsoleMonitorPort";
        private static readonly ILog log = LogManager.GetLogger("考试控制");
               
        /// <summary>
        /// 隐藏窗口
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="cmdShow"></param>
        /// <returns></returns>
        [DllImport("User32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);
        static void Main(string[] args)
        {
            Console.WriteLine("考试控制程序正在准备启动..");
            Mutex runOnly = new Mutex(false, "ThisShouldOnlyRunOnceExamConsole");

            // Records whether this instance owns the mutex, so the finally block releases it only
            // in that case; releasing a mutex the thread does not own throws.
            bool getLock = false;
            try
            {
                //获取Mutex的所有权，超时即认为不能获取
                getLock = runOnly.WaitOne(2000, false);
                if (getLock == false)
                {
                    Console.WriteLine("系统检测考试控制程序已启动，请检查");
                    return;
                }

                //端口占用检测
                if (ApplicationUtil.IsPortBusy("13420"))
                {
                    Console.WriteLine("考试控制程序端口13420被占用无法启动！");
                    return;
                }
                ApplicationManager.ApplicationSetup();

                //隐藏窗口
                HideWindow();

                log.Info("考试控制启动");

                //继续初始化
                CommonFile.LoadFile();

                // A timeout of -1 is infinite, so the main thread parks here for good; without it
                // Main would return and the process would exit right after setup.
                Thread.Sleep(-1);
            }
            catch (Exception ex)
            {
                Console.WriteLine("考试控制程序运行异常：" + ex, ex);
            }
            finally
            {
                if (getLock)
                {
                    runOnly.ReleaseMutex();
                    log.Info("考试控制退出");
                }
            }
        }
        /// <summary>
        /// Calls the Win32 ShowWindowAsync codes 2 (minimize), 9 (restore) and 0 (hide) in that
        /// order on the process's main window, leaving it hidden.
        /// </summary>
        private static void HideWindow()
        {
            Process myProcess = Process.GetCurrentProcess();
            ShowWindowAsync(myProcess.MainWindowHandle, 2);//隐藏本dos窗体, 0: 后台执行；2:最小化
            ShowWindowAsync(myProcess.MainWindowHandle, 9);//还想用,再现
            ShowWindowAsync(myProcess.MainWindowHandle, 0);//隐藏
        }
    }
}
