/*
 * Imports, downloads and exports the examinee data package, a zip that is unpacked under the
 * program's Data\OriginalData\Examinee folder. The parameterless DownloadExamFilePack builds paths
 * from the organization id and fetches the server copy into TempData. It calls ImportExamFilePack
 * only when that copy's MD5 differs from the local copy, and it reports progress through
 * DownloadStateChanged. ImportExamFilePack validates the zip, unpacks it, keeps a copy named after
 * the organization, and merges NewExaminee.xml when present. It then repacks the folder as
 * New_{orgId}.zip, which ExportExamFilePack copies out. CommonFile is reloaded after unpacking and
 * again after the merge.
 */
using System;
using System.IO;
using Melroro.BusinessCommon.Global;
using Melroro.Common.Exceptions;
using Melroro.Common.Util;
using Melroro.Framework.Core;
using Melroro.BusinessCommon.Models;
using Melroro.Common.Util.Files;
using Melroro.BusinessCommon.Models.Files.OrganizationInfo;
using Melroro.BusinessCommon.Models.Files.NewExaminee;
using Melroro.BusinessCommon.Models.Files.ExamineeInfo;
using Melroro.BusinessCommon.Models.Files.ExamArrange;

namespace Melroro.BusinessCommon.Services.Impl
{
    /// <summary>
    /// 服务类，处理考生包
    /// </summary>
    public class ExamFilePackService : IExamFilePackService
    {
        #region IExamFilePackService 成员
        /// <summary>
        /// 下载状态改变
        /// </summary>
        public event PackDownloadEventHandler DownloadStateChanged;

        /// <summary>
        /// 考生包改变
        /// </summary>
        public event EventHandler ExamFilePackChanged;

        /// <summary>
        /// 考生包导入
        /// </summary>
        public event EventHandler ExamFilePackImported;

        /// <summary>
        /// 考试层服务
        /// </summary>
        private IExamInfoService examInfoLService;

        /// <summary>
        /// 考试层服务
        /// </summary>
        public IExamInfoService ExamInfoLService
        {
            get
            {
                return examInfoLService;
            }
            set
            {
                examInfoLService = value;
            }
        }

        /// <summary>
        /// 通用数据层接口
        /// </summary>
        private IRCommonService commonRService;

        /// <summary>
        /// 通用数据层接口
        /// </summary>
        public IRCommonService CommonRService
        {
            get
            {
                return commonRService;
            }
            set
            {
                commonRService = value;
            }
        }

        /// <summary>
        /// These are relative path formats in which {0} becomes the organization id: the local
        /// copy, the downloaded copy in TempData, and the server name. The server name follows the
        /// same New_ pattern that ImportExamFilePack uses for its repacked file.
        /// </summary>
        private string originalFileFormat = @"\Data\OriginalData\{0}.zip";
        private string tempFileFormat = @"\Data\TempData\{0}.zip";
        private string serverFileFormat = @"\Data\OriginalData\New_{0}.zip";

