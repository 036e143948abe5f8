/*
 * Removes an installed set of exam programs, starting from the folder that holds the running
 * uninstaller. Main can first wait on a mutex named by its first argument. UninstallProgramFiles
 * then deletes *.melroro files at the drive root and clears each recognised program folder below
 * the current one. If the current folder is itself recognised, it clears that folder too and
 * repeats on the parent. For each recognised folder, UninstallFiles stops the exam client where
 * needed, refuses to continue while the program's mutex is held, and deletes the folder tree and
 * its shortcuts. Folder names map to mutex, shortcut and menu-folder names through three parallel
 * switch methods.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Melroro.Uninst
{
    /// <summary>
    /// 卸载工具主程序类
    /// </summary>
    public class Program
    {
        #region 常量和字段

        /// <summary>
        /// 考试系统快捷方式文件夹
        /// </summary>
        private const string ExamShortcutFolder = "人机对话考试系统3.0";

        /// <summary>
        /// 网关系统快捷方式文件夹
        /// </summary>
        private const string GatewayShortcutFolder = "考试网关系统3.0";

        /// <summary>
        /// 加密检测系统快捷方式文件夹
        /// </summary>
        private const string EncryptShortcutFolder = "加密检测系统3.0";

        /// <summary>
        /// 考试练习机快捷方式文件夹
        /// </summary>
        private const string PracticeExamClientShortcutFolder = "考试机系统练习版3.0";

        /// <summary>
        /// 考试机快捷方式名
        /// </summary>
        private const string ExamClientLinkName = "考试机";

        /// <summary>
        /// 服务器快捷方式名
        /// </summary>
        private const string ExamServerLinkName = "服务器";

        /// <summary>
        /// 网关快捷方式名
        /// </summary>
        private const string ExamGatewayLinkName = "考试网关";

        /// <summary>
        /// 加密检测快捷方式名
        /// </summary>
        private const string ExamEncryptLinkName = "加密检测";

        /// <summary>
        /// 考试练习机快捷方式名
        /// </summary>
        private const string PracticeExamClientLinkName = "考试机系统练习版";

        /// <summary>
        /// 考试机互斥体名称
        /// </summary>
        private const string ExamClientMutextName = "ThisShouldOnlyRunOnceExamClient";

        /// <summary>
        /// 服务器互斥体名称
        /// </summary>
        private const string ExamServerMutextName = "ThisShouldOnlyRunOnceServer";

        /// <summary>
        /// 网关互斥体名称
        /// </summary>
        private const string ExamGatewayMutextName = "ThisShouldOnlyRunOnceGateway";

        /// <summary>
        /// 加密检测系统互斥体名称
        /// </summary>
        private const string ExamEncryptMutextName = "";

        /// <summary>
        /// 练习机系统互斥体名称
        /// </summary>
        private const string PracticeExamClientMutexName = "";

        /// <summary>
        /// 有效的程序目录
        /// </summary>
        private static ArrayList directorys = new ArrayList(new string[] { "ExamClient", "ExamServer", "ExamGateway", "EncryptSystem", "PracticeExamClient" });

        #endregion

        #region 主方法

        /// <summary>
        /// 主方法
        /// </summary>
        /// <param name="args">程序运行参数</param>
        private static void Main(string[] args)
        {
            // While this stays empty, no running-program check is made before deletion begins.
            string mutextName = "";

            //先行加载本机库：Mono下它不像在Windows下那样使用中删不掉，卸载本目录时会被删除
            System.Runtime.InteropServices.Marshal.PrelinkAll(typeof(SystemFolder));

            // The first argument, if any, is taken as the name of a mutex held by the program
            // being uninstalled.
            if (args != null && args.Length > 0)
            {
                mutextName = args[0];
            }

            if (!string.IsNullOrEmpty(mutextName) && IsProgramRun(mutextName))
            {
                // The message box only pauses the uninstaller; once it is closed, deletion
                // proceeds whether or not the program has exited, and only the per-folder checks
                // in UninstallFiles can stop it.
                MessageBox.Show("系统检查到程序正在运行，无法完成卸载操作。请先关闭程序后，再点击“确定”继续执行卸载操作！");
            }

            // 删除文件
            UninstallProgramFiles(GetExecuteDirctory());
        }

        /// <summary>
        /// 卸载程序文件
        /// </summary>
        /// <param name="executeDirctory">需要卸载的目录路径</param>
        private static void UninstallProgramFiles(string executeDirctory)
        {
            // 1. 清除程序所在盘根目录下的数据文件
            ClearOtherFiles(executeDirctory);

            // 2. 卸载文件
            // 2.1 获取最底层文件夹名称
            string dirName = Path.GetFileName(executeDirctory.Trim('\\', '/'));

            // 2.2. 清除子目录文件
            foreach (string childDirName in Directory.GetDirectories(executeDirctory))
            {
                // Only the last path segment is compared, so "D:\App\ExamServer" matches the entry
                // "ExamServer"; the match is case-sensitive.
                string childFolderName = Path.GetFileName(childDirName);

                if (directorys.Contains(childFolderName))
                {
                    if (!UninstallFiles(childDirName, childFolderName))
                    {
                        // A false result means that folder's program was still running; the whole
                        // uninstall stops, skipping later folders, the parent step and the
                        // loose-file pass.
                        return;
                    }
                }
            }

            // 2.3 清除本目录文件
            if (directorys.Contains(dirName))
            {
                // When the uninstaller sits in a recognised folder such as X:\Exam\ExamClient,
                // that folder is cleared and the recursion below moves to X:\Exam, which then
                // clears sibling program folders and its own loose files; a refusal here returns
                // before the parent is touched.
                if (!UninstallFiles(executeDirctory, dirName))
                {
                    return;
                }
                // 2.4. 清除上级目录文件
                UninstallProgramFiles(Path.GetDirectoryName(executeDirctory.TrimEnd('\\', '/')));
            }

            // 2.5 无条件清除本目录中的文件
            foreach (string fileName in Directory.GetFiles(executeDirctory))
            {
                // The running uninstaller is skipped by name because its own image cannot be
                // removed while it runs, so it stays in whichever folder holds it.
                if (Path.GetFileName(fileName) == "Melroro.Uninst.exe")
                {
                    continue;
                }
                try
                {
                    FileAttributes attributes = File.GetAttributes(fileName);

                    // Resetting attributes to Normal clears read-only and similar flags that would
                    // make the delete fail; any exception is swallowed so one locked file does not
                    // stop the rest.
                    if (attributes != FileAttributes.Normal)
                    {
                        File.SetAttributes(fileName, FileAttributes.Normal);
                    }

                    FileInfo info = new FileInfo(fileName);

                    if (info.Exists)
                    {
                        info.Delete();
                    }
                }
                catch
                {
                }
            }
        }

        #endregion

        #region 逻辑方法

        /// <summary>
        /// 判断程序是否正在运行
        /// </summary>
        /// <param name="mutextName">互斥体名称</param>
        /// <returns>是否运行</returns>
        private static bool IsProgramRun(string mutextName)
        {
            try
            {
                // The mutex is opened or created without initial ownership; if the target program
                // holds it, WaitOne returns false after 4000 ms.
                Mutex mutex = new Mutex(false, mutextName);
                bool runflag = mutex.WaitOne(4000, true);

                // 释放互斥体
                if (runflag)
                {
                    // Acquiring it means no other process owns it, so it is released at once and
                    // false is returned.
                    mutex.ReleaseMutex();
                }
                else
                {
                    // A timeout means another process still owns the mutex.
                    return true;
                }

                return false;
            }
            catch
            {
                // Any exception, for example WaitOne reporting an abandoned mutex, is treated as
                // running, so uncertain cases block the uninstall.
                return true;
            }
        }

        /// <summary>
        /// 清除所在盘根目录下的数据文件
        /// </summary>
        /// <param name="executeDirctory">卸载目录</param>
        private static void ClearOtherFiles(string executeDirctory)
        {
            // For "C:\Exam\ExamClient" the root is "C:\"; only that top level is searched, not its
            // subfolders.
            string rootDirectory = Path.GetPathRoot(executeDirctory);

            string[] files = Directory.GetFiles(rootDirectory, "*.melroro");

            foreach (string fileName in files)
            {
                try
                {
                    FileAttributes attributes = File.GetAttributes(fileName);

                    if (attributes != FileAttributes.Normal)
                    {
                        File.SetAttributes(fileName, FileAttributes.Normal);
                    }

                    // Files that cannot be deleted are left in place without notice.
                    File.Delete(fileName);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 卸载文件
        /// </summary>
        /// <param name="directoryPath">卸载的目录</param>
        /// <param name="folderName">目录名</param>
        /// <returns>是否卸载成功</returns>
        private static bool UninstallFiles(string directoryPath, string folderName)
        {
            // 1. 停止运行的程序
            PreUninstallFiles(directoryPath, folderName);

            // 2. 检查程序是否运行
            string mutextName = GetProgramInstanceMutexName(folderName);

            // The check comes after the kill attempt and its wait, so a just-terminated process
            // has had time to release its mutex; folder names with no mutex name skip the check
            // entirely.
            if (!string.IsNullOrEmpty(mutextName) && IsProgramRun(mutextName))
            {
                MessageBox.Show("系统检查到程序正在运行，无法完成卸载操作，请先关闭程序再执行卸载操作！");
                // Returning false makes UninstallProgramFiles abandon every remaining step.
                return false;
            }

            // 3. 如果没有运行则执行卸载操作
            // 3.1 清除目录文件
            ClearFiles(directoryPath);
            // 3.2 删除快捷方式
            DeleteRegister(folderName);

            // True even when some files or shortcuts could not be removed, since those failures
            // are ignored.
            return true;
        }

        /// <summary>
        /// 执行卸载预操作
        /// </summary>
        /// <param name="directoryPath">卸载的目录</param>
        /// <param name="folderName">目录名</param>
        private static void PreUninstallFiles(string directoryPath, string folderName)
        {
            // 1. 卸载考试机开机启动项
            if (folderName == "ExamClient")
            {
                try
                {
                    // Opening the machine-wide Run key for writing needs administrative rights; a
                    // failure falls into the empty catch and the autostart entry stays.
                    Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);

                    if (key != null)
                    {
                        string[] values = key.GetValueNames();

                        foreach (string value in values)
                        {
                            if (value == "Melroro.ExamConsole")
                            {
                                // The console's autostart value is removed; passing false means a
                                // missing value raises no exception.
                                key.DeleteValue("Melroro.ExamConsole", false);
                            }
                        }
                    }
                }
                catch
                {
                }

                // 2. 关闭考试机进程
                {
                    // On Windows the console runs under its own process name.
                    System.Diagnostics.Process[] process = System.Diagnostics.Process.GetProcessesByName("Melroro.ExamConsole");
                    //Mono下控制台的进程名为mono，以其命令行判断
                    if (process.Length == 0)
                    {
                        try
                        {
                            // Under Mono the runtime process is named mono, so each candidate's
                            // /proc/<pid>/cmdline is read and matched on the executable name; any
                            // error leaves the earlier empty array.
                            process = Array.FindAll(System.Diagnostics.Process.GetProcesses(), p => p.ProcessName.StartsWith("mono") && File.Exists("/proc/" + p.Id + "/cmdline") && File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains("Melroro.ExamConsole.exe"));
                        }
                        catch
                        {
                        }
                    }

                    if (process == null)
                    {
                        return;
                    }

                    foreach (System.Diagnostics.Process p in process)
                    {
                        try
                        {
                            // Kill failures, such as a process that already exited or access being
                            // denied, are ignored.
                            p.Kill();
                        }
                        catch
                        {

                        }
                    }

                    // Waits five seconds for killed processes to exit and release the mutex before
                    // UninstallFiles checks it; the delay also happens when no matching process
                    // was found.
                    System.Threading.Thread.Sleep(5000);
                }
            }
        }

        /// <summary>
        /// 删除快捷方式
        /// </summary>
        /// <param name="folderName">文件夹名称</param>
        private static void DeleteRegister(string folderName)
        {
            /// 1. 获取快捷方式名称
            string shortcutName = GetShortcutName(folderName);
            /// 2. 获取快捷方式的连接目录
            string shortcutFolder = GetShortcutFolder(folderName);
            /// 3. 删除快捷方式
            if (string.IsNullOrEmpty(shortcutName) || string.IsNullOrEmpty(shortcutFolder))
            {
                // Unrecognised folder names yield empty names, and no shortcuts are touched.
                return;
            }
            DeleteShortcuts(shortcutName, shortcutFolder);
        }

        /// <summary>
        /// 清除目录
        /// </summary>
        /// <param name="path">要清除的目录的位置</param>
        private static void ClearFiles(string path)
        {
            #region 删除文件

            // 1. 如果文件夹本来就不存在 则取消操作
            if (!Directory.Exists(path))
            {
                // A missing folder is not an error, so folders already removed are skipped.
                return;
            }

            // 2. 取出文件夹中的所有文件
            string[] files = Directory.GetFiles(path);

            // 3. 如果执行卸载操作的文件是该文件 则跳过（既排除自己）
            foreach (string fileName in files)
            {
                // The running uninstaller is skipped here too, for the same reason as in
                // UninstallProgramFiles.
                if (Path.GetFileName(fileName) == "Melroro.Uninst.exe")
                {
                    continue;
                }
                try
                {
                    // 4. 将文件属性设置为标准属性
                    FileAttributes attributes = File.GetAttributes(fileName);

                    if (attributes != FileAttributes.Normal)
                    {
                        File.SetAttributes(fileName, FileAttributes.Normal);
                    }

                    // 5. 删除文件
                    FileInfo info = new FileInfo(fileName);

                    if (info.Exists)
                    {
                        info.Delete();
                    }
                }
                catch
                {
                }
            }

            #endregion

            #region 删除文件夹

            // 6. 取出当前文件夹中的所有文件夹
            string[] foldes = Directory.GetDirectories(path);

            // 7. 逐个删除子文件
            foreach (string fold in foldes)
            {
                // Depth-first: child folders are emptied and removed before this folder's own
                // emptiness is checked.
                ClearFiles(fold);
            }

            // 8. 子文件夹都删除后 则 删除该文件夹
            string[] entries = Directory.GetFileSystemEntries(path);

            // 如果文件夹是空的  则该文件夹也要删除
            if (entries == null || entries.Length <= 0)
            {
                // The folder is deleted only when nothing remains; a skipped uninstaller or a file
                // whose delete failed keeps this folder and every ancestor in place.
                Directory.Delete(path);
            }

            #endregion
        }

        /// <summary>
        /// 获取运行程序所在的文件夹
        /// </summary>
        /// <returns>程序所在的文件夹</returns>
        public static string GetExecuteDirctory()
        {
            /// 获取运行的程序所在的目录
            Assembly executeAssembly = Assembly.GetExecutingAssembly();

            // Location is the uninstaller's own file path, so the uninstall works relative to
            // where the executable was placed, not the working directory.
            string location = executeAssembly.Location;

            string dirctory = Path.GetDirectoryName(location);

            return dirctory;
        }

        /// <summary>
        /// 删除桌面和程序菜单中的快捷方式
        /// </summary> 
        /// <param name="shortcutName">快捷方式名称</param> 
        /// <param name="shortcutFolder">快捷方式所在的菜单文件夹名称</param> 
        private static void DeleteShortcuts(string shortcutName, string shortcutFolder)
        {
            // Menu folder paths are joined with a backslash. Shortcuts are deleted before their
            // folders so that the folder checks below can find them empty.
            string allUserProgramMenu = SystemFolder.GetAllUserProgramMenu() + "\\" + shortcutFolder;
            string currentUserProgramMenu = SystemFolder.GetCurrentUserProgramMenu() + "\\" + shortcutFolder;

            /// 当前用户桌面
            DeleteShortcut(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), shortcutName);
            /// 所有用户桌面
            DeleteShortcut(SystemFolder.GetAllUserDesktop(), shortcutName);
            /// 所有用户程序菜单中的快捷方式
            DeleteShortcut(allUserProgramMenu, shortcutName);
            /// 当前用户程序菜单中的快捷方式
            DeleteShortcut(currentUserProgramMenu, shortcutName);
            /// 所有用户程序菜单中的快捷方式所在的文件夹
            DeleteShortcutFolder(allUserProgramMenu);
            /// 当前用户程序菜单中的快捷方式所在的文件夹
            DeleteShortcutFolder(currentUserProgramMenu);
        }

        /// <summary>
        /// 删除快捷方式
        /// </summary>
        /// <param name="folder">快捷方式所在的文件夹</param>
        /// <param name="name">快捷方式名称</param>
        private static void DeleteShortcut(string folder, string name)
        {
            // ".lnk" is appended, so the name "考试机" looks for "考试机.lnk"; a missing file is simply
            // skipped.
            string filePath = Path.Combine(folder, name + ".lnk");
            /// 删除快捷方式
            FileInfo file = new FileInfo(filePath);

            if (file.Exists)
            {
                try
                {
                    file.Delete();
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// 删除快捷方式文件夹
        /// </summary>
        /// <param name="folder">需要删除的文件夹位置</param>
        private static void DeleteShortcutFolder(string folder)
        {
            DirectoryInfo info = new DirectoryInfo(folder);
            if (!info.Exists)
            {
                return;
            }
            FileInfo[] fileInfos = info.GetFiles();
            // The folder is kept when it has two or more files, or one file other than the
            // uninstall shortcut. A folder holding nothing, or only "卸载 人机对话考试系统3.0.lnk", is
            // removed; Delete(true) also removes any subfolders, which GetFiles does not count.
            if (fileInfos.Length > 1 || (fileInfos.Length == 1 && Path.GetFileName(fileInfos[0].FullName) != "卸载 人机对话考试系统3.0.lnk"))
            {
                return;
            }
            try
            {
                /// 删除文件夹
                info.Delete(true);
            }
            catch
            {

            }
        }

        /// <summary>
        /// 获取快捷方式名称
        /// </summary>
        /// <param name="folderName">文件夹名称</param>
        /// <returns>快捷方式名称</returns>
        private static string GetShortcutName(string folderName)
        {
            // An unrecognised name returns an empty string, which DeleteRegister treats as nothing
            // to delete.
            switch (folderName)
            {
                case "ExamClient":
                    return ExamClientLinkName;
                case "ExamServer":
                    return ExamServerLinkName;
                case "ExamGateway":
                    return ExamGatewayLinkName;
                case "EncryptSystem":
                    return ExamEncryptLinkName;
                case "PracticeExamClient":
                    return PracticeExamClientLinkName;
            }
            return "";
        }

        /// <summary>
        /// 获取程序对应的互斥体名称
        /// </summary>
        /// <param name="folderName">文件夹名称</param>
        /// <returns>互斥体名称</returns>
        private static string GetProgramInstanceMutexName(string folderName)
        {
            // Names that match no case return an empty string, and UninstallFiles then skips the
            // running check for that folder.
            switch (folderName)
            {
                case "ExamClient":
                    return ExamClientMutextName;
                case "ExamServer":
                    return ExamServerMutextName;
                case "ExamGateway":
                    return ExamGatewayMutextName;
                case "EncryptSystem":
                    return ExamEncryptMutextName;
                case "PracticeExamClient":
                    return PracticeExamClientMutexName;
            }
            return "";
        }

        /// <summary>
        /// 获取快捷方式文件夹名称
        /// </summary>
        /// <param name="folderName">文件夹名称</param>
        /// <returns>快键方式文件夹名</returns>
        private static string GetShortcutFolder(string folderName)
        {
            switch (folderName)
            {
                case "ExamClient":
                    return ExamShortcutFolder;
                // ExamClient and ExamServer share one menu folder, so after one of them is
                // uninstalled, the other's remaining shortcut keeps that folder in place until
                // both are gone.
                case "ExamServer":
                    return ExamShortcutFolder;
                case "ExamGateway":
                    return GatewayShortcutFolder;
                case "EncryptSystem":
                    return EncryptShortcutFolder;
                case "PracticeExamClient":
                    return PracticeExamClientShortcutFolder;
            }
            return "";
        }
        #endregion
    }
}
