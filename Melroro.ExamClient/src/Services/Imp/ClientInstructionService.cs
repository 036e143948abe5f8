/*
 * Carries out instructions sent to this exam machine by delegating to injected services for
 * machine state, answers, registration, system data, configuration, answer packs and exam info.
 * Most instructions first pass IsRoundMatch, so a command for a different round than the one
 * recorded on the machine is silently ignored. Messages and test-round notices reach the UI only
 * through the TipMessageNeed and TestRoundIn events. Restart and exit are posted to the main
 * synchronization context rather than run on the calling thread. Uninstalling and deleting data
 * require a password derived from the local organization unless no paper file exists.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Melroro.BusinessCommon.Global;
using Melroro.BusinessCommon.Models.Files.AnswerFile;
using Melroro.BusinessCommon.Models.Files.MachineState;
using Melroro.BusinessCommon.Models.Files.OrganizationInfo;
using Melroro.BusinessCommon.Services;
using Melroro.Common.Exceptions;
using Melroro.Common.Util;
using Melroro.ExamClient.Views;


namespace Melroro.ExamClient.Services.Imp
{
    public class ClientInstructionService : IRClientInstructionService
    {
        /// <summary>
        /// These service fields are set only through the public properties below, and every
        /// instruction dereferences them without a null check, so they must be assigned before any
        /// call.
        /// </summary>
        private IMachineStateService machineStateLService;
        private IAnswerService answerLService;
        private IClientMachineService clientMachineService;
        private ISystemService systemLService;
        private IExamConfigService examConfigLService;
        private IAnswerFilePackService answerFilePackLService;
        private IExamInfoService examInfoLService;

        public IMachineStateService MachineStateLService
        {
            get { return machineStateLService; }
            set { machineStateLService = value; }
        }

        public IAnswerService AnswerLService
        {
            get { return answerLService; }
            set { answerLService = value; }
        }

        public IClientMachineService ClientMachineService
        {
            get { return clientMachineService; }
            set { clientMachineService = value; }
        }

        public ISystemService SystemLService
        {
            get { return systemLService; }
            set { systemLService = value; }
        }

        public IExamConfigService ExamConfigLService
        {
            get { return examConfigLService; }
            set { examConfigLService = value; }
        }

        public IAnswerFilePackService AnswerFilePackLService
        {
            get { return answerFilePackLService; }
            set { answerFilePackLService = value; }
        }

        /// <summary>
        /// Backing delegate for TipMessageNeed, raised through OnTipMessageNeed.
        /// </summary>
        private TipMessageHandler tipMessageNeedHandler;
        public event TipMessageHandler TipMessageNeed
        {
            add { tipMessageNeedHandler += value; }
            remove { tipMessageNeedHandler -= value; }
        }

        public IExamInfoService ExamInfoLService
        {
            get
            {
                return this.examInfoLService;
            }
            set
            {
                this.examInfoLService = value;
            }
        }

        private System.EventHandler testRoundInHandler;
        public event System.EventHandler TestRoundIn
        {
            add { testRoundInHandler += value; }
            remove { testRoundInHandler -= value; }
        }

        #region 实例方法


        /// <summary>
        /// The exam password is stored before Start is called, so the machine state already holds
        /// it when the exam starts.
        /// </summary>
        public void StartInstruction(string roundId, string examPwd)
        {
            if (!IsRoundMatch(roundId))
                return;
            MachineStateLService.UpdateExamPwd(examPwd);
            MachineStateLService.Start();
        }

        public void SubmitInstruction(string roundId)
        {
            if (!IsRoundMatch(roundId))
                return;
            this.MachineStateLService.Submit();
        }

        public void UndoSubmitInstruction(string roundId, int adjustTime)
        {
            if (!IsRoundMatch(roundId))
                return;
            MachineStateLService.UndoSubmit(adjustTime);
        }

        public void EndInstruction(string roundId)
        {
            if (!IsRoundMatch(roundId))
                return;
            this.MachineStateLService.End();
        }

        /// <summary>
        /// The time change is applied before the tip is raised. For example, adjustTime 5 shows a
        /// message saying the proctor added 5 minutes.
        /// </summary>
        public void AdjustTimeInstruction(string roundId, int adjustTime)
        {
            if (!IsRoundMatch(roundId))
                return;
            this.AnswerLService.AdjustTime(adjustTime);
            //调整结束给出提示信息
            OnTipMessageNeed(TipMessageType.Information, "调整时间", "监考老师给您调整了" + adjustTime + "分钟时间");
        }

        public void CheatInstruction(string roundId, string message)
        {
            if (!IsRoundMatch(roundId))
                return;
            OnTipMessageNeed(TipMessageType.Important, "违纪提示", "监考老师对您做了违纪记录，原因：" + message);
        }


        /// <summary>
        /// Unlike the other round-bound instructions, this performs no round check and uploads for
        /// whatever round and examinee are passed.
        /// </summary>
        public void UpdateAnswerFile(string roundId, string examineeId)
        {
            AnswerLService.UploadAnswerFile(roundId, examineeId); //此处一定要上传本地数据,考试机数据替换服务器数据
        }

        /// <summary>
        /// Any other round id is ignored. Only "00" raises TestRoundIn, and DeleteTestRound uses
        /// the same id.
        /// </summary>
        public void RoundInInstruction(string roundId)
        {
            if (roundId != "00")
                return;
            OnTestRoundIn();
        }

        //各指令都在界面线程上重启或退出程序：Mono下在Remoting线程上退出时，打开的对话框和主消息循环都不会结束
        public void RestartExamMachine()
        {
            ApplicationUtil.MainSynchronContext.Post(s => ApplicationUtil.RestartApplication(), null);
        }

        public void CloseExamMachine()
        {
            ApplicationUtil.MainSynchronContext.Post(s => Application.Exit(), null);
        }

        /// <summary>
        /// The check is false when no machine record exists, and otherwise requires an exact string
        /// match with the stored RoundID. For example, "R1" against "R1" passes, while "r1" does
        /// not.
        /// </summary>
        private bool IsRoundMatch(string roundId)
        {
            MSMachine machine = this.MachineStateLService.GetMachine();
            if (machine == null)
            {
                return false;
            }
            if (roundId == machine.RoundID)
                return true;
            return false;
        }

        #endregion

        #region IClientInstructionService 成员


        public void TestInstruction(string roundId)
        {
            
        }

        #endregion

        #region IClientInstructionService 成员

        /// <summary>
        /// Both ids are validated before the answer service is reached, so the caller gets a
        /// BusinessException rather than an empty lookup.
        /// </summary>
        public List<AnswerFile> GetAnswerFileByExaminee(string roundId, string examineeId)
        {
            if (string.IsNullOrEmpty(roundId) || string.IsNullOrEmpty(examineeId))
            {
                throw new BusinessException("获取考试机答卷时调用参数为空");
            }
            return AnswerLService.GetLocalAnswerFile(roundId, examineeId);
        }

        #endregion

        #region IRClientInstructionService 成员

        public void ReRegisterMachine()
        {
            this.ClientMachineService.RegisterMachineToServer();
        }

        /// <summary>
        /// The machine id can be changed only while the machine is in the initialization state or
        /// before load. Otherwise the call returns with no effect. The restart is posted only after
        /// the new id has been written.
        /// </summary>
        public void AdjustMachineId(string machineId)
        {
            if (!MachineStateLService.IsRightState(StateCodeEnum.初始化) && !MachineStateLService.IsBeforeLoad())
            {
                return;
            }
            MachineStateLService.UpdateMachineId(machineId);
            ApplicationUtil.MainSynchronContext.Post(s => ApplicationUtil.RestartApplication(), null);
        }

        public void ReLogin(string roundId)
        {
            if (!IsRoundMatch(roundId))
            {
                return;
            }
            MachineStateLService.Relogin();
        }
        /// <summary>
        /// 点击“重新登录”按钮时的调用
        /// </summary>
        public void ReLogin()
        {
            if (MachineStateLService.IsRightState(StateCodeEnum.在考))
            {
                throw new BusinessException("考试机在“在考”状态下不能进行重新登录！");
            }
            MachineStateLService.Relogin();
        }

        /// <summary>
        /// The exit handler is attached before Application.Exit is posted, so the uninstaller
        /// launches as the application shuts down.
        /// </summary>
        public void Uninstall(string pwd, string orgId)
        {
            if (!IsUninstallPwdRight(pwd, orgId))
            {
                throw new BusinessException("卸载系统密码校验失败，请检查考试机数据版本是否与服务器端一致！");
            }
            Application.ApplicationExit += this.ApplicationExistHandler;
            ApplicationUtil.MainSynchronContext.Post(s => Application.Exit(), null);
        }

        /// <summary>
        /// When no paper file exists, any password is accepted. If the local organization id is
        /// empty, every password is rejected. Otherwise pwd must equal the delete-data password
        /// that Constant derives from the local organization id.
        /// </summary>
        private bool IsDelPwdRight(string pwd, string orgId)
        {
            string localOrgId = this.GetLocalOrgId();
            if (!ExamInfoLService.PaperFileExists())
            {
                return true;
            }
            if (StringUtil.IsNullOrEmpty(localOrgId))
            {
                return false;
            }
            if (Constant.GetDelDataPwd(localOrgId).Equals(pwd))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This follows the same rules as IsDelPwdRight, but the expected value comes from
        /// Constant.GetUninstallPwd.
        /// </summary>
        private bool IsUninstallPwdRight(string pwd, string orgId)
        {
            string localOrgId = this.GetLocalOrgId();
            if (!ExamInfoLService.PaperFileExists())
            {
                return true;
            }
            if (StringUtil.IsNullOrEmpty(localOrgId))
            {
                return false;
            }
            if (Constant.GetUninstallPwd(localOrgId).Equals(pwd))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// An empty string stands for "no current organization", and the password checks treat that
        /// result as a failure.
        /// </summary>
        private string GetLocalOrgId()
        {
            Organization organization = CommonFile.OrganizationInfoFile.GetCurrentOrganization();
            if (organization == null)
            {
                return "";
            }
            return organization.OrgID;
        }

        /// <summary>
        /// Runs from the ApplicationExit event that Uninstall subscribes. It starts the uninstaller
        /// from the executable directory with that directory as its working folder and a fixed
        /// argument string.
        /// </summary>
        private void ApplicationExistHandler(object sender, EventArgs e)
        {
            Process process = new Process();
            process.StartInfo.FileName = PathUtil.GetFullPath(PathUtil.GetExecuteDirctory() + "\\Melroro.Uninst.exe");//Mono下路径中的反斜杠使子进程找不到其配置文件
            process.StartInfo.WorkingDirectory = PathUtil.GetExecuteDirctory();
            process.StartInfo.Arguments = "ThisShouldOnlyRunOnceExamClient";
            process.Start();
        }

        #endregion

        /// <summary>
        /// If no handler is subscribed, the message is dropped without error.
        /// </summary>
        private void OnTipMessageNeed(TipMessageType messageType, string title, string message)
        {
            if (tipMessageNeedHandler != null)
            {
                tipMessageNeedHandler(messageType, title, message);
            }
        }

        private void OnTestRoundIn()
        {
            if (testRoundInHandler != null)
            {
                testRoundInHandler(this, new EventArgs());
            }
        }

        public void StartExamApplicatioin()
        {
           
        }

        /// <summary>
        /// The password and state checks both run before anything is touched. A backup file named
        /// from the current time is written before the data directory is deleted, so the run data
        /// survives the wipe. The machine is then reset, re-registered and has its room id cleared,
        /// and the application exits.
        /// </summary>
        public void InitData(string pwd, string orgId)
        {
            if (!IsDelPwdRight(pwd, orgId))
            {
                throw new BusinessException("删除数据密码校验失败，请检查考试机数据版本是否与服务器端一致！");
            }

            if (MachineStateLService.IsRightState(StateCodeEnum.在考) || MachineStateLService.IsRightState(StateCodeEnum.待考))
            {
                throw new BusinessException("考试机在“待考”或“在考”状态下不允许删除数据！");
            }
            //备份考试数据
            SystemLService.BakRunData(PathUtil.GetFullPath(TimeUtil.GetTimeString(DateTime.Now) + ".melrorobak"));
            // 清空考试机上业务数据
            SystemLService.DeleteDataDirectory();

            // 初始化考试机数据
            MachineStateLService.InitMachineState();

            // 重新注册考试机
            this.ClientMachineService.RegisterMachineToServer();

            // 清除考试机配置
            ExamConfigLService.DeleteRoomId();

            //关闭程序
            ApplicationUtil.MainSynchronContext.Post(s => Application.Exit(), null);
        }

        /// <summary>
        /// Re-login happens only if the machine's round is "00", but the test-round answers are
        /// deleted regardless.
        /// </summary>
        public void DeleteTestRound()
        {
            this.ReLogin("00");
            this.AnswerFilePackLService.DelTestRoundAnswer();
        }

        /// <summary>
        /// Shutdown is refused while the machine is in the waiting or in-exam state.
        /// </summary>
        public void ShutDownComputer()
        {
            if (this.MachineStateLService.IsRightState(StateCodeEnum.在考) || this.MachineStateLService.IsRightState(StateCodeEnum.待考))
            {
                throw new BusinessException("考试机在“待考”或“在考”状态下不允许关闭电脑！");
            }
            MachineUtil.ShutDownComputer();
        }
    }
}
