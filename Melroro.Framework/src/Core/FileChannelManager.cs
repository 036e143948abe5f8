/*
 * Client side of file synchronization. It compares a local file's MD5 with the exam server's copy
 * and downloads the server file's bytes, both through the FileChannelService published under that
 * name.
 */
using System.IO;
using Melroro.Common.Util;
using Melroro.Framework.Server;
using Melroro.Framework.Service;

namespace Melroro.Framework.Core
{
    /// <summary>
    /// 文件通道的客户端：与考试服务器（Server.xml）上FileChannelService的文件比较和下载
    /// </summary>
    public static class FileChannelManager
    {
        private const string ServiceName = "FileChannelService";

        /// <summary>
        /// 本地文件与服务器文件是否一致（本地文件不存在时为否）
        /// </summary>
        public static bool CheckFilesUniform(string localFile, string serverFile)
        {
            // An empty hash is treated as a missing local file, and the result is false without
            // any call to the server.
            string localMD5 = EncryptionUtil.MD5(localFile);
            if (string.IsNullOrEmpty(localMD5))
            {
                return false;
            }
            object serverMD5 = ServiceManager.Invoke(typeof(FileChannelService), "GetFileMD5", ApplicationContextManager.GetServerConfig(), ServiceName, serverFile);
            // The result is true only when the server returns a string equal to the local hash.
            return localMD5.Equals(serverMD5);
        }

        /// <summary>
        /// 下载服务器文件到本地
        /// </summary>
        public static void DownloadFile(string localFile, string serverFile)
        {
            byte[] content = (byte[])ServiceManager.Invoke(typeof(FileChannelService), "GetFileContent", ApplicationContextManager.GetServerConfig(), ServiceName, serverFile);
            // Creates the target directory first; an existing local file is overwritten.
            PathUtil.CheckPathDirectory(localFile);
            File.WriteAllBytes(PathUtil.GetFullPath(localFile), content);
        }
    }
}
