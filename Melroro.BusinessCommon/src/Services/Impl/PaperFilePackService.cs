/*
 * Imports, exports, downloads and removes the exam paper pack, a zip kept under the program's Data
 * folders. Import first checks its prerequisites and test-unpacks the pack to confirm it holds
 * papers.zip. It then unpacks the pack into OriginalData\Paper and checks the administrator
 * password against the current organization. Next it decrypts papers.zip with a pack password from
 * the encrypt service, unpacks the result, and keeps copies of the pack in OriginalData and
 * TempData. The organization-based download fetches into TempData, skips the import when that copy
 * matches the stored pack by MD5, and imports it otherwise. Progress goes out through
 * DownloadStateChanged, and completion through PaperFilePackImported and PaperFilePackChanged.
 */
using Common.Logging;
using Melroro.BusinessCommon.Global;
using Melroro.BusinessCommon.Models.Files.RoundPwd;
using Melroro.BusinessCommon.Services;
using Melroro.Common.Exceptions;
using Melroro.Common.Util;
using Melroro.Framework.Core;
using Melroro.Framework.Core.Exceptions;
using Melroro.Framework.Server;
using System;
using System.IO;
using Melroro.BusinessCommon.Services.Impl;


namespace Melroro.BusinessCommon.Services.Impl
{
	/// <summary>
	/// PaperFilePackService 的摘要说明。
	/// </summary>
	public class PaperFilePackService : IPaperFilePackService
	{
        /// <summary>
        /// Logger named with the download label. Only the organization-based download writes to it.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger("试卷包下载");

        /// <summary>
        /// Paths are relative to the program directory. serverFile and tempFile are used by the
        /// organization-based download, and originalFile is used by its MD5 check.
        /// </summary>
        private string originalFile = @"\Data\OriginalData\PaperInfo.zip";
        private string tempFile = @"\Data\TempData\PaperInfo.zip";
        private string serverFile = @"\Data\OriginalData\PaperInfo.zip";

        //下载时触发
        public event PackDownloadEventHandler DownloadStateChanged;
        //试卷包发生变化时触发
        public event EventHandler PaperFilePackChanged;
        //当试卷包被导入时触发
        public event EventHandler PaperFilePackImported;

        /// <summary>
        /// 密钥获取服务(加密)
        /// </summary>
        private IEncryptRoundPwdService encryptRoundPwdLService;
        /// <summary>
        /// 试室密钥获取服务(解密)
        /// </summary>
        private IRoundPwdService roundPwdLService;

        #region 属性
        /// <summary>
        /// 密钥获取服务(加密)
        /// </summary>
        public IEncryptRoundPwdService EncryptRoundPwdLService
        {
            get
            {
                return encryptRoundPwdLService;
            }
            set
            {
                encryptRoundPwdLService = value;
            }
        }
        /// <summary>
        /// 试室密钥获取服务(解密)
        /// </summary>
        public IRoundPwdService RoundPwdLService
        {
            get
            {
                return roundPwdLService;
            }
            set
            {
                roundPwdLService = value;
            }
        }
        #endregion


