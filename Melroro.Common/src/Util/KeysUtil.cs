/*
 * Calls a native library, WinLockDll.dll, to hide and restore shell parts and to turn key
 * combinations off and on. These cover the Start button, taskbar, desktop, clock, task switching
 * and Ctrl+Alt+Del. LockHotKeys passes false to each of the eight functions and UnlockHotKeys
 * passes true to the same eight. Each lock needs a matching unlock to bring the shell back.
 */
using System;
using System.Runtime.InteropServices;

using Melroro.Common.Exceptions;

namespace Melroro.Common.Util
{
	public class KeysUtil
	{
		#region API
		[DllImport("WinLockDll.dll", EntryPoint = "StartButton_Show_Hide")]
		private static extern int StartButton_Show_Hide_C(bool state);
		[DllImport("WinLockDll.dll", EntryPoint = "TaskSwitching_Enable_Disable")]
		private static extern int TaskSwitching_Enable_Disable_C(bool state);
		[DllImport("WinLockDll.dll", EntryPoint = "Desktop_Show_Hide")]
		private static extern int Desktop_Show_Hide_C(bool state);
		[DllImport("WinLockDll.dll", EntryPoint = "Taskbar_Show_Hide")]
		private static extern int Taskbar_Show_Hide_C(bool state);
		[DllImport("WinLockDll.dll", EntryPoint = "Clock_Show_Hide")]
		private static extern int Clock_Show_Hide_C(bool state);
		[DllImport("WinLockDll.dll", EntryPoint = "Keys_Enable_Disable")]
		private static extern int Keys_Enable_Disable_C(bool state);
		[DllImport("WinLockDll.dll", EntryPoint = "AltTab2_Enable_Disable")]
		private static extern int AltTab2_Enable_Disable_C(bool state);
		[DllImport("WinLockDll.dll", EntryPoint = "CtrlAltDel_Enable_Disable")]
		private static extern int CtrlAltDel_Enable_Disable_C(bool state);
		#endregion

		#region 公共方法
		/// <summary>
		///  使Alt+tab 与　ctrl+alt+delete 另外想实现不同的效果，自己修改API
		/// </summary>
		public static void LockHotKeys()
		{
			// Return codes are not checked. Only exceptions, such as a missing DLL or entry point,
			// reach the catch, where they are wrapped in BusinessException.
			try 
			{
				AltTab2_Enable_Disable_C(false);
				Clock_Show_Hide_C(false);
				CtrlAltDel_Enable_Disable_C(false);
				
				Desktop_Show_Hide_C(false);
				Keys_Enable_Disable_C(false);
				StartButton_Show_Hide_C(false);
				Taskbar_Show_Hide_C(false);
				TaskSwitching_Enable_Disable_C(false);
			}
			catch(Exception ex)
			{
				// If one call throws, the calls before it have already taken effect and the later
				// ones never run.
				throw new BusinessException("禁用键盘功能键时出错:" + ex.Message, ex);
			}
		}
		/// <summary>
		/// 页面退出时调用, 开启热键
		/// </summary>
		public static void UnlockHotKeys()
		{
			try 
			{
				AltTab2_Enable_Disable_C(true);
				Clock_Show_Hide_C(true);
				CtrlAltDel_Enable_Disable_C(true);
				
				Desktop_Show_Hide_C(true);
				Keys_Enable_Disable_C(true);
				StartButton_Show_Hide_C(true);
				Taskbar_Show_Hide_C(true);
				TaskSwitching_Enable_Disable_C(true);
			}
			catch(Exception ex)
			{
				throw new BusinessException("启用被禁止的键盘功能键时出错:" + ex.Message, ex);
			}
		}
		#endregion
	}
}
