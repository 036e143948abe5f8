/*
 * Static helpers for the running Windows Forms process: process and thread IDs, restart and exit,
 * TCP port checks, and a shortcut in the Startup folder. RestartApplication and Exit both set the
 * shared IsCloseFromApplication flag before calling Application.Exit. Code that reads the flag
 * during shutdown can then tell these exits from others. Both port checks use the same probe: they
 * bind a TcpClient to the port on IPAddress.Any, and any exception counts as busy.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.Net.Sockets;

using System.IO;
using System.Reflection;
using System.Net;

using Melroro.Common.Exceptions;

namespace Melroro.Common.Util
{
	/// <summary>
	/// 类 名 称：ApplicationUtil
	/// 类 描 述：线程、线程上下文同步对象、进程相关工具类
	/// 版    本：1.0.0.0
	/// 创建时间：2007-2-9
	/// 版本历史：..1.0.0.0
	/// </summary>
	public class ApplicationUtil
	{
		/// <summary>
		/// 目前在主线程中创建的 线程上下文 同步对象
		/// </summary>
		public static SynchronizationContext MainSynchronContext = null;

		/// <summary>
		/// 获取当前进程的ID号
		/// </summary>
		/// <returns></returns>
		public static int GetCurrentProcessID()
		{
			return Process.GetCurrentProcess().Id;
		}

		/// <summary>
		/// 获取当前线程ID号
		/// </summary>
		/// <returns></returns>
		public static int GetCurrentThreadID()
		{
			return Thread.CurrentThread.ManagedThreadId;
		}

		/// <summary>
		/// Only RestartApplication and Exit set this here; no method in this class clears it,
		/// though the public setter can.
		/// </summary>
		private static bool isCloseFromApplication = false;
		/// <summary>
		/// 判断当前权限管理对象是否是通过Application.Exit()退出的
		/// </summary>
		public static bool IsCloseFromApplication
		{
			get { return ApplicationUtil.isCloseFromApplication; }
			set { ApplicationUtil.isCloseFromApplication = value; }
		}

		/// <summary>
		/// 重新启动应用程序
		/// </summary>
		public static void RestartApplication()
		{
			// Set before the new instance starts and before Application.Exit, so code running
			// during shutdown already sees true.
			isCloseFromApplication = true;
			Process process = new Process();
			process.StartInfo.FileName = Application.ExecutablePath;
			// The child starts in the executable's folder rather than inheriting this process's
			// current directory.
			process.StartInfo.WorkingDirectory = Path.GetDirectoryName(Application.ExecutablePath);
			process.Start();
			Application.Exit();
		}

		/// <summary>
		/// 关闭应用程序
		/// </summary>
		public static void Exit()
		{
			isCloseFromApplication = true;
			Application.Exit();
		}

		/// <summary>
		/// 检查端口是否占用，占用则抛出异常
		/// </summary>
		/// <param name="cuurentPort"></param>
		public static void CheckPortBusy(string cuurentPort)
		{
			TcpClient tcpClient = null;
			StringUtil.CheckPort(cuurentPort);
			int targetPort = Int32.Parse(cuurentPort);
			try
			{
				// Binding a local endpoint fails when another socket holds the port. For example,
				// with a listener on 8080, CheckPortBusy("8080") throws BusinessException;
				// otherwise the socket is closed at once.
				IPEndPoint endPoint = new IPEndPoint(IPAddress.Any, targetPort);
				tcpClient = new TcpClient(endPoint);
				tcpClient.Close();
			}
			catch
			{
				throw new BusinessException(targetPort + "端口被占用，请修改为其他端口号。");
			}
		}

		/// <summary>
		/// 判断端口是否已经被占用，返回true为被占用。
		/// </summary>
		/// <param name="cuurentPort">目标端口号</param>
		/// <returns></returns>
		public static bool IsPortBusy(string cuurentPort)
		{
			TcpClient tcpClient = null;
			StringUtil.CheckPort(cuurentPort);
			int targetPort = Int32.Parse(cuurentPort);
			try
			{
				IPEndPoint endPoint = new IPEndPoint(IPAddress.Any, targetPort);
				tcpClient = new TcpClient(endPoint);
				tcpClient.Close();
				return false;
			}
			catch
			{
				// Any failure of the probe is reported as busy, not only an address-in-use error.
				return true;
			}
		}

		/// <summary>
		/// 设置是否开机自动启动。
		/// </summary>
		/// <param name="isStart"></param>
		public static void AppStartWidthMachineStart(bool isStart)
		{
			Assembly assembly = Assembly.GetEntryAssembly();
			string appName = assembly.ManifestModule.Name;
			string appPathAndName = assembly.Location;

			string strStartPath = Environment.GetFolderPath(Environment.SpecialFolder.Startup);
			if (string.IsNullOrEmpty(strStartPath)) return;
			// The shortcut name comes from the entry assembly's module name, so App.exe looks for
			// App.exe.lnk in the Startup folder.
			string[] filesName = Directory.GetFiles(strStartPath, appName + ".lnk");

			if (isStart)
			{
				if (filesName.Length == 0 || File.Exists(filesName[0]) == false)
				{
					try
					{
						// Errors from the Windows Script Host COM objects are swallowed, so the
						// method returns quietly when the shortcut cannot be made.
						IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShellClass();
						IWshRuntimeLibrary.IWshShortcut shortCut = shell.CreateShortcut(strStartPath + "\\" + appName + ".lnk") as IWshRuntimeLibrary.IWshShortcut;
						shortCut.TargetPath = appPathAndName;
						shortCut.WorkingDirectory = PathUtil.GetExecuteDirctory();
						shortCut.Save();
					}
					catch
					{
					}
				}

			}
			else
			{
				if (filesName.Length > 0 && File.Exists(filesName[0]))
				{
					try
					{
						FileInfo fileInfo = new FileInfo(filesName[0]);
						fileInfo.Delete();
					}
					catch
					{
					}
				}
			}

		}
	}
}
