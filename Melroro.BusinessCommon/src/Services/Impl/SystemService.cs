/*
 * Manages the Data folder next to the executable. It can clear the folder with or without answer
 * files, pack it into Data.zip and unpack it again, and pack the RunData subfolder into a file the
 * caller names. Only full deletion retries on IOException; the other methods let exceptions from
 * the utilities pass through.
 */
using System.Collections.Generic;
using Melroro.Common.Util;
using Melroro.Common.Exceptions;
using System.IO;
using System.Threading;

namespace Melroro.BusinessCommon.Services.Impl
{
    public class SystemService:ISystemService
    {
        /// <summary>
        /// 答案文件是敏感文件，为了防止被恶意占用，导致正常考试无法进行，进行删除最大重试次数
        /// </summary>
        public const int MaxDeleteCount = 5;
        /// <summary>
        /// Milliseconds passed to Thread.Sleep between deletion attempts.
        /// </summary>
        public const int delayTime = 1000;

        /// <summary>
        /// 清空目录Data中除答案文件以外的文件
        /// </summary>
        public void DeleteDataDirectoryNoAnswer()
        {
            string path = PathUtil.GetExecuteDirctory() + "\\Data";
            if (Directory.Exists(path) == false)
            {
                return;
            }
            FileUtil.DeleteAllFile(path, "Answer");
        }

        /// <summary>
        /// 压缩目录Data为Data.zip
        /// </summary>
        public void PackDataDirectory()
        {
            string path = PathUtil.GetExecuteDirctory() + "\\Data";
            if (Directory.Exists(path) == false)
            {
                return;
            }
            string saveFilePath = PathUtil.GetExecuteDirctory() + "\\Data.zip";
            PackUtil.Pack(path, saveFilePath);
        }

        /// <summary>
        /// 解压Data.zip到目录Data
        /// </summary>
        public void UnPackDataDirectory()
        {
            string zipFilePath = PathUtil.GetExecuteDirctory() + "\\Data.zip";
            // A missing Data.zip is an error here, whereas the pack and delete methods return
            // quietly when Data is missing.
            if (File.Exists(zipFilePath) == false)
            {
                throw new BusinessException("无可恢复数据！");
            }
            string saveDirPath = PathUtil.GetExecuteDirctory() + "\\Data";

            PackUtil.UnPack(zipFilePath, saveDirPath);
        }

        /// <summary>
        /// 清空目录Data
        /// </summary>
        public void DeleteDataDirectory()
        {
            int i;
            // Up to 5 attempts, with a 1000 ms pause after each IOException, so about 5 seconds
            // pass before giving up; other exception types are not caught and leave the loop at
            // once.
            for (i = 0; i < MaxDeleteCount; i++)
            {
                try
                {
                    string path = PathUtil.GetExecuteDirctory() + "\\Data";
                    if (Directory.Exists(path) == false)
                    {
                        // A Data folder that is missing, or that disappears between attempts,
                        // counts as success.
                        return;
                    }
                    FileUtil.DeleteAllFile(path, "");
                    break;
                }
                catch (IOException)
                {
                    Thread.Sleep(delayTime);
                }
            }
            // i reaches MaxDeleteCount only when every attempt failed, because a success leaves
            // through break or return.
            if (i >= MaxDeleteCount)
            {
                throw new BusinessException("删除考试数据时，文件删除出现异常，可能文件正在使用，请联系技术支持人员！");
            }
        }

        /// <summary>
        /// 备份考试过程数据
        /// </summary>
        public void BakRunData(string fileName)
        {
            Dictionary<string, string> filePath2NameList = new Dictionary<string, string>();
            // One folder is packed under the entry name RunData into the file the caller gives.
            filePath2NameList.Add(PathUtil.GetFullPath("\\Data\\RunData\\"), "RunData");
            PackUtil.Pack(filePath2NameList, fileName);
        }
    }
}