        /// <summary>
        /// 引入考生包并解析
        /// </summary>
        /// <param name="originalFile">考生包文件（绝对路径）</param>
        public string ImportExamFilePack(string originalFile)
        {
            try
            {
                // This is the result when the unpacked package has no ExamineeInfo.xml. It is
                // replaced by the examinee-package label once that file is found.
                string result = "公共包";
                if (!File.Exists(originalFile))
                {
                    throw new BusinessException("要导入的文件不存在！");
                }
                // A trial unpack into TempData checks for RoomInfo.xml before anything in
                // OriginalData is touched. The trial folder is deleted in both outcomes. A missing
                // file raises a BusinessException, which the catch block logs without running
                // DeleteExamFile.
                PackUtil.UnPack(originalFile, PathUtil.GetFullPath( @"\Data\TempData\Examinee"));
                if (!File.Exists(PathUtil.GetFullPath(@"\Data\TempData\Examinee\RoomInfo.xml")))
                {
                    //如果解压后不存在考试包包名文件，则删除临时的xml文件
                    FileUtil.DeleteDirectoryAndFile(PathUtil.GetFullPath(@"\Data\TempData\Examinee"));
                    throw new BusinessException("导入的考生包不正确，请重新导入！");
                }
                else
                {
                    FileUtil.DeleteDirectoryAndFile(PathUtil.GetFullPath(@"\Data\TempData\Examinee"));
                }

                //解压考生包到目的路径
                string destPath = PathUtil.GetExecuteDirctory();
                string destDir = destPath + @"\Data\OriginalData\Examinee";

                string originalDir = destPath + @"\Data\OriginalData";

                PathUtil.CheckPathDirectory(destDir);

                //删除服务器端文件
                string originalFilePath = originalDir + @"\" + Path.GetFileName(originalFile);
                // Removes the OriginalData copy that has the same file name as the imported zip,
                // and also the old photo folder, before the new contents are unpacked.
                PathUtil.ForceDeleteFile(originalFilePath);

                //如果照片文件夹下面有内容，需要先删掉
                FileUtil.DeleteDirectoryAndFile(destDir + Path.DirectorySeparatorChar + "photo");
                PackUtil.UnPack(originalFile, destDir);
                if (File.Exists(destDir + @"\" + @"ExamineeInfo.xml"))
                {
                    result = "考生包";
                }
                //重加载文件，改为考试包
                CommonFile.ReloadFile();
                //机构信息文件
                OrganizationInfo orgInfoFile = CommonFile.OrganizationInfoFile;
                //修改包名为机构代码开头的压缩包，将此压缩包直接放入OriginalData目录中
                //将原来的本地包覆盖，这样，再将考试包导入进来的时候就可以看出有没有更新过的包
                string orgId = orgInfoFile.GetCurrentOrganization().OrgID;
                // The imported zip is kept as OriginalData\{orgId}.zip. The download path later
                // compares each downloaded file against this copy by MD5 to decide whether to
                // import again.
                string localFile = originalDir + @"\" + orgId + ".zip";
                PathUtil.ForceDeleteFile(localFile);
                File.Copy(originalFile, localFile, true);
                //检查是否存在NewExaminee.xml,存在则需要处理考生和考场数据
                if (File.Exists(PathUtil.GetExecuteDirctory() + @"\Data\RunData\NewExaminee.xml"))
                {
                    // When RunData holds a NewExaminee.xml, its examinees and exams are merged
                    // into the examinee and arrangement files before the folder is repacked.
                    UpdateExamArrangeAndExamineeInfo();
                }

                //重新打包Examinee文件夹，并取名为New_机构id.zip
                PackUtil.Pack(destDir, originalDir + @"\New_" + orgId + ".zip");
                // The TempData copy is replaced only when it is missing or its MD5 differs, which
                // keeps it identical to the imported zip.
                string tempFile = PathUtil.GetFullPath(@"\Data\TempData\" + orgId + ".zip");
                if (File.Exists(tempFile))
                {
                    if (EncryptionUtil.MD5(tempFile) != EncryptionUtil.MD5(originalFile))
                    {
                        File.Copy(originalFile, tempFile, true);
                    }
                }
                else
                {
                    File.Copy(originalFile, tempFile, true);
                }
                CommonFile.ReloadFile();
                OnExamFilePackImported();
                return result;
            }
            catch (Exception ex)
            {
                // Every failure is logged. Only exceptions other than BusinessException also
                // trigger DeleteExamFile. The bare throw rethrows the original exception with its
                // stack trace.
                LogServiceManager.AddLog("导入考生包失败：" + ex.Message, "", LogState.Failed, LogType.Download);
                if (!(ex is BusinessException))
                {
                    DeleteExamFile();
                }
                throw;
            }
        }
        
        /// <summary>
        /// 更新NewExaminee.xml数据到Examinee.xml和ExamArrange.xml
        /// </summary>
        private void UpdateExamArrangeAndExamineeInfo()
        {
            // A null examinee list aborts with a BusinessException, which ImportExamFilePack logs
            // without deleting files. For each examinee, the examinee file is updated and written.
            // Then one Exam per subject is added or updated under that subject's round and the
            // examinee's room, and the arrangement file is written after each one.
            if (CommonFile.NewExamineeFile.Examinee == null) throw new BusinessException("NewExaminee.xml文件中考生对象为空！");
            foreach (NExaminee examinee in CommonFile.NewExamineeFile.Examinee)
            {
                //将考生添加配置文件考生文件
                ExamineeInfo examineeInfo = CommonFile.ExamineeInfoFile;
                examineeInfo.AddOrUpdateExaminee(examinee);
                //写入文件
                FileManager.Write(examineeInfo);
                //将考试数据添加会考试安排文件
                //获取所有考试安排
                if (examinee.Subject == null) continue;
                foreach (NSubject subject in examinee.Subject)
                {
                    Exam exam = new Exam();
                    exam.ExamineeID = examinee.ExamineeID;
                    exam.SubjectID = subject.SubjectID;
                    exam.MachineID = subject.MachineID;
                    CommonFile.ExamArrangeFile.AddOrUpdateExam(exam, subject.RoundID, examinee.RoomID);
                    FileManager.Write(CommonFile.ExamArrangeFile);
                }
            }
        }

        /// <summary>
        /// 从路径下载考生包
        /// </summary>
        /// <param name="serverFile">服务端路径</param>
        /// <param name="localFile">本地路径</param>
        public bool DownloadExamFilePack(string serverFile, string localFile)
        {
            try
            {
                // Missing paths are logged and reported as false rather than thrown.
                if (string.IsNullOrEmpty(serverFile) || string.IsNullOrEmpty(localFile))
                {
                    LogServiceManager.AddLog("下载考生数据包时路径参数有误", "服务器端路径:" + serverFile + "本地路径:" + localFile, LogState.Failed, LogType.Download);
                    return false;
                }
                // When the local and server files already match, no download happens and no
                // Downloading state is raised.
                if (FileChannelManager.CheckFilesUniform(localFile, serverFile))
                {
                    return true;
                }
                OnDownloadStateChanged(DownloadStateEnum.Downloading);
                FileChannelManager.DownloadFile(localFile, serverFile);
                LogServiceManager.AddLog("下载考试包", "", LogState.Success, LogType.Download);
                return true;
            }
            catch (Exception ex)
            {
                LogServiceManager.AddLog("下载考生包失败：" + ex.Message, "", LogState.Failed, LogType.Download);
                throw;
            }
        }

        /// <summary>
        /// 使用约定的下载路径下载考生包
        /// </summary>
        public void DownloadExamFilePack()
        {
            //获取机构信息
            if (CommonRService == null)
            {
                // Without the data service there is no organization id to build paths from. Failed
                // is raised and the method returns without throwing.
                OnDownloadStateChanged(DownloadStateEnum.Failed);
                return;
            }
            string organizationId = CommonRService.GetOrganizationId();
            if (string.IsNullOrEmpty(organizationId))
            {
                OnDownloadStateChanged(DownloadStateEnum.Failed);
                LogServiceManager.AddLog("下载考生包时获取的机构信息错误", "", LogState.Success, LogType.Download);
                return;
            }
            //生成文件路径
            string localFile = string.Format(originalFileFormat, organizationId);
            // All three paths come from the same organization id. The download lands in TempData,
            // and the MD5 check compares it with the OriginalData copy that ImportExamFilePack
            // saves.
            string tempFile = string.Format(tempFileFormat, organizationId);
            string serverFile = string.Format(serverFileFormat, organizationId);
            try
            {
                //下载文件
                if (!DownloadExamFilePack(serverFile, tempFile))
                {
                    OnDownloadStateChanged(DownloadStateEnum.Failed);
                    return;
                }
                // ImportExamFilePack receives the absolute path because it uses the file directly
                // with File.Exists and File.Copy. The MD5 comparison below uses the relative paths
                // as formed.
                string fullFile = PathUtil.GetFullPath(tempFile);
                //与本地相比，若有更新则导入
                if (EncryptionUtil.MD5(tempFile) != EncryptionUtil.MD5(localFile))
                {
                    // Decompressing and the changed event are raised only when the downloaded file
                    // differs. An unchanged file goes straight to the final check.
                    OnDownloadStateChanged(DownloadStateEnum.Decompressing);
                    //若有更新，导入考试数据
                    ImportExamFilePack(fullFile);
                    LogServiceManager.AddLog("解压考试包", "", LogState.Success, LogType.Download);
                    OnExamFilePackChanged();
                }
                //检查考生数据文件是否已经生成
                if (ExamInfoLService.ExamnieeInfoExists())
                {
                    // Success depends on examinee data existing at the end, not on whether
                    // anything was imported in this call.
                    OnDownloadStateChanged(DownloadStateEnum.Success);
                }
                else
                {
                    OnDownloadStateChanged(DownloadStateEnum.Failed);
                }
            }
            catch
            {
                // Any exception in the download or import raises Failed before being rethrown, so
                // listeners get a final state.
                OnDownloadStateChanged(DownloadStateEnum.Failed);
                throw;
            }
        }

        /// <summary>
        /// 考生包是否已经引入
        /// </summary>
        /// <returns></returns>
        public bool IsExamFilePackImported()
        {
            // Uses the same ExamineeInfo.xml marker that ImportExamFilePack uses to label an
            // examinee package and that ExportExamFilePack requires.
            string originalDir = PathUtil.GetExecuteDirctory() + @"\Data\OriginalData";
            if (File.Exists(originalDir + @"\Examinee\ExamineeInfo.xml"))
            {
                return true;
            }
            return false;
        }

        #endregion

        /// <summary>
        /// 触发下载状态改变事件
        /// </summary>
        private void OnDownloadStateChanged(DownloadStateEnum downloadState)
        {
            // The null check covers the case of no subscribers, where the event field is null.
            if (DownloadStateChanged != null)
            {
                DownloadStateChanged(this, downloadState);
            }
        }

        /// <summary>
        /// 触发ExamFilePackChanged事件
        /// </summary>
        private void OnExamFilePackChanged()
        {
            if (ExamFilePackChanged != null)
            {
                ExamFilePackChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// 触发ExamFilePackImported事件
        /// </summary>
        private void OnExamFilePackImported()
        {
            if (ExamFilePackImported != null)
            {
                ExamFilePackImported(this, new EventArgs());
            }
        }

        /// <summary>
        /// 删除考试文件
        /// </summary>
        public void DeleteExamFile()
        {
            // Clears TempData and OriginalData through FileUtil.DeleteAllFile. Both calls pass
            // "PaperInfo.zip", and only the OriginalData call also passes "Paper".
            string originalDir = PathUtil.GetExecuteDirctory() + @"\Data\TempData\";
            FileUtil.DeleteAllFile(originalDir, "", "PaperInfo.zip");
            string originalDir2 = PathUtil.GetExecuteDirctory() + @"\Data\OriginalData\";
            FileUtil.DeleteAllFile(originalDir2, "Paper", "PaperInfo.zip");
        }

        /// <summary>
        /// 导出本地考生包
        /// </summary>
        /// <param name="destFile"></param>
        public void ExportExamFilePack(string destFile)
        {
            // Copies the New_{orgId}.zip built by ImportExamFilePack to destFile, overwriting it.
            // The destination folder is checked first, and export is refused when no
            // ExamineeInfo.xml has been unpacked.
            PathUtil.CheckPathDirectory(destFile);
            string originalDir = PathUtil.GetExecuteDirctory() + @"\Data\OriginalData";
            if (!File.Exists(originalDir + @"\Examinee\ExamineeInfo.xml"))
            {
                throw new BusinessException("系统内还没有考生包，无法导出考生包!");
            }
            //从共享层获取当前机构id
            OrganizationInfo orgInfoFile = CommonFile.OrganizationInfoFile;
            string orgId = orgInfoFile.GetCurrentOrganization().OrgID.ToString();
            string localFile = originalDir + @"\New_" + orgId + ".zip";
            File.Copy(localFile, destFile, true);
        }
    }
}