        /// <summary>
		/// 导入试卷包
		/// </summary>
		/// <param name="originalFile"></param>
		public void ImportPaperFilePack(string originalFile, string systemPwd)
		{
            // The originalFile parameter hides the field of the same name, so every use inside
            // this method refers to the caller's path.
            try
            {
                //判断考生包是否存在？如果不存在则不能导入试卷包
                if (!File.Exists(PathUtil.GetFullPath(@"\Data\OriginalData\Examinee\ExamineeInfo.xml")))
                {
                    // The examinee pack must be imported first, and its ExamineeInfo.xml is the
                    // file that shows it.
                    throw new BusinessException("导入试卷包前需要先导入考生包！");
                }

                //判断导入的文件是否存在
                if (!File.Exists(originalFile))
                {
                    throw new BusinessException("要导入的试卷包不存在！");
                }

                //判断系统管理员密码是否为空
                if ("".Equals(systemPwd) || systemPwd == null)
                {
                    throw new BusinessException("检查系统管理员密码是否正确！");
                }

                //将原始试卷包文件临时解压到TempData文件夹下，查看是否存在papers.zip压缩包，存在则表明是正确的试卷包
                PackUtil.UnPack(originalFile, PathUtil.GetFullPath(@"\Data\TempData\Paper"));

                // The pack is accepted only if the test unpack yielded papers.zip. The scratch
                // folder is removed in both branches, so a stale papers.zip cannot pass this check
                // on a later run.
                if (!File.Exists(PathUtil.GetFullPath(@"\Data\TempData\Paper\" + "papers.zip")))
                {
                    FileUtil.DeleteDirectoryAndFile(PathUtil.GetFullPath(@"\Data\TempData\Paper"));

                    throw new BusinessException("导入的试卷包不正确，请重新导入！");
                }
                else
                {
                    FileUtil.DeleteDirectoryAndFile(PathUtil.GetFullPath(@"\Data\TempData\Paper"));
                }

                //进行下面的操作
                string filePath = PathUtil.GetExecuteDirctory() + @"\Data\OriginalData";
                string paperTempFolderPath = filePath + @"\" + "Paper";
                PathUtil.CheckPathDirectory(paperTempFolderPath);
                // This is the real unpack. It puts papers.zip at OriginalData\Paper\papers.zip for
                // decryption, and the decrypted output target in TempData is then cleared so no
                // earlier result survives.
                PackUtil.UnPack(originalFile, paperTempFolderPath);

                //拿到压缩包在服务器端文件地址
                string paperTempFilePath = PathUtil.GetFullPath(@"\Data\TempData\" + "papers.zip");

                //强制删除原来的srcFile压缩包
                PathUtil.ForceDeleteFile(paperTempFilePath);

                // 获取解密后所要的密钥值
                // 获取所有组织机构结合
                Models.Files.OrganizationInfo.OrganizationInfo organizationInfoFile = CommonFile.OrganizationInfoFile;
                //当前机构
                string organization_Id = "";
                //解密密码
                string roundPwd = "";

                //判断机构信息文件是否为空
                if (organizationInfoFile != null)
                {
                    // 获取当前机构ID
                    Models.Files.OrganizationInfo.Organization organization = organizationInfoFile.GetCurrentOrganization();
                    // The current organization is the first leaf of the organization tree. Its id
                    // keys the password check, the saved password and the pack password.
                    string currentOrganizationId = organization.OrgID;

                    //解密前先判断用户输入的管理员密码是否正确,如果不正确则要求重新输入
                    if (!EncryptRoundPwdLService.IsSystemPwdRight(currentOrganizationId, systemPwd))
                    {
                        // A wrong password stops the import here, before anything is saved or
                        // decrypted. Because this is a BusinessException, the outer catch logs it
                        // without deleting files.
                        throw new BusinessException("请核实系统管理员密码后重新导入试卷包！");
                    }

                    //如果输入的管理员密码是正确的话则保存该管理员密码到本地文件中，方便导出成绩用
                    if (RoundPwdLService != null)
                    {
                        // Saving is skipped when no RoundPwdLService was set, and any failure
                        // while saving is replaced by a BusinessException.
                        try
                        {
                            RoundPwdLService.SetSystemPwd(currentOrganizationId, systemPwd);
                        }
                        catch
                        {
                            throw new BusinessException("导入试卷包时保存系统管理员密码出错，请联系技术支持人员！");
                        }
                    }

                    roundPwd = EncryptRoundPwdLService.GetPackPwd(currentOrganizationId, systemPwd);
                }

                // 解密
                try
                {
                    // Decrypts OriginalData\Paper\papers.zip into TempData\papers.zip. A
                    // BusinessException from decryption is rethrown with a message saying the pack
                    // is not encrypted. Other exceptions pass up unchanged, so they lead to file
                    // deletion in the outer catch.
                    EncryptionUtil.DecryptFile(filePath + @"\Paper\papers.zip", paperTempFilePath, roundPwd);
                }
                catch (BusinessException)
                {
                    throw new BusinessException("要导入的试卷包未加密");
                }

                // The decrypted inner zip is unpacked into the same Paper folder as the outer
                // pack.
                PackUtil.UnPack(paperTempFilePath, paperTempFolderPath);

                //保存试卷包
                string localPaperFilePath = filePath + @"\PaperInfo.zip";
                PathUtil.ForceDeleteFile(localPaperFilePath);
                // This stored copy is what ExportPaperFilePack copies out and what the download
                // path compares by MD5.
                File.Copy(originalFile, localPaperFilePath, true);

                //判断立即打印时是否存在一个PaperInfo.zip文件,不存在则复制下载的试卷包到TempData成PaperInfo.zip;
                //若存在，则对比该文件和试卷包的MD5值，如果不一致则删除并重新复制一个PaperInfo.zip
                string packTempPath = PathUtil.GetFullPath(@"\Data\TempData\PaperInfo.zip");
                // TempData\PaperInfo.zip is copied again only when it is missing or its MD5
                // differs from the imported pack.
                if (File.Exists(packTempPath))
                {
                    if (EncryptionUtil.MD5(packTempPath) != EncryptionUtil.MD5(originalFile))
                    {
                        File.Copy(originalFile, packTempPath, true);
                    }
                }
                else
                {
                    File.Copy(originalFile, packTempPath, true);
                }

                //强制删除临时压缩包文件
                PathUtil.ForceDeleteFile(paperTempFilePath);
                // Reloading comes after every file is in place, so the shared file cache holds the
                // new papers before subscribers hear of the import.
                CommonFile.ReloadFile();

                OnPaperFilePackImported();
            }
            catch (Exception ex)
            {
                // Every failure is logged. Only failures that are not a BusinessException remove
                // the pack files through DeletePaperFile, and the original exception is then
                // rethrown.
                LogServiceManager.AddLog("导入试卷包失败：" + ex.Message, "", LogState.Failed, LogType.Download);

                if (!(ex is BusinessException))
                {
                    this.DeletePaperFile();
                }

                throw;
            }
        }

		/// <summary>
		/// Removes both PaperInfo.zip copies and empties OriginalData\Paper through DeleteAllFile.
		/// </summary>
		public void DeletePaperFile()
		{
			string fileFullPath1 = PathUtil.GetExecuteDirctory() + @"\Data\TempData\PaperInfo.zip";
			FileUtil.DeleteDestFile(fileFullPath1);

			string fileFullPath2 = PathUtil.GetExecuteDirctory() + @"\Data\OriginalData\PaperInfo.zip";
			FileUtil.DeleteDestFile(fileFullPath2);

			string paperFolderPath = PathUtil.GetExecuteDirctory() + @"\Data\OriginalData\Paper\";

			FileUtil.DeleteAllFile(paperFolderPath, "");
		}

		/// <summary>
		/// 导出试卷包
		/// </summary>
		/// <param name="destFile"></param>
		public void ExportPaperFilePack(string destFile)
		{
			// Exports the stored copy that import writes, and the destination is overwritten if it
			// exists.
			string originalFile = PathUtil.GetExecuteDirctory() + @"\Data\OriginalData\PaperInfo.zip";
			if (!File.Exists(originalFile))
			{
				throw new BusinessException("系统内还没有试卷包，无法执行导出试卷包!");
			}

			PathUtil.CheckPathDirectory(destFile);

			File.Copy(originalFile, destFile, true);
		}

		/// <summary>
		/// 下载试卷包
		/// </summary>
		/// <param name="serverFile"></param>
		/// <param name="localFile"></param>
		public bool DownloadPaperFilePack(string serverFile, string localFile, string systemPwd)
		{
            try
            {
                // Any empty argument is logged and reported as false rather than thrown.
                if (string.IsNullOrEmpty(serverFile) || string.IsNullOrEmpty(localFile) || string.IsNullOrEmpty(systemPwd))
                {
                    LogServiceManager.AddLog("下载试卷包时参数有误", "", LogState.Failed, LogType.Download);
                    return false;
                }
                // When CheckFilesUniform reports the local and server files as matching, the
                // method returns true without downloading and without raising Downloading. Errors
                // from the file channel are logged and rethrown.
                if (FileChannelManager.CheckFilesUniform(localFile, serverFile))
                {
                    return true;
                }

                OnDownloadStateChanged(DownloadStateEnum.Downloading);

                FileChannelManager.DownloadFile(localFile, serverFile);
                LogServiceManager.AddLog("下载试卷包", "", LogState.Success, LogType.Download);
                return true;
            }
            catch (Exception ex)
            {
                LogServiceManager.AddLog("下载试卷包失败:" + ex.Message, "", LogState.Failed, LogType.Download);
                throw;
            }
		}

		/// <summary>
		/// 下载试卷包
		/// </summary>
		/// <param name="organizationId"></param>
		/// <param name="systemPwd"></param>
		public void DownloadPaperFilePack(string organizationId, string systemPwd)
		{
			// An empty password reports Failed and returns without throwing.
			if (string.IsNullOrEmpty(systemPwd))
			{
				OnDownloadStateChanged(DownloadStateEnum.Failed);
				LogServiceManager.AddLog("系统管理员密码为空，不能执行下载操作！", "", LogState.Failed, LogType.Download);
				return;
			}

			try
			{
				// Downloads serverFile into tempFile. A false result from the helper means bad
				// arguments and is reported as Failed.
				if (!this.DownloadPaperFilePack(serverFile, tempFile, systemPwd))
				{
                    OnDownloadStateChanged(DownloadStateEnum.Failed);

					return;
				}

				string executeFilePath = PathUtil.GetFullPath(tempFile);

				// A match with the stored copy that import writes means this pack is already in
				// place, so the import is skipped and Success is reported directly.
				if (EncryptionUtil.MD5(tempFile) == EncryptionUtil.MD5(originalFile))
				{
					OnDownloadStateChanged(DownloadStateEnum.Success);
					return;
				}

				// For a new pack the events come in this order: Downloading, Decompressing, then
				// PaperFilePackImported from the import, PaperFilePackChanged and Success.
				OnDownloadStateChanged(DownloadStateEnum.Decompressing);

				//解压并解密
				this.ImportPaperFilePack(executeFilePath, systemPwd);
				LogServiceManager.AddLog("解压试卷包", "", LogState.Success, LogType.Download);

				OnPaperFilePackChanged();

				OnDownloadStateChanged(DownloadStateEnum.Success);
			}
			catch (Exception ex)
			{
                // Any failure, including one from the import, is logged, reported as Failed and
                // rethrown to the caller.
                Log.Info(ex.ToString());

				OnDownloadStateChanged(DownloadStateEnum.Failed);

				throw;
			}
		}

		/// <summary>
		/// 触发DownloadStateChanged事件
		/// </summary>
		private void OnDownloadStateChanged(DownloadStateEnum downloadState)
		{
			// The null check skips raising the event when nothing is subscribed.
			if (DownloadStateChanged != null)
			{
				DownloadStateChanged(this, downloadState);
			}
		}

		/// <summary>
		/// Unpacks only the outer pack into OriginalData\Paper and stores a copy as
		/// OriginalData\PaperInfo.zip. It does not decrypt papers.zip or check any password, and an
		/// empty path throws a BusinessException.
		/// </summary>
		public void UnpackPaperFirstLayer(string paperFilePath)
		{
			if (string.IsNullOrEmpty(paperFilePath))
			{
				throw new BusinessException("试卷包文件路径为空");
			}

			string fullPaperPath = PathUtil.GetFullPath(paperFilePath);

			string paperTempFolderPath = PathUtil.GetFullPath(@"\Data\OriginalData\Paper");
			PathUtil.CheckPathDirectory(paperTempFolderPath);

			string paperLocalFileFileLocal = PathUtil.GetFullPath(@"\Data\OriginalData\PaperInfo.zip");
			PathUtil.ForceDeleteFile(paperLocalFileFileLocal);

			PackUtil.UnPack(fullPaperPath, paperTempFolderPath);

			// The copy overwrites the stored pack, which was already removed before the unpack.
			File.Copy(fullPaperPath, paperLocalFileFileLocal, true);
		}

        /// <summary>
        /// 触发PaperFilePackChanged事件
        /// </summary>
        private void OnPaperFilePackChanged()
        {
            if (PaperFilePackChanged != null)
            {
                PaperFilePackChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// 触发PaperFilePackImported事件
        /// </summary>
        private void OnPaperFilePackImported()
        {
            if (PaperFilePackImported != null)
            {
                PaperFilePackImported(this, new EventArgs());
            }
        }
	}
}
