/*
 * Reads the paper version from the file at CommonFile.paperInfoPath, returning an empty string
 * when that file does not exist or holds no version.
 */
using System.IO;
using Melroro.BusinessCommon.Models.Files.TaskRecord;
using Melroro.Common.Util.Files;

namespace Melroro.BusinessCommon.Global
{
    public class PaperInfoUtil
    {
        public static string GetPaperVersion()
        {
            if (!File.Exists(CommonFile.paperInfoPath))
            {
                return "";
            }
            Models.Files.PaperInfo.PaperInfo paperInfo =
                FileManager.Read<Models.Files.PaperInfo.PaperInfo>(CommonFile.paperInfoPath);
            // A missing file and a null version both give "", so callers cannot tell the two
            // apart.
            if (paperInfo.PaperVersion != null)
            {
                return paperInfo.PaperVersion;
            }
            return "";
        }
    }
}
