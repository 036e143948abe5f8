/*
 * Checks that every file listed in Config/FileCheck.txt exists and matches its recorded SHA-256. A
 * missing list fails the check, and a list with no valid lines passes it.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using Melroro.Common.Util;

namespace Melroro.ExamClient.Global
{
    /// <summary>
    /// 程序依赖文件的校验：Config/FileCheck.txt中每行为“文件名|SHA256”，由生成程序时记录
    /// </summary>
    public static class FileCheckUtil
    {
        private const string CheckListPath = @"\Config\FileCheck.txt";

        /// <summary>
        /// 所有依赖文件都存在且与记录的一致
        /// </summary>
        public static bool IsAllFileRight()
        {
            string list = PathUtil.GetFullPath(CheckListPath);
            if (!File.Exists(list))
            {
                return false;
            }
            foreach (string line in File.ReadAllLines(list))
            {
                string[] parts = line.Split('|');
                // Blank lines and lines without exactly one separator are skipped rather than
                // failing the check.
                if (parts.Length != 2)
                {
                    continue;
                }
                string file = PathUtil.GetFullPath(parts[0]);
                // The first missing or changed file stops the check. The hex comparison ignores
                // case.
                if (!File.Exists(file) || !string.Equals(Hash(file), parts[1], StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
            }
            return true;
        }

        private static string Hash(string file)
        {
            using (SHA256 sha = SHA256.Create())
            using (Stream stream = File.OpenRead(file))
            {
                // Produces 64 uppercase hex digits with the dashes removed.
                return BitConverter.ToString(sha.ComputeHash(stream)).Replace("-", "");
            }
        }
    }
}
