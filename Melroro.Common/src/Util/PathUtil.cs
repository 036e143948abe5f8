using System;
using System.IO;
using System.Reflection;


using Melroro.Common.Exceptions;

namespace Melroro.Common.Util
{
	/// <summary>
	/// 类 名 称：PathUtil
	/// 类 描 述：路径相关的工具类
	/// 版    本：1.0.0.0
	/// 创建时间：2007-9-7
	/// 版本历史：1.0.0.0
	/// </summary>
	public class PathUtil
	{
		/// <summary>
		/// 功能：获取指定文件/文件夹对于另外指定文件夹的相对路径
		/// 描述：如：
		///         strPath1  ：C:\WINDOWS\AA\BB\CC\DD        (必须是指定目录/文件的父目录或者其下子目录/文件)
		///         strPath2  : C:\WINDOWS\AA                 (必须是文件夹,并且是strPath2的父级目录)
		///            所得到的相对路径为：相对：..\..\BB\CC\DD
		/// </summary>
		/// <param name="strPathRoot"></param>
		/// <param name="strPathCurrent"></param>
		/// <returns></returns>
		public static string GetRelativePath(string strPathRoot, string strPathCurrent)
		{
			//Mono下的路径以/分隔
			strPathRoot = strPathRoot.Replace('/', '\\');
			strPathCurrent = strPathCurrent.Replace('/', '\\');
			// The trailing backslash makes the root's last folder count as a whole segment in the
			// comparison.
			if (!strPathRoot.EndsWith(@"\"))
			{
				strPathRoot += @"\";
			}


			//找出传入的strPath1,strPath2路径的相对路径
			int iPos = -1;
			// Prefixes ending at each backslash are compared case-insensitively, and iPos ends
			// just after the last shared separator. For root "C:\A\B\" and current "C:\A\C\x.txt",
			// iPos is 5 and the result is "..\C\x.txt".
			int index = strPathRoot.IndexOf('\\');

			while (index >= 0)
			{
				index++;
				if (string.Compare(strPathRoot, 0, strPathCurrent, 0, index, true) != 0)
				{
					break;
				}
				iPos = index;

				index = strPathRoot.IndexOf('\\', index);//下一级
			}


			// With no common prefix, such as paths on different drives, the current path comes
			// back unchanged. IsDicrectoryContainFile treats that as not contained.
			if (iPos >= 0)
			{
				strPathCurrent = strPathCurrent.Substring(iPos);
				index = strPathRoot.IndexOf(@"\", iPos);

				while (index >= 0)
				{
					strPathCurrent = @"..\" + strPathCurrent;
					index = strPathRoot.IndexOf(@"\", index + 1);//下一级
				}
			}

			return strPathCurrent;
		}
		public static string CheckPath(string path)
		{
			return path.Replace(@"\", @"/");
		}
		/// <summary>
		/// 检测传入的文件路径是否存在，如果不存在会新建其所在的完整目录
		/// </summary>
		/// <param name="path"></param>
		public static void CheckPathDirectory(string path)
		{
			if (string.IsNullOrEmpty(path))
			{
				throw new BusinessException("路径形式不合法！");
			}
			if (!Directory.Exists(Path.GetDirectoryName(GetFullPath(path))))
				// 如果目录不存在则创建
				Directory.CreateDirectory(Path.GetDirectoryName(GetFullPath(path)));
		}
		/// <summary>
		/// 检测路径字符串，如果不是以\结尾则会加上\
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static string CheckDirectory(string path)
		{
			if (!string.IsNullOrEmpty(path) && !path.EndsWith(@"\"))
			{
				path += @"\";
			}
			return path;
		}
		/// <summary>
		///  获取程序启动的的文件夹
		/// </summary>
		/// <returns></returns>
		public static string GetExecuteDirctory()
		{
			if (rootFilePath == "")
			{
				// GetExecutingAssembly is the assembly holding PathUtil, so this is that
				// assembly's folder, cached after the first call.
				Assembly assembly = Assembly.GetExecutingAssembly();
				string executingPath = assembly.Location;
				//获取程序执行目录
				string dirPath = Path.GetDirectoryName(executingPath);                            //获取执行目录
				rootFilePath = dirPath;
			}
			return rootFilePath;
		}
		/// <summary>
		/// 获取文件路径的 全路径 ，处理一些开始字符,可以把 /或 \ 开始的字符 相对路径，或者以当前 应用程序的路径，进行合并 返回绝对路径
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		public static string GetFullPath(string filePath)
		{
			if (string.IsNullOrEmpty(filePath)) return "";
			//Mono下：本系统的绝对路径以/开头，路径分隔符为/
			if (Path.DirectorySeparatorChar == '/' && filePath.StartsWith("/")) return Path.GetFullPath(filePath.Replace('\\', '/'));
			//去掉前面的 \ 号
			string tempPath = filePath.Trim(new char[] { '\\', '/' });
			if (System.IO.Path.IsPathRooted(tempPath))
				//如果是绝对路径
				return Path.GetFullPath(tempPath);
			//处理相对路径
			string rootFilePath = GetExecuteDirctory();
			string strTempPath = CheckDirectory(rootFilePath) + tempPath;
			return Path.GetFullPath(strTempPath.Replace('\\', Path.DirectorySeparatorChar));


		}

		/// <summary>
		/// 返回不带扩展名 或者相对路径的 绝对路径的 文件名
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		public static string GetFileNameWithOutExtension(string path)
		{
			string fileName = Path.GetFileName(path);
			if (string.IsNullOrEmpty(fileName))
				return "";
			do
				fileName = Path.GetFileNameWithoutExtension(fileName);
			while (fileName.Contains("."));
			return fileName;
		}

		/// <summary>
		/// 强制删除文件 
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		public static bool ForceDeleteFile(string fileName)
		{
			fileName = PathUtil.GetFullPath(fileName);

			if (File.Exists(fileName))
			{
				// Clearing the attributes lets read-only files be deleted. A missing file is
				// skipped, and true is still returned.
				File.SetAttributes(fileName, FileAttributes.Normal);
				File.Delete(fileName);
			}

			return true;
		}
		/// <summary>
		/// 创建文件夹
		/// </summary>
		/// <param name="path"></param>
		public static void CreateDirectory(string path)
		{
			if (string.IsNullOrEmpty(path))
			{
				throw new BusinessException("文件夹路径为空！");
			}

			string fullPath = GetFullPath(path);
			if (Directory.Exists(fullPath))
				return;

			Directory.CreateDirectory(fullPath);
		}

		/// <summary>
		/// 判断指定的文件是否在 给定的文件夹路径中（目录包括所有子目录，文件夹也必须是绝对路径）
		/// </summary>
		/// <param name="directoryPath"></param>
		/// <param name="filePath"></param>
		/// <returns></returns>
		public static bool IsDicrectoryContainFile(string directoryPath, string filePath)
		{
			string root = GetFullPath(directoryPath);
			string path = GetFullPath(filePath);
			string relative = GetRelativePath(root, path);
			if (string.IsNullOrEmpty(relative) || path == relative || relative.StartsWith(@"..\"))
				return false;
			return true;
		}

		private static string rootFilePath = "";
	}
}
