/*
 * Server side of file synchronization. It returns the MD5 and the raw bytes of files under
 * RootDirectory, and every requested path is resolved and must stay inside that root.
 */
using System;
using System.IO;
using Melroro.Common.Exceptions;
using Melroro.Common.Util;

namespace Melroro.Framework.Server
{
    /// <summary>
    /// 文件通道的服务端：给出服务器数据目录下文件的MD5和内容（FileChannelManager经Remoting调用）
    /// </summary>
    public class FileChannelService
    {
        /// <summary>
        /// 服务器的数据目录，文件路径相对于它
        /// </summary>
        public string RootDirectory { get; set; }

        /// <summary>
        /// 文件的MD5，文件不存在时为空字符串
        /// </summary>
        public string GetFileMD5(string serverFile)
        {
            return EncryptionUtil.MD5(GetPath(serverFile));
        }

        /// <summary>
        /// 文件的内容
        /// </summary>
        public byte[] GetFileContent(string serverFile)
        {
            string path = GetPath(serverFile);
            if (!File.Exists(path))
            {
                // A missing file is reported as a BusinessException, so it reaches the caller as a
                // business error.
                throw new BusinessException("服务器上没有文件" + serverFile);
            }
            return File.ReadAllBytes(path);
        }

        private string GetPath(string serverFile)
        {
            // Leading and trailing slashes are stripped so Path.Combine does not treat the name as
            // rooted; backslashes become the platform separator.
            string relative = serverFile.Trim('\\', '/').Replace('\\', Path.DirectorySeparatorChar);
            string root = Path.GetFullPath(PathUtil.GetFullPath(RootDirectory ?? ""));
            string path = Path.GetFullPath(Path.Combine(root, relative));
            string prefix = root.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // Adding a separator to both sides lets the root itself pass. It rejects a sibling
            // such as Data2 for root Data, and any path whose ".." climbs out of the root. The
            // comparison ignores case.
            if (!(path + Path.DirectorySeparatorChar).StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            {
                throw new BusinessException("服务器上没有文件" + serverFile);
            }
            return path;
        }
    }
}
