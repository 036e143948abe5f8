using Melroro.BusinessCommon.Services;
using Melroro.BusinessCommon.Views.Examing;
using Melroro.BusinessCommon.Global;
using Melroro.BusinessCommon.Models.Files.ExamArrange;
using Melroro.BusinessCommon.Models.Files.MachineState;
using Melroro.BusinessCommon.Models.Server;
using Melroro.Common.Util;
using Melroro.Common.Util.Files;
using Melroro.ExamClient.Global;
using Melroro.ExamClient.Services;
using Melroro.Framework.Core;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using System.Timers;
using AsynchronousCodeBlocks;

namespace Melroro.ExamClient.Views
{
    /// <summary>
    /// Main full-screen exam window. It shows one view at a time (login, waiting, answer panel,
    /// submit) according to machine state. On load it registers the machine and downloads exam data
    /// in the background. Services are injected through the properties below.
    /// </summary>
    public class ExamForm : Melroro.Windows.Forms.DwForm
    {
        public ExamForm()
        {
            InitializeComponent();
        }

        private IExamConfigService examConfigLService;
        public IExamConfigService ExamConfigLService
        {
            get { return examConfigLService; }
            set { examConfigLService = value; }
        }

        private IMachineStateService machineStateLService;
        public IMachineStateService MachineStateLService
        {
            get { return machineStateLService; }
            set { machineStateLService = value; }
        }

        private IMachineInfoService machineLService;
        public IMachineInfoService MachineLService
        {
            get { return machineLService; }
            set { machineLService = value; }
        }

        private IRServerForClientService serverForClientRService;
        public IRServerForClientService ServerForClientRService
        {
            get { return serverForClientRService; }
            set { serverForClientRService = value; }
        }

        private IRoundPwdService roundPwdRService;
        public IRoundPwdService RoundPwdRService
        {
            get { return roundPwdRService; }
            set { roundPwdRService = value; }
        }

        private IPaperFilePackService paperFilePackLService;
        public IPaperFilePackService PaperFilePackLService
        {
            get { return paperFilePackLService; }
            set { paperFilePackLService = value; }
        }

        private IExamFilePackService examFilePackLService;
        public IExamFilePackService ExamFilePackLService
        {
            get { return examFilePackLService; }
            set { examFilePackLService = value; }
        }

        private IExamInfoService examInfoRService;
        public IExamInfoService ExamInfoRService
        {
            get { return examInfoRService; }
            set { examInfoRService = value; }
        }

        private IExamInfoService examInfoLService;
        public IExamInfoService ExamInfoLService
        {
            get { return examInfoLService; }
            set { examInfoLService = value; }
        }

        private IClientMachineService clientMachineService;
        public IClientMachineService ClientMachineService
        {
            get { return clientMachineService; }
            set { clientMachineService = value; }
        }

        private IServerConfigService serverConfigLService;
        public IServerConfigService ServerConfigLService
        {
            get { return serverConfigLService; }
            set { serverConfigLService = value; }
        }

        private IRCommonService commonRService;
        public IRCommonService CommonRService
        {
            get { return commonRService; }
            set { commonRService = value; }
        }

        private IRClientInstructionService clientInstructionLService;
        public IRClientInstructionService ClientInstructionLService
        {
            get { return clientInstructionLService; }
            set { clientInstructionLService = value; }
        }

        public UCAnswerPanel ucAnswerPanel;
        public UCLogin ucLogin;
        public UCWaiting ucWaiting;
        public UCSubmit ucSubmit;

