/*
 * Provides the "quick channel" maintenance window of the exam client: it shows the seat number,
 * local IP and port, server address and exam room, and offers buttons that import or export
 * examinee, paper and answer packages, change settings, adjust exam time, undo a submission, wipe
 * exam data, re-login, restart or exit. Every action goes through injected service objects, so all
 * of them must be assigned through the public properties before Init or any button runs. Sensitive
 * actions first check the machine state and then ask for a system-administrator or monitor
 * password through a modal form. Many successful actions end in ApplicationUtil.RestartApplication
 * so the program reloads its changed data. While the form is open it listens for the machine-state
 * service's UndoSubmitting event, subscribing in Load and unsubscribing in FormClosed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using AsynchronousCodeBlocks;
using Melroro.BusinessCommon.Global;
using static Melroro.BusinessCommon.Global.CommonFile;
using Melroro.BusinessCommon.Models.Files.AnswerFile;
using Melroro.BusinessCommon.Services;
using Melroro.BusinessCommon.Views;
using Melroro.BusinessCommon.Views.Examing;
using Melroro.Common.Exceptions;
using Melroro.Common.Util;
using Melroro.Common.Util.Files;
using Melroro.ExamClient.Global;
using Melroro.ExamClient.Services;
using Melroro.Framework.Core;
using Melroro.Windows.Forms;
using Melroro.Windows.Forms.Popup;

namespace Melroro.ExamClient.Views
{
    /// <summary>
    /// 快捷通道功能的界面
    /// </summary>
    public partial class GreenPathForm : DwForm
    {
        #region 字段属性
        /// <summary>
        /// Each service field below is only read or written through its matching public property.
        /// SetInfo and the click handlers dereference them without null checks, so they have to be
        /// assigned before the form is used.
        /// </summary>
        private IMachineStateService machineStateLService;
        private IServerConfigService serverConfigLService;
        private ILocalConfigService localConfigLService;
        private IExamFilePackService examFilePackLService;
        private IPaperFilePackService paperFilePackLService;
        private ISystemService systemLService;
        private IExamConfigService examConfigLService;
        private IAnswerService answerLService;
        private IAnswerFilePackService answerFilePackLService;

        private IExamInfoService examInfoLService;
        private IEncryptRoundPwdService encryptRoundPwdLService;
        /// <summary>
        /// Public so the owner can pass in the submit control. The adjust-time handler calls its
        /// Init after a successful change so the control reflects the new time; when it is null,
        /// that refresh is skipped.
        /// </summary>
        public UCSubmit ucsubmit;
        /// <summary>
        /// Default file name for an exported answer package, with five slots: org ID, room ID,
        /// round ID, examinee ID, time string. For example, org "O1", room "R2", round "3" and
        /// examinee "E4" give "package_O1_R2_3_E4_&lt;time&gt;.melroro".
        /// </summary>
        private string answerpackPath = "package_{0}_{1}_{2}_{3}_{4}.melroro";
        /// <summary>
        /// Target path for an imported answer file, with the round ID and the bare file name as
        /// slots. With round "R1" and file "a.xml" it becomes "&lt;exe
        /// dir&gt;\Data\RunData\R1\Answer\a.xml".
        /// </summary>
        private string answerFilePath = PathUtil.GetExecuteDirctory() + "\\Data\\RunData\\{0}\\Answer\\{1}";
        
        /// <summary>
        /// 机器状态逻辑层
        /// </summary>
        public IMachineStateService MachineStateLService
        {
            get { return machineStateLService; }
            set { machineStateLService = value; }
        }
        /// <summary>
        /// 服务器配置相关逻辑层
        /// </summary>
        public IServerConfigService ServerConfigLService
        {
            get { return serverConfigLService; }
            set { serverConfigLService = value; }
        }
        /// <summary>
        /// 本机配置相关逻辑层
        /// </summary>
        public ILocalConfigService LocalConfigLService
        {
            get { return localConfigLService; }
            set { localConfigLService = value; }
        }
        /// <summary>
        /// 考生包逻辑层
        /// </summary>
        public IExamFilePackService ExamFilePackLService
        {
            get { return examFilePackLService; }
            set { examFilePackLService = value; }
        }
        /// <summary>
        /// 试卷包导入层
        /// </summary>
        public IPaperFilePackService PaperFilePackLService
        {
            get { return paperFilePackLService; }
            set { paperFilePackLService = value; }
        }
        /// <summary>
        /// 系统设置相关逻辑层
        /// </summary>
        public ISystemService SystemLService
        {
            get { return systemLService; }
            set { systemLService = value; }
        }
        /// <summary>
        /// 考试配置相关逻辑层
        /// </summary>
        public IExamConfigService ExamConfigLService
        {
            get { return examConfigLService; }
            set { examConfigLService = value; }
        }
        /// <summary>
        /// 答题相关逻辑层
        /// </summary>
        public IAnswerService AnswerLService
        {
            get { return answerLService; }
            set { answerLService = value; }
        }
        /// <summary>
        /// 答题包逻辑层
        /// </summary>
        public IAnswerFilePackService AnswerFilePackLService
        {
            get { return answerFilePackLService; }
            set { answerFilePackLService = value; }
        }


        /// <summary>
        /// 考试信息逻辑层
        /// </summary>
        public IExamInfoService ExamInfoLService
        {
            get { return examInfoLService; }
            set { examInfoLService = value; }
        }

        /// <summary>
        /// 加密逻辑层
        /// </summary>
        public IEncryptRoundPwdService EncryptRoundPwdLService
        {
            get { return encryptRoundPwdLService; }
            set { encryptRoundPwdLService = value; }
        }
        #endregion

        public GreenPathForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // Fills the labels; call it only after the machine-state, local-config and
            // server-config services are set, because SetInfo reads all three.
            SetInfo();
        }

        /// <summary>
        /// 设置界面上的信息
        /// </summary>
        public void SetInfo()
        {
            // Each setter writes its label only when it finds a non-empty value. A missing value
            // leaves the label as it was, which is blank on first display because the designer
            // gives these labels no text.
            SetMachineId();
            SetLocalIp();
            SetLocalPort();
            SetServer();
            SetRoom();
        }

        /// <summary>
        /// 设置机器编号
        /// </summary>
        public void SetMachineId()
        {
            var machine = this.MachineStateLService.GetMachine();
            if (machine != null && !string.IsNullOrEmpty(machine.MachineID))
            {
                // The ID is parsed as an int and printed back, so "007" shows as "7". A
                // non-numeric ID makes int.Parse throw a FormatException.
                lblMachineId.Text = int.Parse(machine.MachineID).ToString();
            }
        }

        /// <summary>
        /// 设置本机IP
        /// </summary>
        public void SetLocalIp()
        {
            // GetLocalIP is called twice, once for the empty check and once for the value.
            if (!string.IsNullOrEmpty(MachineUtil.GetLocalIP()))
            {
                lblLocalIp.Text = MachineUtil.GetLocalIP();
            }
        }
        
        /// <summary>
        /// 设置本机端口
        /// </summary>
        public void SetLocalPort()
        {
            var localConfig = LocalConfigLService.GetLocalConfig();
            if (localConfig != null && !string.IsNullOrEmpty(localConfig.Port))
            {
                lblLocalPort.Text = localConfig.Port;
            }
        }

        /// <summary>
        /// 设置服务器
        /// </summary>
        public void SetServer()
        {
            var serverConfig = ServerConfigLService.GetServerConfig();
            if (serverConfig != null && !string.IsNullOrEmpty(serverConfig.HostServerIp))
            {
                lblServerIp.Text = serverConfig.HostServerIp;
            }
            // The IP and port are checked separately, so a config with an IP but no port still
            // fills the IP label.
            if (serverConfig != null && !string.IsNullOrEmpty(serverConfig.HostServerPort))
            {
                lblServerPort.Text = serverConfig.HostServerPort;
            }
        }

        /// <summary>
        /// 设置试室
        /// </summary>
        public void SetRoom()
        {
            // Without an exam config or room ID there is nothing to look up, so the room label
            // stays unchanged.
            if (ExamClientFile.ExamConfigFile == null ||
                string.IsNullOrEmpty(ExamClientFile.ExamConfigFile.RoomId))
            {
                return;
            }

            var roomId = ExamClientFile.ExamConfigFile.RoomId;

            // Turns the room ID into a display name through the shared room info file. An unknown
            // ID or an empty name leaves the label as it was.
            var room = CommonFile.RoomInfoFile.GetRoomById(roomId);
            if (room != null && !string.IsNullOrEmpty(room.RoomName))
            {
                this.lblRoom.Text = room.RoomName;
            }

        }

        /// <summary>
        /// 修改本机信息
        /// </summary>
        private void btnModifyLocal_Click(object sender, EventArgs e)
        {
            // The password gate applies only when the room maps to an organization and the exam
            // data is complete. Otherwise the settings dialog opens with no password.
            var modifyOrganization = CommonFile.OrganizationInfoFile.GetOrganizationByRoomId(ExamClientFile.ExamConfigFile.RoomId);
            if (modifyOrganization != null && ExamInfoLService.IsDataComplete())
            {
                var importPasswordForm = ApplicationContextManager.Get<ImportSystemPwdForm>("ImportSystemPwdForm");
                // Cancelling the password dialog aborts the whole change.
                if (DialogResult.OK != importPasswordForm.ShowDialog())
                {
                    return;
                }
                // The entered password is checked against the organization ID. A wrong password
                // shows a message and stops before the settings form opens.
                if (!encryptRoundPwdLService.IsSystemPwdRight(modifyOrganization.OrgID, importPasswordForm.systemPwd))
                {
                    MessageBox.Show("系统管理员密码不正确！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            
            var setLocalInfoForm = ApplicationContextManager.Get<SetLocalInfoForm>("SetLocalInfoForm");
            // Only an OK result counts as a change. The labels are refreshed and the program
            // restarts so the new seat number and port take effect.
            if (setLocalInfoForm.ShowDialog() == DialogResult.OK)
            {
                SetInfo();
                MessageBox.Show("修改成功，重新启动程序！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                ApplicationUtil.RestartApplication();
            }
        }

        /// <summary>
        /// 修改服务器信息
        /// </summary>
        private void btnModifyServer_Click(object sender, EventArgs e)
        {
            // No password is asked here, unlike the local settings change; on OK the labels are
            // refreshed and the program restarts.
            var setLocalInfoForm = ApplicationContextManager.Get<SetServerInfoForm>("SetServerInfoForm");
            if (setLocalInfoForm.ShowDialog() == DialogResult.OK)
            {
                SetInfo();
                MessageBox.Show("修改成功，重新启动程序！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                ApplicationUtil.RestartApplication();
            }
        }

        /// <summary>
        /// 导入考生包
        /// </summary>
        private void btnImportExaminee_Click(object sender, EventArgs e)
        {
            var openDialog = new DwOpenFileDialog();
            openDialog.Filter = @"(*.zip)|*.zip";
            if (DialogResult.OK == openDialog.ShowDialog())
            {
                // Any exception from the import is not caught here. The success message and the
                // restart run only if ImportExamFilePack returns normally.
                ExamFilePackLService.ImportExamFilePack(openDialog.FileName);
                MessageBox.Show("考生包导入成功，程序将会重启！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                ApplicationUtil.RestartApplication();
            }
        }

        /// <summary>
        /// 导出考生包
        /// </summary>
        private void btnExportExaminee_Click(object sender, EventArgs e)
        {
            var fileDialog = new DwSaveFileDialog();
            fileDialog.Filter = @"(*.zip)|*.zip";

            // Default file name for the export: the organization ID of this machine's room when it
            // can be found, otherwise this fixed text. For example, org "440100" gives
            // "440100.zip".
            var organizationName = "考生包";
            var roomId = ExamClientFile.ExamConfigFile.RoomId;
            if (CommonFile.OrganizationInfoFile != null && !string.IsNullOrEmpty(roomId))
            {
                var organization = CommonFile.OrganizationInfoFile.GetOrganizationByRoomId(roomId);
                if (organization != null && !string.IsNullOrEmpty(organization.OrgID))
                    organizationName = organization.OrgID;
            }
            // The user can still change the proposed name in the dialog; the export uses whatever
            // path the dialog returns.
            fileDialog.FileName = organizationName + ".zip";
            if (DialogResult.OK == fileDialog.ShowDialog())
            {
                ExamFilePackLService.ExportExamFilePack(fileDialog.FileName);
                MessageBox.Show("考生包导出成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 导入试卷包
        /// </summary>
        private void btnImportPapers_Click(object sender, EventArgs e)
        {
            string systemPwd = "";

            var openDialog = new DwOpenFileDialog();
            openDialog.Filter = @"(*.zip)|*.zip";
            // The file is chosen first. The password is asked only after a file is picked, and
            // cancelling either dialog imports nothing.
            if (DialogResult.OK != openDialog.ShowDialog())
            {
                return;
            }


            var importPasswordForm = ApplicationContextManager.Get<ImportSystemPwdForm>("ImportSystemPwdForm");
            if (DialogResult.OK == importPasswordForm.ShowDialog())
            {
                // The password goes on to the paper import service instead of being checked here;
                // the restart follows only a normal return.
                systemPwd = importPasswordForm.systemPwd;
                PaperFilePackLService.ImportPaperFilePack(openDialog.FileName, systemPwd);
                MessageBox.Show("试卷包导入成功，程序将会重启！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                ApplicationUtil.RestartApplication();
            }
        }

        /// <summary>
        /// 导出试卷包
        /// </summary>
        private void btnExportPapers_Click(object sender, EventArgs e)
        {
            var fileDialog = new DwSaveFileDialog();
            fileDialog.Filter = @"(*.zip)|*.zip";
            // Fixed default name; unlike the examinee export, it does not depend on the
            // organization.
            fileDialog.FileName = @"PaperInfo.zip";
            if (DialogResult.OK == fileDialog.ShowDialog())
            {
                PaperFilePackLService.ExportPaperFilePack(fileDialog.FileName);
                MessageBox.Show("试卷包导出成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 重新登录
        /// </summary>
        private void btnRelogin_Click(object sender, EventArgs e)
        {
            const string wantRelogin = "您确定要重新登录吗？";
            if (DialogResult.OK == MessageBox.Show(wantRelogin, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk))
            {
                // After the service re-login this window closes, so it does not stay on top of the
                // login flow.
                MachineStateLService.Relogin();
                Close();
            }
        }

        /// <summary>
        /// 初始化考试机
        /// </summary>
        private void btnInit_Click(object sender, EventArgs e)
        {
            // Wiping data is refused during the waiting and in-exam states; the user must re-login
            // first to leave those states.
            if (MachineStateLService.IsRightState(StateCodeEnum.Examing) ||
                MachineStateLService.IsRightState(StateCodeEnum.Startup))
            {
                MessageBox.Show("本功能不能在待考或者在考状态下使用，请先重新登录后再执行该功能！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            string alert = "本功能只保留考试机注册信息，将删除本机考生包、试卷包、考生答题等考试相关数据，请确认是否继续？";
            // Button2 (Cancel) is the default, so pressing Enter does not confirm by accident.
            // This is the first of two confirmations.
            if (DialogResult.OK != MessageBox.Show(alert, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2))
            {
                return;
            }

            // The same organization-and-complete-data password gate as in btnModifyLocal_Click,
            // placed between the two confirmations.
            var modifyOrganization = CommonFile.OrganizationInfoFile.GetOrganizationByRoomId(ExamClientFile.ExamConfigFile.RoomId);
            if (modifyOrganization != null && ExamInfoLService.IsDataComplete())
            {
                var importPasswordForm = ApplicationContextManager.Get<ImportSystemPwdForm>("ImportSystemPwdForm");
                if (DialogResult.OK != importPasswordForm.ShowDialog())
                {
                    return;
                }
                if (!encryptRoundPwdLService.IsSystemPwdRight(modifyOrganization.OrgID, importPasswordForm.systemPwd))
                {
                    MessageBox.Show("系统管理员密码不正确！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }

            // Second confirmation, again with Cancel as the default, after the password has been
            // accepted.
            const string willInit = "您确定要继续执行该功能吗？";
            if (DialogResult.OK != MessageBox.Show(willInit, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2))
            {
                return;
            }

            try
            {
                // The run data is backed up to a timestamped .melrorobak file before anything is
                // deleted. If the backup throws, the catch below runs and no data is removed.
                SystemLService.BakRunData(PathUtil.GetFullPath(TimeUtil.GetTimeString(DateTime.Now) + ".melrorobak"));
                // The remaining steps run in order with no rollback. If one throws, the earlier
                // steps stay done, the error is shown, and the restart is skipped.
                SystemLService.DeleteDataDirectory();
                MachineStateLService.InitMachineState();
                ExamConfigLService.DeleteRoomId();
                ApplicationUtil.RestartApplication();
            }
            catch (Exception ex)
            {
                MessageBox.Show("删除考试全部数据失败；" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 调整时间
        /// </summary>
        private void btnAdjustTime_Click(object sender, EventArgs e)
        {
            // Time can only be adjusted during an exam; in any other state the user gets a message
            // and nothing changes.
            if (!MachineStateLService.IsRightState(StateCodeEnum.Examing))
            {
                MessageBox.Show("当前考试机不是在考状态，不能调整时间！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            
            // The monitor password dialog must return OK before the amount of time is asked for.
            var setMonitorPwdForm = ApplicationContextManager.Get<SetMonitorPwdForm>("SetMonitorPwdForm");
            if (DialogResult.OK != setMonitorPwdForm.ShowDialog())
            {
                return;
            }
            var adjustTimeForm = ApplicationContextManager.Get<AdjustTimeForm>("AdjustTimeForm");
            if (DialogResult.OK != adjustTimeForm.ShowDialog())
            {
                return;
            }
            
                try
                {
                    // The amount entered in AdjustTimeForm goes straight to the answer service. A
                    // BusinessException shows its message and stops before the submit control is
                    // refreshed.
                    AnswerLService.AdjustTime(adjustTimeForm.adjustTime);
                }
                catch (BusinessException ex)
                {
                    MessageBox.Show(@"调整时间失败：" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (ucsubmit != null)
                {
                    ucsubmit.Init();
                }
                MessageBox.Show("调整时间成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
             
        }
        
        /// <summary>
        /// 撤销交卷
        /// </summary>
        private void btnUndoSubmit_Click(object sender, EventArgs e)
        {
            // Undo is allowed only in the submitted state.
            if (!MachineStateLService.IsRightState(StateCodeEnum.Submit))
            {
                MessageBox.Show("当前考试机不是交卷状态，不能撤消交卷！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            var setMonitorPwdForm = ApplicationContextManager.Get<SetMonitorPwdForm>("SetMonitorPwdForm");
            if (DialogResult.OK != setMonitorPwdForm.ShowDialog())
            {
                return;
            }

            const string wantUndoSubmit = "您确定要撤销交卷吗？";
            if (DialogResult.OK != MessageBox.Show(wantUndoSubmit, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk))
            {
                return;
            }

            // Zero means no extra time. An amount is asked for only when IsTimeLeft reports no
            // time remaining, so an examinee who submitted early can resume without an adjustment,
            // while one whose time ran out needs extra minutes to continue.
            int adjustTime = 0;
            if (!AnswerLService.IsTimeLeft())
            {
                var adjustTimeForm = ApplicationContextManager.Get<AdjustTimeForm>("AdjustTimeForm");
                if (DialogResult.OK != adjustTimeForm.ShowDialog())
                {
                    return;
                }
                adjustTime = adjustTimeForm.adjustTime;
            }
            // The undo runs inside a waitableasync block. The lambda captures adjustTime and
            // catches BusinessException itself, so the failure message is shown from inside the
            // block.
            new waitableasync(new AsyncDelegate(() =>
            {
                try
                {
                    MachineStateLService.UndoSubmit(adjustTime);
                }
                catch (BusinessException ex)
                {
                    MessageBox.Show("您不能撤销交卷：" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }));
        }

        /// <summary>
        /// 导出考生答题包
        /// </summary>
        private void btnExportAnswer_Click(object sender, EventArgs e)
        {
            // The room ID is needed for both the organization lookup and the file name, so an
            // empty one stops the export.
            if (string.IsNullOrEmpty(ExamClientFile.ExamConfigFile.RoomId))
            {
                MessageBox.Show("当前考试机所属试室未知，不能使用该功能！", "提示", MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                return;
            }

            string roomId = ExamClientFile.ExamConfigFile.RoomId;
            var organizationInfo = CommonFile.OrganizationInfoFile;
            // The organization lookup is repeated for each check; any missing link in the chain
            // stops the export with a message.
            if (organizationInfo == null || organizationInfo.GetOrganizationByRoomId(roomId)==null || string.IsNullOrEmpty(organizationInfo.GetOrganizationByRoomId(roomId).OrgID))
            {
                MessageBox.Show("当前考试机所属机构未知，不能使用该功能！", "提示", MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                return;
            }

            string orgId = organizationInfo.GetOrganizationByRoomId(roomId).OrgID;
            var inputRoundExamineeForm = ApplicationContextManager.Get<InputRoundExamineeForm>("InputRoundExamineeForm");
            // Round and examinee IDs come from the input form. Cancelling it exits without showing
            // the save dialog.
            if (inputRoundExamineeForm.ShowDialog() != DialogResult.OK) return;
            string examineeId = inputRoundExamineeForm.ExamineeId;
            string roundId = inputRoundExamineeForm.RoundId;
            try
            {
                var saveFileDialog = new DwSaveFileDialog();
                saveFileDialog.Filter = "(*.melroro)|*.melroro";
                // Builds the proposed name from answerpackPath using the current time as the last
                // slot; the user can edit it in the dialog.
                string fileName = string.Format(answerpackPath, orgId, roomId, roundId, examineeId, TimeUtil.GetTimeString(DateTime.Now));
                saveFileDialog.FileName = fileName;
                if (DialogResult.OK == saveFileDialog.ShowDialog())
                {
                    string packFilePath = saveFileDialog.FileName;
                    string fileNameWithoutExtension = PathUtil.GetFileNameWithOutExtension(packFilePath);
                    // The name the user finally chose, without its extension, must pass
                    // IsAnswerPackName. If it doesn't, the BusinessException is caught below and
                    // reported as an export failure, and no file is written.
                    if (!StringUtil.IsAnswerPackName(fileNameWithoutExtension))
                        throw new BusinessException("考生答卷名称有误！");
                    AnswerFilePackLService.ExportAnswerFilePack(roundId, examineeId, packFilePath);
                    MessageBox.Show("考生答题包导出成功！", "提示", MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                }
            }
            catch (BusinessException ex)
            {
                MessageBox.Show("考生答题包导出失败:" +ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 导入答题卡
        /// </summary>
        private void btnImportAnswer_Click(object sender, EventArgs e)
        {
            //选择考生答题包文件
            var fileDialog = new DwOpenFileDialog();
            fileDialog.Filter = @"(*.melroro)|*.melroro";
            if (DialogResult.OK != fileDialog.ShowDialog())
                return;
            //获得考生答题包中的考生标识和场次标识
            try
            {
                AnswerFile currentAnswerFile = null;
                // The service returns a keyed collection. The examinee ID, round ID and answer
                // list are read by fixed keys and cast to their types.
                var answerList = AnswerFilePackLService.ImportClientAnswerFilePack(fileDialog.FileName);

                string examineeId = (string)answerList["_ExamineeId"];
                string roundId = (string)answerList["_RoundId"];

                var importAnswerList = (List<AnswerFile>)answerList["_AnswerList"];
                // The local answers for the same round and examinee are fetched so they can be
                // offered next to the imported ones.
                var localAnswerList = AnswerLService.GetLocalAnswerFile(roundId, examineeId);
                // An empty package is rejected even when local answers exist.
                if (importAnswerList.Count == 0)
                {
                    MessageBox.Show("考生答题包导入失败:此文件中没有考生答卷！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // At this point the import holds at least one answer, so a total of 1 means
                // exactly one imported answer and no local one, and that answer is taken without
                // asking.
                if (importAnswerList.Count + localAnswerList.Count == 1)
                {
                    currentAnswerFile = importAnswerList[0];

                }
                // With more than one candidate, for example 2 imported and 1 local, the user picks
                // one from a chooser where each answer is tagged "导入" or "本地". Cancelling the
                // chooser abandons the import before any state change.
                if (importAnswerList.Count + localAnswerList.Count > 1)
                {
                    var answerChooseForm = ApplicationContextManager.Get<AnswerChooseForm>("AnswerChooseForm");
                    // Clear runs before the two AddAnswerList calls so the chooser lists only this
                    // import's answers and this examinee's local ones.
                    answerChooseForm.Clear();
                    answerChooseForm.AddAnswerList(importAnswerList, "导入");
                    answerChooseForm.AddAnswerList(localAnswerList, "本地");
                    if (answerChooseForm.ShowDialog() != DialogResult.OK) return;
                    currentAnswerFile = answerChooseForm.SelectedAnswerFile;
                }

                // The machine re-logs in and this window closes before the chosen answer is saved.
                // The save then runs in a waitableasync block that uses the captured
                // currentAnswerFile, roundId and examineeId.
                MachineStateLService.Relogin();
                Close();

                new waitableasync(new AsyncDelegate(() =>
                {
                    try
                    {
                        // Only the file name of the chosen answer is kept. Its path is rewritten
                        // under this round's Answer folder through answerFilePath before it is
                        // saved and the local file is updated.
                        string fileNameWithoutPath = System.IO.Path.GetFileName(currentAnswerFile.FilePath);
                        currentAnswerFile.FilePath = string.Format(answerFilePath, roundId, fileNameWithoutPath);
                        AnswerLService.SaveCertainAnswerFile(currentAnswerFile);
                        AnswerLService.UpdateLocalFile(currentAnswerFile, examineeId, roundId);
                        MessageBox.Show("考生答题包导入成功，将会重新登录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    catch (BusinessException ex)
                    {
                        MessageBox.Show("考生答题包导入失败:" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }));
            }
            catch (BusinessException ex)
            {
                // Catches BusinessException raised while reading the package or the local answers.
                // Errors inside the waitableasync block are handled by the inner catch.
                MessageBox.Show("考生答题包导入失败:" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 关闭程序
        /// </summary>
        private void btnShutdown_Click(object sender, EventArgs e)
        {
            // The monitor password is required only during an exam; in other states exiting needs
            // only the confirmation.
            if (MachineStateLService.IsRightState(StateCodeEnum.Examing))
            {
                var setMonitorPwdForm = ApplicationContextManager.Get<SetMonitorPwdForm>("SetMonitorPwdForm");
                if (DialogResult.OK != setMonitorPwdForm.ShowDialog())
                {
                    return;
                }
            }
            const string willShutdown = "您确定要关闭程序吗？";
            // Cancel is the default button; Application.Exit runs only on an explicit OK.
            if (DialogResult.OK == MessageBox.Show(willShutdown, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2))
            {
                Application.Exit();
            }
        }

        /// <summary>
        /// 重启程序
        /// </summary>
        private void btnReStartup_Click(object sender, EventArgs e)
        {
            const string wantRestartup = "您确定要重启程序吗？";
            // Cancel is the default here too; the restart runs only on OK.
            if (DialogResult.OK == MessageBox.Show(wantRestartup, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2))
            {
                ApplicationUtil.RestartApplication();
            }
        }

        /// <summary>
        /// 载入事件
        /// </summary>
        private void GreenPathForm_Load(object sender, EventArgs e)
        {
            // The subscription made here is removed in GreenPathForm_FormClosed, so the service
            // does not keep calling a closed form.
            MachineStateLService.UndoSubmitting += UndoSubmitting;
            var popUpForm = new UCGreenPathHelp();
            // The help popup is built once when the form loads, so popUp exists by the time
            // lblHelp can be clicked.
            popUp = new PopupControl(popUpForm);
        }

        public void UndoSubmitting(object sender, EventArgs e)
        {
            // When the event arrives on a thread other than the form's, the handler sends itself
            // to run again and this call returns. The DialogResult change happens only in the call
            // that does not need an invoke.
            if (InvokeRequired)
            {
                sc.Send(m => UndoSubmitting(sender, e), null);
                return;
            }
            // For a form shown with ShowDialog, setting DialogResult closes it, so a started
            // undo-submit closes this window with Ignore as the result.
            DialogResult = DialogResult.Ignore;
        }

        private void lblHelp_Click(object sender, EventArgs e)
        {
            // The popup is shown anchored to the help label.
            popUp.Show(lblHelp);
        }

        private void GreenPathForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removes the handler added in GreenPathForm_Load.
            MachineStateLService.UndoSubmitting -= UndoSubmitting;
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            var pingForm = new PingForm();
            // The ping test uses the server IP label's current text, which is whatever SetServer
            // last wrote, or blank if no server IP was configured.
            pingForm.SetIp(lblServerIp.Text);
            pingForm.ShowDialog();
        }
    }
}
