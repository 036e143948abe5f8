/*
 * Reads Config/ExamConfig.xml on first access and keeps the object for the rest of the process, so
 * later changes to the file are not seen through this property.
 */
using Melroro.BusinessCommon.Models.Files.ExamConfig;
using Melroro.Common.Util.Files;

namespace Melroro.ExamClient.Global
{
    /// <summary>
    /// 考试机的配置文件（Config/ExamConfig.xml）：试室号、是否锁定热键、是否显示准考证号
    /// </summary>
    public static class ExamClientFile
    {
        private const string ExamConfigPath = @"\Config\ExamConfig.xml";
        private static ExamConfig examConfig;

        public static ExamConfig ExamConfigFile
        {
            get
            {
                if (examConfig == null)
                {
                    // If the read returns null, it is tried again on the next access.
                    examConfig = FileManager.Read<ExamConfig>(ExamConfigPath);
                }
                return examConfig;
            }
        }
    }
}