        protected virtual void ExamForm_Load(object sender, EventArgs e)
        {
            // System.Timers.Timer raises Elapsed on a thread-pool thread, so the state upload
            // every 30 seconds runs off the UI thread.
            System.Timers.Timer t = new System.Timers.Timer();//实例化Timer类，设置间隔时间为30000毫秒（30秒钟）；   
            t.Interval = 30000;//单位为毫秒
            t.Elapsed += new ElapsedEventHandler(timer1_Tick);//到达时间的时候执行事件；   
            t.Start();
            //设置完时间记得Start一下，既可开始执行。 
            if (ClientInstructionLService != null)
            {
                ClientInstructionLService.TipMessageNeed += new TipMessageHandler(InstructionTipMessageNeed);
            }

            // Exceptions thrown inside waitableasync blocks go to OnExceptionRaised.
            waitableasync.DefaultThreadPool._tpThreadExceptionHandler += OnExceptionRaised;
            String lockHotKeys = ExamClientFile.ExamConfigFile.LockHotKeys;
            if (lockHotKeys == null)
            {
                lockHotKeys = "";
            }
            // Accepts "1" or "true" in any case. Any other value, or a missing one, leaves keys
            // unlocked. The flag tells FormClosed to unlock them again.
            if (lockHotKeys == "1" || lockHotKeys.ToLower() == "true")
            {
                KeysUtil.LockHotKeys();
                this.lockHotKeys = true;
            }
            // The login view is shown before the state handler is attached and before any
            // download, so the form always starts at login.
            this.ChangeToInit();
            if (MachineStateLService != null)
            {
                this.MachineStateLService.MachineStateChange += MachineStateChange;
            }

            //根据机器状态进行数据下载
            if (MachineStateLService != null && ServerConfigLService != null)
            {
                MSMachine machine = this.MachineStateLService.GetMachine();
                ServerOption serverConfig = ServerConfigLService.GetServerConfig();
                // With no valid host IP the setting dialog must be confirmed. Cancelling skips
                // registration, the data download and the state load, so only the login view
                // remains.
                if (serverConfig == null || !StringUtil.IsIPString(serverConfig.HostServerIp))//Host server param is null or invalid,Show SettingForm
                {
                    SettingForm form = ApplicationContextManager.Get<SettingForm>("SettingForm");
                    if (form.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                }
                DownloadDataAsyn(machine);
            }
        }

        /// <summary>
        /// Runs RegisterMachine in a background block. The progress form closes even if
        /// registration throws.
        /// </summary>
        private void RegisterMachineAsyn()
        {
            AsyncDelegate cb = delegate
            {
                try
                {
                    this.RegisterMachine();
                }
                finally
                {
                    ProgressForm.CloseProgress();
                }
            };
            waitableasync all = new waitableasync(cb);
        }

        /// <summary>
        /// Only WebException becomes a message. It is shown through sc.Send so the box runs on the
        /// UI thread. Any other exception reaches the caller.
        /// </summary>
        private void RegisterMachine()
        {
            ProgressForm.ShowProgress("正在注册机器信息..");
            try
            {
                this.ClientMachineService.RegisterMachineToServer();
            }
            catch (WebException)
            {
                sc.Send(delegate
                {
                    MessageBox.Show("不能连接考试服务器,请检查网络或单机开考!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }, null);
            }
        }

        private void DownloadDataAsyn(MSMachine machine)
        {
            // No machine record or an empty MachineID means the machine is not registered yet.
            // Registration starts in the background, and Load runs at once on this thread without
            // waiting for it.
            if (machine == null || String.IsNullOrEmpty(machine.MachineID))//空数据机器还没有注册，在线向服务器下载数据
            {
                this.RegisterMachineAsyn();
                MachineStateLService.Load();
            }
            else
            {
                AsyncDelegate cb = delegate
                {
                    try
                    {
                        ProgressForm.ShowProgress("正在进行数据校验..");
                        // The first registration attempt ignores every error so the data check can
                        // still run offline. RegisterMachine runs again after the check and shows
                        // the offline message on WebException.
                        try
                        {
                            this.ClientMachineService.RegisterMachineToServer();
                        }
                        catch (Exception)
                        {
                            
                        }
                        
                        bool complete = this.IsDataComplete();
                        // If there is no login view, the block ends without loading machine state.
                        if (this.ucLogin == null)
                        {
                            return;
                        }
                        this.ucLogin.IsDataComplete = complete;
                        RegisterMachine();
                        // With incomplete data the block stops here, so machine state is loaded
                        // only when data is complete. The finally still closes the progress form.
                        if (!complete)
                        {
                            return;
                        }
                        ProgressForm.SetProgressMessage("正在加载考试状态..");
                    }
                    finally
                    {
                        ProgressForm.CloseProgress();
                    }
                    // Load runs after the progress form has closed.
                    MachineStateLService.Load();
                };

                waitableasync all = new waitableasync(cb);
            }
        }

        private void timer1_Tick(object sender, System.Timers.ElapsedEventArgs e)
        {
            machineStateLService.UploadState();
        }

        /// <summary>
        /// Without CommonRService this returns false and skips the local check. Otherwise it
        /// fetches the exam package, and the paper package too when an org id and system password
        /// are available. Any failure is swallowed, so the result rests on the local
        /// ExamInfoLService check alone. That allows a standalone start.
        /// </summary>
        protected virtual Boolean IsDataComplete()
        {
            if (CommonRService == null)
            {
                return false;
            }
            try
            {
                System.String orgId = this.CommonRService.GetOrganizationId();
                if (!System.String.IsNullOrEmpty(orgId))//orgId不为空
                {
                    this.ExamFilePackLService.DownloadExamFilePack();
                    System.String resultPwd = this.CommonRService.GetSystemPwd(orgId);
                    if (!System.String.IsNullOrEmpty(resultPwd))
                    {
                        this.PaperFilePackLService.DownloadPaperFilePack(orgId, resultPwd);
                    }

                }
            }
            catch
            {
                //出现异常是因为服务器没有数据包，则会跌进PaperFilePackLService.IsDataComplete方法中的异常返回false中，进行单机开考
            }
            return this.ExamInfoLService.IsDataComplete();
        }

        /// <summary>
        /// Controls.Clear removes the old view without disposing it, so cached views such as
        /// ucLogin can be shown again.
        /// </summary>
        protected void ChangeToInit()
        {
            if (this.ucLogin == null)
            {
                ucLogin = ApplicationContextManager.Get<UCLogin>("UCLogin");
            }
            this.ucLogin.Dock = DockStyle.Fill;
            this.Controls.Clear();
            this.Controls.Add(this.ucLogin);
            this.ResumeLayout();
            this.ucLogin.Init();
            this.ucLogin.Focus();
        }

        private void ChangeToWaiting()
        {
            if (this.ucWaiting == null)
            {
                ucWaiting = ApplicationContextManager.Get<UCWaiting>("UCWaiting");
            }
            this.ucWaiting.Dock = DockStyle.Fill;
            this.Controls.Clear();
            this.Controls.Add(this.ucWaiting);
            this.ResumeLayout();
            this.ucWaiting.Init();
            this.ucWaiting.Focus();
        }

        /// <summary>
        /// The panel is resolved again each time because its kind depends on the round (see
        /// GetAnswerPanel).
        /// </summary>
        private void ChangeToExaming()
        {
            this.SuspendLayout();
            UCAnswerPanel panel = GetAnswerPanel();
            panel.Dock = DockStyle.Fill;
            this.Controls.Clear();
            this.Controls.Add(panel);
            this.ResumeLayout();
            panel.Init();
            panel.Focus();
        }

        private void ChangeToSubmit()
        {
            if (ucSubmit == null)
            {
                ucSubmit = ApplicationContextManager.Get<UCSubmit>("UCSubmit");
            }
            ucSubmit.Dock = DockStyle.Fill;
            this.Controls.Clear();
            this.Controls.Add(this.ucSubmit);
            this.ResumeLayout();
            this.ucSubmit.Init();
            // The answer panel is cleared only after the submit view is in place.
            UCAnswerPanel panel = GetAnswerPanel();
            if (panel != null)
            {
                panel.Clear();
            }
            this.ucSubmit.Focus();
        }

        /// <summary>
        /// May be raised on a background thread. sc.Send re-enters this method on the UI thread and
        /// waits for it.
        /// </summary>
        private void InstructionTipMessageNeed(TipMessageType messagType,String title,String message)
        {
            if (this.InvokeRequired)
            {
                this.sc.Send(delegate
                {
                    this.InstructionTipMessageNeed(messagType, title, message);
                }, null);
            }
            else
            {
                MessageTipForm.ShowMessage(messagType, title, message);
            }
        }

        /// <summary>
        /// 监听机器状态处理
        /// </summary>
        protected void MachineStateChange(Object sender, EventArgs e)
        {
            // Can fire on any thread. BeginInvoke queues it on the UI thread without waiting.
            // States are compared as the integer value of StateCodeEnum in string form. An
            // unrecognised state leaves the current view as it is.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(MachineStateChange), sender, e);
            }
            else
            {
                MSMachine machine = MachineStateLService.GetMachine();
                if (String.Equals(machine.State, ((Int32)StateCodeEnum.InitState).ToString()))
                {
                    this.ChangeToInit();//初始化状态直接初始化界面
                }
                else if (String.Equals(machine.State, ((Int32)StateCodeEnum.WaitingState).ToString()))//等待状态
                {
                    // Any non-init state whose login information fails the check falls back to the
                    // login view after a message.
                    if (!this.CheckMachineStateInfo(machine))
                    {
                        this.ChangeToInit();
                    }
                    else
                    {
                        this.ChangeToWaiting();
                    }
                }
                else if (String.Equals(machine.State, ((Int32)StateCodeEnum.ExamingState).ToString()))//考试状态
                {
                    if (!this.CheckMachineStateInfo(machine))
                    {
                        this.ChangeToInit();
                    }
                    else
                    {
                        this.ChangeToExaming();
                    }
                }
                else if (String.Equals(machine.State, ((Int32)StateCodeEnum.SubmitState).ToString()))//交卷状态
                {
                    if (!this.CheckMachineStateInfo(machine))
                    {
                        this.ChangeToInit();
                    }
                    else
                    {
                        this.ChangeToSubmit();
                    }
                }
            }
        }

        /// <summary>
        /// 验证考试配置信息是否完整
        /// </summary>
        /// <param name="machine"></param>
        /// <returns></returns>
        private Boolean CheckMachineStateInfo(MSMachine machine)
        {
            // Checks run in order and stop at the first failure, each with its own message.
            // Finally, the examinee must exist in the local arrangement for this room, round and
            // number.
            if (StringUtil.IsNullOrEmpty(machine.MachineID))
            {
                MessageBox.Show("登录时座位号为空，请联系监考老师！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            if (StringUtil.IsNullOrEmpty(machine.ExamineeID))
            {
                MessageBox.Show("登录时考生准考证号为空，请联系监考老师！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            String roomId = ExamClientFile.ExamConfigFile.RoomId;
            if (StringUtil.IsNullOrEmpty(roomId))
            {
                MessageBox.Show("登录时试室信息为空，请联系监考老师！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            if (StringUtil.IsNullOrEmpty(machine.RoundID))
            {
                MessageBox.Show("登录时场次信息为空，请联系监考老师！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            Exam arrange = this.ExamInfoLService.GetExaminee(roomId, machine.RoundID, machine.ExamineeID);
            if (arrange == null)
            {
                String tip = "[" + roomId + "]试室[" + machine.RoundID + "]场次没有准考证为[" + machine.ExamineeID + "]的考生！";
                MessageBox.Show(tip, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only WM_KEYDOWN (0x100) and WM_SYSKEYDOWN (0x104, sent for Alt combinations) are
            // intercepted. All other messages pass through.
            if (msg.Msg != 0x100 && msg.Msg != 0x104)
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
            else
            {
                // Alt+F4 is swallowed so the window cannot be closed from the keyboard.
                if ((keyData | Keys.Alt) == keyData && (keyData | Keys.F4) == keyData)
                {
                    return true;
                }

                // Alt+F7 opens the GreenPath dialog in any state.
                if ((keyData | Keys.Alt) == keyData && (keyData | Keys.F7) == keyData)
                {
                    this.OnShowGreenPathForm();
                    return true;
                }

                MSMachine machine = MachineStateLService != null ? MachineStateLService.GetMachine() : null;
                if (machine == null)
                {
                    return base.ProcessCmdKey(ref msg, keyData);
                }
                // In the waiting or examining state, keys go to the view only if that view is
                // currently on the form. Otherwise normal processing applies.
                if (String.Equals(machine.State, ((Int32)StateCodeEnum.WaitingState).ToString()))
                {
                    if (this.Controls.Contains(ucWaiting))
                    {
                        ucWaiting.SetKeys(keyData);
                        return true;
                    }
                }
                UCAnswerPanel panel = GetAnswerPanel();
                if (String.Equals(machine.State, ((Int32)StateCodeEnum.ExamingState).ToString()))
                {
                    if (this.Controls.Contains(panel))
                    {
                        panel.SetKeys(keyData);
                        return true;
                    }
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private UCAnswerPanel GetAnswerPanel()
        {
            MSMachine machine = MachineStateLService.GetMachine();
            // Round "00" uses the test panel when one is registered, and other rounds use the
            // normal panel. A cached panel is reused only if its type matches the round's kind, so
            // a change of round swaps it.
            if (machine != null && "00".Equals(machine.RoundID) && ApplicationContextManager.ContainsObject("UCTestAnswerPanel"))
            {
                if (this.ucAnswerPanel != null && "UCTestAnswerPanel".Equals(this.ucAnswerPanel.GetType().Name))
                {
                    return this.ucAnswerPanel;
                }
                this.ucAnswerPanel = ApplicationContextManager.Get<Test.UCTestAnswerPanel>("UCTestAnswerPanel");
                return this.ucAnswerPanel;
            }
            else
            {
                if (this.ucAnswerPanel != null && !"UCTestAnswerPanel".Equals(this.ucAnswerPanel.GetType().Name))
                {
                    return this.ucAnswerPanel;
                }
                this.ucAnswerPanel = ApplicationContextManager.Get<UCAnswerPanel>("UCAnswerPanel");
                return this.ucAnswerPanel;
            }
        }

        protected virtual void OnShowGreenPathForm()
        {
            GreenPathForm form = Melroro.Framework.Core.ApplicationContextManager.Get<GreenPathForm>("GreenPathForm");
            // ucSubmit stays null until the submit state has been shown once.
            form.ucsubmit = this.ucSubmit;
            form.Init();
            form.ShowDialog();
        }

        private void ExamForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Detaches the handlers added in ExamForm_Load. Hot keys are unlocked only if this
            // form locked them.
            if (ClientInstructionLService != null)
            {
                ClientInstructionLService.TipMessageNeed -= new TipMessageHandler(InstructionTipMessageNeed);
            }
            if (this.MachineStateLService != null)
            {
                this.MachineStateLService.MachineStateChange -= MachineStateChange;
            }
            if (this.ucLogin != null)
            {
                ucLogin.Close();
            }
            if (this.lockHotKeys)
            {
                KeysUtil.UnlockHotKeys();
            }
        }

        protected bool lockHotKeys = false;

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExamForm));
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(569, 483);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "ExamForm";
            this.Text = "考试机\u3000";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ExamForm_FormClosed);
            this.Load += new System.EventHandler(this.ExamForm_Load);
            this.ResumeLayout(false);
        }
    }
}
