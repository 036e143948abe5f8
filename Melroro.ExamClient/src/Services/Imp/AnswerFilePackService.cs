/*
 * Handles an examinee's answer files for one round in that round's Answer directory. It finds them
 * by a name pattern, packs them into one package, and unpacks a package into a temp directory and
 * reads each XML as an AnswerFile. It also lists the names in a package that already exist
 * locally. The examinee and round IDs for an import come from the segments of the package's file
 * name, not from its contents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Melroro.BusinessCommon.Models.Files.AnswerFile;
using Melroro.BusinessCommon.Services;
using Melroro.Common.Exceptions;
using Melroro.Common.Util;
using Melroro.Common.Util.Files;
using Melroro.Framework;

namespace Melroro.ExamClient.Services.Imp
{
    /// <summary>
    /// 考生答题包：某场次某考生的答题文件（\Data\RunData\{场次}\Answer\{准考证号}_{场次}_...xml）的导出、导入和查找
    /// </summary>
    public class AnswerFilePackService : LocalService, IAnswerFilePackService
    {
        private const string AnswerDirectoryFormat = @"\Data\RunData\{0}\Answer\";
        private const string ImportDirectory = @"\Data\TempData\AnswerPack";

        /// <summary>
        /// 场次中该考生的答题文件：全路径到文件名
        /// </summary>
        public Dictionary<string, string> GetAnswerFile(string roundId, string examineeId)
        {
            Dictionary<string, string> files = new Dictionary<string, string>();
            string directory = PathUtil.GetFullPath(string.Format(AnswerDirectoryFormat, roundId));
            if (Directory.Exists(directory))
            {
                // Example: examinee 1001 in round 05 matches 1001_05_*.xml. Keys are full paths
                // and values are file names. A missing directory gives an empty result.
                foreach (string file in Directory.GetFiles(directory, examineeId + "_" + roundId + "_*.xml"))
                {
                    files[file] = Path.GetFileName(file);
                }
            }
            return files;
        }

        /// <summary>
        /// 把考生的答题文件打包为答题包
        /// </summary>
        public void ExportAnswerFilePack(string roundId, string examineeId, string packName)
        {
            Dictionary<string, string> files = GetAnswerFile(roundId, examineeId);
            if (files.Count == 0)
            {
                // An empty result stops the export, so a package is never created with no files.
                throw new BusinessException("[" + roundId + "]场次无准考证号为[" + examineeId + "]的考生答题文件！");
            }
            PathUtil.CheckPathDirectory(packName);
            PackUtil.Pack(files, packName);
        }

        /// <summary>
        /// 读取答题包：_ExamineeId、_RoundId（来自包名package_机构_试室_场次_准考证号_时间），_AnswerList（包中的答题文件）
        /// </summary>
        public Dictionary<string, object> ImportClientAnswerFilePack(string packName)
        {
            string[] parts = PathUtil.GetFileNameWithOutExtension(packName).Split('_');
            // Needs at least six underscore-separated parts and a first part of exactly "package".
            // For package_org_room_05_1001_time, the round is parts[3] "05" and the examinee is
            // parts[4] "1001".
            if (parts.Length < 6 || parts[0] != "package")
            {
                throw new BusinessException("考生答卷名称有误！");
            }
            string directory = PathUtil.GetFullPath(ImportDirectory);
            // The temp directory is wiped first, so files from an earlier import are not read with
            // this one.
            FileUtil.DeleteDirectoryAndFile(directory);
            PackUtil.UnPack(packName, directory);
            List<AnswerFile> answers = new List<AnswerFile>();
            // Only XML files at the top level of the unpacked directory are read.
            foreach (string file in Directory.GetFiles(directory, "*.xml"))
            {
                answers.Add(FileManager.Read<AnswerFile>(file));
            }
            return new Dictionary<string, object>
            {
                { "_ExamineeId", parts[4] },
                { "_RoundId", parts[3] },
                { "_AnswerList", answers }
            };
        }

        /// <summary>
        /// 答题包中与本地同名的答题文件
        /// </summary>
        public string GetRepeatFileListInfo(string roundId, string examineeId, string packName)
        {
            Dictionary<string, string> local = GetAnswerFile(roundId, examineeId);
            List<string> repeat = new List<string>();
            // Calling the import here wipes and re-extracts the temp directory as a side effect.
            foreach (AnswerFile answer in (List<AnswerFile>)ImportClientAnswerFilePack(packName)["_AnswerList"])
            {
                string name = Path.GetFileName(answer.FilePath);
                // Names are compared by file name only, against the values from GetAnswerFile.
                if (local.ContainsValue(name))
                {
                    repeat.Add(name);
                }
            }
            // Comma-separated, or an empty string when no names repeat.
            return string.Join(",", repeat.ToArray());
        }

        /// <summary>
        /// 删除测试场（00）的答题文件
        /// </summary>
        public void DelTestRoundAnswer()
        {
            // Round "00" is the test round, and its whole Answer directory is removed.
            FileUtil.DeleteDirectoryAndFile(PathUtil.GetFullPath(string.Format(AnswerDirectoryFormat, "00")));
        }
    }
}
