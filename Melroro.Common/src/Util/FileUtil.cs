/*
 * Static helpers for file and folder work: clearing the read-only flag, copying files and folder
 * trees, deleting folders recursively with optional skip names, emptying a file and reading a
 * whole file. Before deleting, the delete helpers reset a file's attributes to Normal whenever
 * they are anything else, so a read-only file does not block File.Delete. GetFileContent and the
 * skip-name overloads of DeleteAllFile resolve their input through PathUtil.GetFullPath.
 * GetFileContent also holds a named Mutex built from the path while it reads, so concurrent
 * callers using the same name take turns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Melroro.Common.Util
{
    public static class FileUtil
    {
        /// <summary>
        /// 修改文件属性为可写，将FileAttributes.ReadOnly相应的位复位
        /// </summary>
        /// <param name="filePath"></param>
        public static void ChangeFileAttributesToWritable(string filePath)
        {
            // A missing file is a no-op.
            if (!File.Exists(filePath))
                return;
            FileAttributes attributes = File.GetAttributes(filePath);
            // OR-ing in ReadOnly leaves the value unchanged only if the bit was already set, and
            // only then does XOR clear it, so XOR can never turn the bit on. For example,
            // ReadOnly|Archive becomes Archive.
            FileAttributes att = attributes | FileAttributes.ReadOnly;
            if (att == attributes)
            {
                attributes = attributes ^ FileAttributes.ReadOnly;
                File.SetAttributes(filePath, attributes);
            }
        }
        /// <summary>
        ///  判断指定文件是否只读
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static bool IsFileReadOnly(string filePath)
        {
            if (!File.Exists(filePath))
                return false;
            FileAttributes attributes = File.GetAttributes(filePath);
            // Uses the same bit test: the values are equal exactly when ReadOnly is set. A missing
            // file reports false.
            FileAttributes att = attributes | FileAttributes.ReadOnly;
            if (att == attributes)
                return true;
            return false;
        }
        /// <summary>
        /// 复制文件，如果目标文件存在，则覆盖
        /// </summary>
        /// <param name="sourceFile"></param>
        /// <param name="targtFile"></param>
        public static bool CopyFile(string sourceFile, string targtFile)
        {
            // Both branches run the same overwriting copy. Any exception from File.Copy yields
            // false, and a missing source yields false without a copy attempt.
            if (File.Exists(sourceFile))
            {
                if (File.Exists(targtFile))
                {
                    try
                    {
                        File.Copy(sourceFile, targtFile, true);
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                    return true;
                }
                else
                {
                    try
                    {
                        File.Copy(sourceFile, targtFile, true);
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                    return true;
                } 
            }
            return false;
        }

        /// <summary>
        /// 复制文件夹
        /// </summary>
        /// <param name="source">源目录</param>
        /// <param name="destination">目标目录</param>
        public static void CopyDirectory(string source, string destination)
        {
            //先来判断一下目录是不是存在，
            //如果不存在，就创建一下。
            if (!Directory.Exists(destination))
            {
                // CreateDirectory also creates any missing parent folders.
                Directory.CreateDirectory(destination);
            }
            //把所有的文件都copy过去.       
            DirectoryInfo dir = new DirectoryInfo(source);
            FileInfo[] fileArray = dir.GetFiles();
            foreach (FileInfo file in fileArray)
            {
                // Target paths are joined with a backslash, and existing files of the same name
                // are overwritten.
                file.CopyTo(destination + "\\" + file.Name, true);
            }
            //有子目录的话就继续copy一下啦。
            DirectoryInfo[] childDirArray = dir.GetDirectories();
            foreach (DirectoryInfo childDir in childDirArray)
            {
                // Recursion copies each subfolder into a same-named folder under destination, to
                // any depth.
                CopyDirectory(childDir.FullName, destination + "\\" + childDir.Name);
            }
        }
        /// <summary>
        /// Removes every file and subfolder under folderPath and then the folder itself.
        /// </summary>
        public static void DeleteDirectoryAndFile(string folderPath)
        {
            FileUtil.DeleteAllFile(folderPath, true, true);
        }

        /// <summary> 
        /// 递归删除文件夹目录及文件 
        /// </summary> 
        /// <param name="Src"></param> 
        public static void DeleteAllFile(string Src, bool ifChildDirecory, bool ifDeleteSourceDir)
        {
            try
            {
                // A missing folder is a no-op.
                if (!Directory.Exists(Src))
                {
                    return;
                }

                string[] pathArr = Directory.GetFileSystemEntries(Src);

                foreach (string path in pathArr)
                {
                    if (Directory.Exists(path))
                    {
                        // When ifChildDirecory is false, subfolders are left in place. If
                        // ifDeleteSourceDir is then true, the non-recursive Directory.Delete on
                        // the now non-empty folder throws IOException.
                        if (ifChildDirecory)
                        {
                            // The same ifDeleteSourceDir goes down, so subfolders themselves are
                            // removed only when the top folder is.
                            DeleteAllFile(path, ifChildDirecory, ifDeleteSourceDir);
                        }
                    }
                    else
                    {
                        FileAttributes attributes = File.GetAttributes(path);
                        // Any value other than exactly Normal, even Archive alone, is reset. This
                        // clears ReadOnly, which would otherwise make File.Delete fail.
                        if (attributes != FileAttributes.Normal)
                        {
                            File.SetAttributes(path, FileAttributes.Normal);
                        }
                        File.Delete(path);
                    }
                }

                if (ifDeleteSourceDir)
                    Directory.Delete(Src);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 删除指定文件
        /// </summary>
        /// <param name="destfile"></param>
        public static void DeleteDestFile(string destfile)
        {
            // A missing file is a no-op.
            if (File.Exists(destfile))
            {
                File.Delete(destfile);
            }
        }
        /// <summary> 
        /// 递归删除文件夹目录及文件 
        /// </summary> 
        /// <param name="Src"></param> 
        public static void DeleteAllFile(string src, string exceptDirectory)
        {
            // The order is: delete the files, recurse into subfolders, then remove the folder only
            // if nothing is left.
            string Src = PathUtil.GetFullPath(src);
            if (!Directory.Exists(Src))
            {
                return;
            }
            string[] files = Directory.GetFiles(Src);
            foreach (string file in files)
            {
                FileAttributes attributes = File.GetAttributes(file);
                if (attributes != FileAttributes.Normal)
                {
                    File.SetAttributes(file, FileAttributes.Normal);
                }
                File.Delete(file);
            }
            string[] dirArr = Directory.GetDirectories(Src);
            foreach (string dir in dirArr)
            {
                // A folder whose name equals exceptDirectory is kept with its contents at any
                // depth, and its ancestors stay because they are not empty. For example, clearing
                // C:\a with "keep" and C:\a\b\keep present leaves C:\a, C:\a\b and C:\a\b\keep.
                if (Path.GetFileName(dir) == exceptDirectory)
                {
                    continue;
                }
                DeleteAllFile(dir, exceptDirectory);
            }

            // Lists the folder again after the recursion. The folder is deleted only when it is
            // now empty.
            string[] arrSource = Directory.GetFileSystemEntries(Src);
            if (arrSource == null || arrSource.Length <= 0)
            {
                Directory.Delete(Src);
            }
        }
        /// <summary>
        /// 递归删除文件夹目录及文件
        /// </summary>
        /// <param name="src"></param>
        /// <param name="exceptDirectory"></param>
        /// <param name="exceptFile"></param>
        public static void DeleteAllFile(string src, string exceptDirectory, string exceptFile)
        {
            // Same order and folder rules as the two-argument overload, plus a file-name
            // exception.
            string Src = PathUtil.GetFullPath(src);
            if (!Directory.Exists(Src))
            {
                return;
            }
            string[] files = Directory.GetFiles(Src);
            foreach (string file in files)
            {
                // Files named exceptFile are kept in every folder visited, which also keeps those
                // folders.
                if (Path.GetFileName(file) == exceptFile)
                {
                    continue;
                }
                FileAttributes attributes = File.GetAttributes(file);
                if (attributes != FileAttributes.Normal)
                {
                    File.SetAttributes(file, FileAttributes.Normal);
                }
                File.Delete(file);
            }
            string[] dirArr = Directory.GetDirectories(Src);
            foreach (string dir in dirArr)
            {
                if (Path.GetFileName(dir) == exceptDirectory)
                {
                    continue;
                }
                DeleteAllFile(dir, exceptDirectory, exceptFile);
            }

            string[] arrSource = Directory.GetFileSystemEntries(Src);
            if (arrSource == null || arrSource.Length <= 0)
            {
                Directory.Delete(Src);
            }
        }
        /// <summary>
        /// 清空文件内容
        /// </summary>
        /// <param name="filePath"></param>
        public static void CleanFile(string filePath)
        {
            // A missing file is a no-op.
            if (!File.Exists(filePath))
                return;
            FileStream stream = null;
            try
            {
                FileInfo info = new FileInfo(filePath);
                // Setting Normal lets Create open a read-only file. FileInfo.Create truncates it
                // to zero length, and the stream is closed straight away.
                info.Attributes = FileAttributes.Normal;
                stream = info.Create();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
        }
        /// <summary>
        /// ///获取文件内容
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static byte[] GetFileContent(string filePath)
        {
            // Returns null for an empty path or a missing file.
            byte[] content = null;
            if (string.IsNullOrEmpty(filePath))
                return content;
            string fullPath = PathUtil.GetFullPath(filePath);
            if (!File.Exists(fullPath))
                return content;
            // Named mutexes are system-wide, so other threads or processes opening the same name
            // wait for each other. It is created unowned and taken by WaitOne.
            Mutex mt = new Mutex(false, PathUtil.CheckPath(fullPath));
            try
            {
                mt.WaitOne();
                using (Stream stream = new FileStream(fullPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // The buffer is sized to the file length at the moment the file is opened.
                    content = new byte[stream.Length];
               
                    stream.Read(content, 0, content.Length);
                }
            }
            finally
            {
                // The release runs in finally, so an exception during the read still lets other
                // waiters proceed.
                mt.ReleaseMutex();
            }
            return content;
        }
    }
}
