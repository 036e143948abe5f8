/*
 * A login screen for an exam client machine. It shows the seat number, room, server and local IP,
 * version labels and whether the examinee and paper data packs are complete. The user can enter an
 * examinee id to log in, run a test round, or import either pack from a zip file. btnOk_Click does
 * the login: it asks the server to check the examinee, falls back to a locally chosen round when
 * the server cannot be reached, and then confirms the examinee against local exam data. The
 * isDataComplete flag drives SetState, which turns the action and import buttons on or off, and
 * calls from other threads are marshalled to the UI through the SynchronizationContext stored in
 * sc.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Melroro.BusinessCommon.Global;
using Melroro.BusinessCommon.Services;
using Melroro.BusinessCommon.Views.Examing;
using Melroro.ExamClient.Global;
using Melroro.ExamClient.Properties;
using Melroro.ExamClient.Services;

using Common.Logging;
using Melroro.BusinessCommon.Models.Files.ExamArrange;
using Melroro.BusinessCommon.Models.Files.MachineInfo;
using Melroro.BusinessCommon.Models.Files.MachineState;
using Melroro.BusinessCommon.Models.Files.RoomInfo;
using Melroro.BusinessCommon.Models.RoundState;
using Melroro.Common.Util;
using Melroro.Framework.Core;
using Melroro.Windows.Forms;
using Melroro.Windows.Forms.Popup;

namespace Melroro.ExamClient.Views
{
    /// <summary>
    /// Keeps the control out of the designer toolbox.
    /// </summary>
    [ToolboxItem(false)]
    public class UCLogin : UserControl
    {
        /// <summary>
        /// Used only by btnAutoSet_Click, to record unexpected failures before a generic message is
        /// shown.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(UCLogin));

        /// <summary>
        /// The service dependencies are public settable properties that this class never assigns,
        /// so they must be set before Load or Init runs. Load null-checks only the two pack
        /// services, and Close null-checks those and ClientInstructionLService.
        /// </summary>
        public IMachineStateService MachineStateLService { get; set; }
        public IRServerForClientService ServerForClientRService { get; set; }
        public IExamInfoService ExamInfoLService { get; set; }
        public IServerConfigService ServerConfigLService { get; set; }
        public IExamFilePackService ExamFilePackLService { get; set; }
        public IPaperFilePackService PaperFilePackLService { get; set; }
        public IMachineInfoService MachineLService { get; set; }
        public IExamConfigService ExamConfigLService { get; set; }
        public IRClientInstructionService ClientInstructionLService { get; set; }

        /// <summary>
        /// The pop-up keypad is built in UCLogin_Load only when the application context returns a
        /// UCInputExamineeId. btnShowKeyboard_Click uses popUp.
        /// </summary>
        private UCInputExamineeId ucInputExamineeId;
        private PopupControl popUp;

        private IContainer components;
        protected DwTextBox txtExamineeId;
        protected DwButton btnShowKeyboard;
        private DwButton btnOk;
        private DwLabel dwLabel1;
        private DwLabel dwLabel2;
        private DwAutoFontLabel lblMachineId;
        private DwLabel dwLabel4;
        private DwPictureBox ptbIsDataComplete;
        private DwLabel lblDataMessage;
        private DwLabel dwLabel3;
        private DwLabel dwLabel5;
        private DwLabel dwLabel6;
        private DwLabel lblLocalIp;
        private DwLabel lblServerIp;
        private DwLabel lblRoom;
        private DwPanel pnlMain;
        private DwPanel pnlInput;
        private DwLabel dwLabel7;
        private DwPanel pnlMachine;
        private DwPanel pnlData;
        private DwPictureBox ptbLogo;
        private DwButton btnImportExamPack;
        private DwButton btnImportPaperPack;
        private DwPanel pnlInformation;
        protected DwButton btnTestRound;
        private DwLabel lblPaperState;
        private DwLabel lblExamState;
        protected DwButton btnClear;
        private DwButton btnSetMachineId;
        private DwLabel lblPaperBatch;
        private DwLabel lblPaperVer;
        private DwLabel lblPaperVerName;
        private DwLabel lblSysVer;
        private DwLabel lblSysVerName;
        private DwButton btnAutoSet;

        /// <summary>
        /// Starts false, so the first SetState call disables login, test round, clear and auto-fill
        /// until data is reported complete.
        /// </summary>
        private bool isDataComplete = false;
        public bool IsDataComplete
        {
            get { return isDataComplete; }
            // Setting the flag from any thread redraws the whole machine panel. SetMachineInfo
            // ends in SetState, which reads the field just written, so the assignment must come
            // first.
            set
            {
                isDataComplete = value;
                SetMachineInfo();
            }
        }

        /// <summary>
        /// AlignCenter runs after InitializeComponent because it shifts the panels that
        /// InitializeComponent positions.
        /// </summary>
        public UCLogin()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            AlignCenter();
            ptbLogo.Image = CustomManager.GetImage("bigLogo.gif");
        }
        /// <summary>
        /// A field initializer, so it captures the context current on the constructing thread.
        /// Every sc.Send call relies on this being the UI thread's context, which runs the delegate
        /// there and blocks the caller until it finishes.
        /// </summary>
        System.Threading.SynchronizationContext sc = System.Threading.SynchronizationContext.Current;

        /// <summary>
        /// Refills the version labels from Constant and then re-centres them, because the AutoSize
        /// labels change width with their new text.
        /// </summary>
        private void UpdateVersion()
        {
            lblSysVerName.Text = Constant.GetSysVerName() + "版本：";
            lblSysVer.Text = Constant.GetSysVer();

            lblPaperBatch.Text = Constant.GetPaperBatch();
            lblPaperVer.Text = Constant.GetPaperVerNum();

            UpdateVersionPosition();
        }
        /// <summary>
        /// Lays the five labels end to end, centred across this control. For example, widths
        /// 82+71+98+71+71 = 393 in a 896-wide control give left = (896-393)/2 = 251. The labels
        /// then start at 251, 333, 404, 502 and 573.
        /// </summary>
        private void UpdateVersionPosition()
        {
            int totalWidth = lblSysVerName.Width + lblSysVer.Width +
                lblPaperVerName.Width + lblPaperBatch.Width + lblPaperVer.Width;
            int width = this.Width;
            int left = (width - totalWidth) / 2;
            lblSysVerName.Left = left;
            left += lblSysVerName.Width;
            lblSysVer.Left = left;
            left += lblSysVer.Width;
            lblPaperVerName.Left = left;
            left += lblPaperVerName.Width;
            lblPaperBatch.Left = left;
            left += lblPaperBatch.Width;
            lblPaperVer.Left = left;
        }
        /// <summary>
        /// Login flow: validate the input, register the examinee with the server, or fall back to
        /// standalone mode if the server is unreachable. Then confirm the examinee exists in local
        /// exam data for the machine's room and round.
        /// </summary>
        protected virtual void btnOk_Click(object sender, EventArgs e)
        {
            string examineeId = txtExamineeId.Text == null ? "" : txtExamineeId.Text.Trim();
            if (txtExamineeId == null || string.IsNullOrEmpty(examineeId))
            {
                MessageBox.Show("请填写准考证号！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The seat number comes from the local machine state. Without it neither the server
            // check nor the local lookup can place the examinee.
            MSMachine machine = MachineStateLService.GetMachine();
            string roomId = ExamClientFile.ExamConfigFile.RoomId;
            string machineId = machine.MachineID;
            MRoundState roundState = null;

            if (string.IsNullOrEmpty(machineId))
            {
                MessageBox.Show("座位号为空无法登录，请设置座位号！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            try
            {
                // The server returns the round for this examinee. The round id, examinee id and
                // local IP are then written to the machine state, which the lookup below reads
                // back.
                roundState = ServerForClientRService.CheckExaminee(examineeId, roomId, machineId);
                MachineStateLService.UpdateMachine(roundState.RoundId, examineeId, MachineUtil.GetLocalIP(), null);
                // An exam password comes back only when it is non-empty, and only then is it
                // copied into the local machine state.
                if (!string.IsNullOrEmpty(roundState.ExamPwd))
                {
                    MachineStateLService.UpdateExamPwd(roundState.ExamPwd);//如果开始第一门考试，同步考试密码
                }

            }
            catch (System.Net.WebException)//如果服务器端没有开启，单机模式
            {

                // Only a WebException leads to standalone mode. Any other exception from the
                // server calls leaves this handler without a message.
                DialogResult result = MessageBox.Show("您是否要单机开始考试？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                if (result == DialogResult.No) return;
                //单机模式设置场次
                SetRoundForm setRoundForm = ApplicationContextManager.Get<SetRoundForm>("SetRoundForm");
                if (setRoundForm.ShowDialog() != DialogResult.OK) return;
                // Standalone mode writes a null round id. roomId is then read again from the
                // config file after the SetRoundForm dialog has closed.
                MachineStateLService.UpdateMachine(null, examineeId, MachineUtil.GetLocalIP(), null);
                roomId = ExamClientFile.ExamConfigFile.RoomId;

            }

            // The machine state is fetched again because both branches above have just updated it.
            // The examinee lookup below uses the stored round and examinee ids, not the local
            // variables.
            machine = MachineStateLService.GetMachine();
            Exam exam = ExamInfoLService.GetExaminee(roomId, machine.RoundID, machine.ExamineeID);
            if (exam == null)
            {
                string msg = "[" + roomId + "]试室[" + machine.RoundID + "]场次没有准考证为[" + machine.ExamineeID + "]的考生！";
                MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            else
            {
                // Called only when the local exam data contains this examinee for the room and
                // round.
                MachineStateLService.RightExaminee();
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            txtExamineeId.Text = "";
        }

        /// <summary>
        /// Refreshes the status panels first, then fills the examinee id field according to the
        /// configuration.
        /// </summary>
        public virtual void Init()
        {
            SetMachineInfo();
            SetExamineeId();
        }
        /// <summary>
        /// Calls from a worker thread are sent to the UI thread and re-enter this method there,
        /// where InvokeRequired is false. The five setters then run in order, with SetState last so
        /// the buttons reflect the current data flag.
        /// </summary>
        private void SetMachineInfo()
        {
            if (this.InvokeRequired)
            {
                sc.Send((object m) => { SetMachineInfo(); }, null);//用同步
            }
            else
            {
                SetMachineId();
                SetRoom();
                SetServerIp();
                SetLocalIp();
                SetState();
            }
        }
        /// <summary>
        /// 设定座次
        /// </summary>
        public void SetMachineId()
        {
            // The seat label parses the stored seat number as an integer, so "07" is shown as "7".
            // A non-numeric value makes int.Parse throw.
            MSMachine machine = MachineStateLService.GetMachine();

            if (machine != null && !string.IsNullOrEmpty(machine.MachineID))
            {
                btnSetMachineId.Visible = false;
                lblMachineId.Text = int.Parse(machine.MachineID).ToString();
            }
            else
            {
                // With no seat number stored, the set-seat button is shown instead. The label
                // keeps whatever text it had before.
                btnSetMachineId.Visible = true;
            }
        }
        /// <summary>
        /// 设定试室号
        /// </summary>
        public void SetRoom()
        {
            // Leaves the room label at its previous text when there is no config, no room id, or
            // no name for the room.
            if (ExamClientFile.ExamConfigFile == null || string.IsNullOrEmpty(ExamClientFile.ExamConfigFile.RoomId)) return;
            string roomId = ExamClientFile.ExamConfigFile.RoomId;
            Room room = CommonFile.RoomInfoFile.GetRoomById(roomId);
            if (room != null && !string.IsNullOrEmpty(room.RoomName))
            {
                lblRoom.Text = room.RoomName;
            }
        }
        /// <summary>
        /// 设定导入按钮是否显示
        /// </summary>
        public void SetImportButtonVisible()
        {
            // Each pack is checked on its own. A missing pack shows its import button and an
            // incomplete message; a present pack hides the button. Versions are refreshed at the
            // end, since a paper import changes the paper version labels.
            if (ExamInfoLService.ExamnieeInfoExists())
            {
                SetImportExamPackVisible(false);
                lblExamState.Text = "考生数据包数据完整";
            }
            else
            {
                SetImportExamPackVisible(true);
                lblExamState.Text = "考生数据包数据不完整";
            }

            if (ExamInfoLService.PaperFileExists())
            {
                SetImportPaperPackVisible(false);
                lblPaperState.Text = "试卷数据包数据完整";
            }
            else
            {
                SetImportPaperPackVisible(true);
                lblPaperState.Text = "试卷数据包数据不完整";
            }
            UpdateVersion();
        }
        /// <summary>
        /// 设定考试数据的状态
        /// </summary>
        public void SetState()
        {

            if (this.InvokeRequired)
            {
                sc.Send((object m) => { SetState(); }, null);//用同步
            }
            else
            {
                // When complete, the labels and buttons are set directly without asking the
                // services. When incomplete, SetImportButtonVisible asks the services which pack
                // is missing.
                if (isDataComplete)
                {
                    lblDataMessage.Text = "数据完整";
                    ptbIsDataComplete.Image = (Image)Resources.IsComplete;
                    btnOk.Enabled = true;
                    btnTestRound.Enabled = true;
                    btnClear.Enabled = true;
                    btnAutoSet.Enabled = true;
                    lblPaperState.Text = "试卷数据包数据完整";
                    lblExamState.Text = "考生数据包数据完整";
                    SetImportExamPackVisible(false);
                    SetImportPaperPackVisible(false);
                    this.UpdateVersion();

                }
                else
                {
                    lblDataMessage.Text = "数据不完整";
                    btnOk.Enabled = false;
                    btnTestRound.Enabled = false;
                    btnClear.Enabled = false;
                    btnAutoSet.Enabled = false;
                    SetImportButtonVisible();

                }
            }
        }
        /// <summary>
        /// 设定为正在下载
        /// </summary>
        public void SetDownloading()
        {
            // Marks the data status as downloading and blocks login. Nothing here re-enables
            // btnOk; a later SetState does that.
            if (this.InvokeRequired)
            {
                sc.Send((object m) => { SetDownloading(); }, null);//用同步
            }
            else
            {
                lblDataMessage.Text = "正在下载数据";
                btnOk.Enabled = false;
            }
        }
        /// <summary>
        /// 设定服务器IP
        /// </summary>
        public void SetServerIp()
        {
            // Leaves the label empty or unchanged when there is no server config or it has no host
            // IP.
            Melroro.BusinessCommon.Models.Server.ServerOption option = ServerConfigLService.GetServerConfig();
            if (option != null && !string.IsNullOrEmpty(option.HostServerIp))
                lblServerIp.Text = option.HostServerIp;
        }
        /// <summary>
        /// 设定客户机IP
        /// </summary>
        public void SetLocalIp()
        {
            if (!string.IsNullOrEmpty(MachineUtil.GetLocalIP()))
            {
                lblLocalIp.Text = MachineUtil.GetLocalIP();
            }

        }
        /// <summary>
        /// Imports the examinee pack from a chosen zip. On failure it shows the error and stops
        /// before ReSetExamInfo. On success it re-evaluates overall completeness, then registers
        /// the machine with the server in the background.
        /// </summary>
        private void lblImportExamPack_Click(object sender, EventArgs e)
        {

            DwOpenFileDialog openFile = new DwOpenFileDialog();
            openFile.Filter = "(*.zip)|*.zip";
            if (DialogResult.OK != openFile.ShowDialog()) return;
            try
            {
                ExamFilePackLService.ImportExamFilePack(openFile.FileName);
                // The import can return without the examinee data being present. The label and
                // button change only when the service confirms the data exists.
                if (ExamInfoLService.ExamnieeInfoExists())
                {
                    lblExamState.Text = "考生数据包数据完整";
                    SetImportExamPackVisible(false);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("考生包导入失败：" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            MessageBox.Show("考生包导入成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            ReSetExamInfo();
            // Registration runs in the background. RegisterMachine swallows any error, so an
            // unreachable server does not affect the import result.
            new AsynchronousCodeBlocks.waitableasync(() => { RegisterMachine(); });


        }
        private void SetImportExamPackVisible(bool enable)
        {
            btnImportExamPack.Visible = enable;
        }
        private void SetImportPaperPackVisible(bool enable)
        {
            btnImportPaperPack.Visible = enable;
        }
        /// <summary>
        /// Paper packs need a system password from ImportSystemPwdForm, collected after the file is
        /// chosen. Cancelling either dialog aborts the import without a message.
        /// </summary>
        private void lblImportPaperPack_Click(object sender, EventArgs e)
        {
            DwOpenFileDialog openFile = new DwOpenFileDialog();
            openFile.Filter = "(*.zip)|*.zip";
            if (DialogResult.OK != openFile.ShowDialog()) return;

            ImportSystemPwdForm form = ApplicationContextManager.Get<ImportSystemPwdForm>("ImportSystemPwdForm");
            if (DialogResult.OK != form.ShowDialog()) return;
            try
            {
                string systemPwd = form.systemPwd;
                PaperFilePackLService.ImportPaperFilePack(openFile.FileName, systemPwd);

                if (ExamInfoLService.PaperFileExists())
                {
                    lblPaperState.Text = "试卷数据包数据完整";
                    SetImportPaperPackVisible(false);
                    UpdateVersion();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("试卷包导入失败：" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            MessageBox.Show("试卷包导入成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            ReSetExamInfo();
            new AsynchronousCodeBlocks.waitableasync(() => { RegisterMachine(); });

        }
        /// <summary>
        /// Builds this machine's registration record from the room id and stored seat number, then
        /// sends it to the server. Any exception, including a missing config or machine, is
        /// ignored.
        /// </summary>
        private void RegisterMachine()
        {
            try
            {
                string roomId = ExamClientFile.ExamConfigFile.RoomId;
                MSMachine machine = MachineStateLService.GetMachine();
                Machine clientMachine2 = MachineLService.GetMachine(roomId, machine.MachineID, "考试机");
                roomId = ServerForClientRService.RegisterMachine(clientMachine2);
            }
            catch { }
        }
        /// <summary>
        /// Setting the property when data is complete already calls SetMachineInfo. The
        /// unconditional call below refreshes the panels in the incomplete case as well.
        /// </summary>
        private void ReSetExamInfo()
        {
            if (ExamInfoLService.IsDataComplete())
            {
                this.IsDataComplete = true;
                lblPaperState.Text = "试卷数据包数据完整";
                lblExamState.Text = "考生数据包数据完整";
                this.UpdateVersion();
            }
            SetMachineInfo();

        }
        /// <summary>
        /// Both pack services report progress through the same handler, which tells them apart by
        /// sender. Close removes every subscription made here.
        /// </summary>
        protected virtual void UCLogin_Load(object sender, EventArgs e)
        {

            ClientInstructionLService.TestRoundIn += OnTestRoundIn;
            SetExamineeId();

            //创建弹出菜单
            ucInputExamineeId = ApplicationContextManager.Get<UCInputExamineeId>("UCInputExamineeId");
            if (ucInputExamineeId != null)
            {
                ucInputExamineeId.NumberClick += new EventHandler(OnNumberClick);
                popUp = new PopupControl(ucInputExamineeId);
            }

            UpdateVersion();
            if (ExamFilePackLService != null)
                ExamFilePackLService.DownloadStateChanged += new PackDownloadEventHandler(DownloadStateChanged);
            if (PaperFilePackLService != null)
                PaperFilePackLService.DownloadStateChanged += new PackDownloadEventHandler(DownloadStateChanged);
        }
        /// <summary>
        /// Progress events arrive from the pack services and are marshalled to the UI thread. The
        /// sender's interface picks which label and import button to update. Any state outside the
        /// four cases keeps the default "not imported" text. The same text is also sent to
        /// ProgressForm.
        /// </summary>
        private void DownloadStateChanged(object sender, DownloadStateEnum downloadState)
        {

            if (this.InvokeRequired)
            {
                sc.Send((object m) => { DownloadStateChanged(sender, downloadState); }, null);//用同步
            }
            else
            {
                string stateMessage = "未导入";
                string fileName = "";
                DwLabel lblState = null;
                DwButton btnImport = null;

                if (sender is IExamFilePackService)
                {
                    lblState = lblExamState;
                    fileName = "考生数据包";
                    btnImport = btnImportExamPack;
                }

                if (sender is IPaperFilePackService)
                {
                    lblState = lblPaperState;
                    fileName = "试卷数据包";
                    btnImport = btnImportPaperPack;
                }
                switch (downloadState)
                {
                    case DownloadStateEnum.Decompressing:
                        stateMessage = "正在解压" + fileName;
                        btnImport.Visible = false;
                        break;
                    case DownloadStateEnum.Downloading:
                        stateMessage = "正在下载" + fileName;
                        btnImport.Visible = false;
                        break;
                    // A finished download that is not yet complete shows the import button again,
                    // so the pack can be imported by hand.
                    case DownloadStateEnum.DownloadFinished:
                        stateMessage = fileName + "数据不完整";
                        btnImport.Visible = true;
                        break;
                    case DownloadStateEnum.Finished:
                        stateMessage = fileName + "数据完整";
                        btnImport.Visible = false;
                        break;

                }
                lblState.Text = stateMessage;
                ProgressForm.SetProgressMessage(stateMessage);
            }
        }
        /// <summary>
        /// Keypad presses append to the id. The clear key's text empties it instead. Appending
        /// stops once the text reaches 20 characters, matching the text box MaxLength.
        /// </summary>
        private void OnNumberClick(object sender, EventArgs e)
        {
            if (ucInputExamineeId.Number == "清空")
            {
                txtExamineeId.Text = "";
                return;
            }
            if (txtExamineeId.Text.Length >= 20)
            { return; }
            txtExamineeId.Text += ucInputExamineeId.Number;
        }
        /// <summary>
        /// popUp is created only in UCLogin_Load, when a keypad control was available.
        /// </summary>
        private void btnShowKeyboard_Click(object sender, EventArgs e)
        {
            popUp.Show(btnShowKeyboard);

        }
        /// <summary>
        /// Centres the input panel on the primary screen's working area, not on this control. The
        /// other panels move by the same offset to keep their layout. For example, a width-675
        /// panel at Left 111 on a 1280-wide screen gives left 302 and d = -191, so every panel
        /// moves 191 pixels right.
        /// </summary>
        private void AlignCenter()
        {
            int width = pnlInput.Width;
            Rectangle screen = Screen.PrimaryScreen.WorkingArea;
            int left = (screen.Width - width) / 2;
            int d = pnlInput.Left - left;
            ptbLogo.Left -= d;
            pnlInput.Left -= d;
            pnlMachine.Left -= d;
            pnlData.Left -= d;
            pnlInformation.Left -= d;

        }
        /// <summary>
        /// Test round login: needs a seat number and asks for a room if none is configured. The
        /// examinee id becomes room id plus a two-digit seat, for example room "101" and seat "7"
        /// give "10107". Login then runs through btnOk_Click.
        /// </summary>
        private void btnTestRound_Click(object sender, EventArgs e)
        {


            MSMachine machine = MachineStateLService.GetMachine();
            string roomId = ExamClientFile.ExamConfigFile.RoomId;
            string machineId = machine.MachineID;
            if (string.IsNullOrEmpty(machineId))
            {
                MessageBox.Show("当前无座位号信息，不能进入测试场！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }



            if (String.IsNullOrEmpty(roomId))
            {
                SetRoomManagerForm roomForm = ApplicationContextManager.Get<SetRoomManagerForm>("SetRoomManagerForm");
                if (roomForm.ShowDialog() != DialogResult.OK) return;
            }
            txtExamineeId.Text = ExamClientFile.ExamConfigFile.RoomId + ChangeMachineId(machineId);

            SetRoundForm setRoundForm = ApplicationContextManager.Get<SetRoundForm>("SetRoundForm");
            // SetRound("00") is applied before the shared login path runs and cleared with an
            // empty value once it returns.
            setRoundForm.SetRound("00");
            btnOk_Click(sender, e);
            setRoundForm.SetRound("");
        }
        /// <summary>
        /// Pads single-character seat numbers to two digits, so "7" becomes "07" and "12" stays
        /// "12". The caller has already rejected null and empty values.
        /// </summary>
        private string ChangeMachineId(string machineId)//检查并补0
        {
            if (machineId.Length < 2) return "0" + machineId;
            return machineId;
        }
        /// <summary>
        /// Auto-filling is enabled only when the config's ShowExamineeId is "1". The id is looked
        /// up in the exam arrangement by room, round and seat. The stored round is used if present,
        /// otherwise the server's current round. Any failure leaves the field as it was.
        /// </summary>
        public void SetExamineeId()
        {
            string showExamineeIdType = ExamClientFile.ExamConfigFile.ShowExamineeId;
            if (showExamineeIdType != "1")//如果不是1,那么不显示准考证号
            {
                btnAutoSet.Visible = false;
                txtExamineeId.Text = "";
                return;
            }
            btnAutoSet.Visible = true;
            string roomId = ExamClientFile.ExamConfigFile.RoomId;
            MSMachine machine = MachineStateLService.GetMachine();
            string machineId = machine.MachineID;
            if (string.IsNullOrEmpty(roomId) || string.IsNullOrEmpty(machineId))
            {
                txtExamineeId.Text = "";
                return;
            }
            try
            {
                string roundId = machine.RoundID;
                if (string.IsNullOrEmpty(roundId))
                {
                    roundId = ServerForClientRService.GetCurrentRound(roomId);
                }
                string examineeId = CommonFile.ExamArrangeFile.GetExamineeId(roomId, roundId, machineId);
                txtExamineeId.Text = examineeId;
            }
            catch (Exception)
            {
            }



        }
        /// <summary>
        /// Enter bypasses btnOk.Enabled, so data completeness is checked here before the login
        /// handler runs.
        /// </summary>
        private void txtExamineeId_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && ExamInfoLService.IsDataComplete())//IsDataComplete已经是同步方法，就不用异步了
            {
                btnOk_Click(sender, new EventArgs());
            }
        }
        /// <summary>
        /// Raised when the server announces a test round. The handler runs on the UI thread. If
        /// data is incomplete, the user is told to press the test round button later. Otherwise the
        /// test round login starts at once.
        /// </summary>
        private void OnTestRoundIn(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                sc.Send((object m) => { OnTestRoundIn(sender, e); }, null);
            }
            else
            {
                if (!ExamInfoLService.IsDataComplete())
                {
                    new AsynchronousCodeBlocks.waitableasync(() =>
                    {
                        sc.Send((object m) => { MessageBox.Show("服务器测试场已入场，数据完整后请点击【测试场】按钮！"); }, null);
                    });
                    return;
                }
                btnTestRound_Click(sender, e);
            }

        }

        /// <summary>
        /// Detaches the three event subscriptions made in UCLogin_Load, so the services stop
        /// holding this control through its handlers. The new delegates compare equal to the ones
        /// added, so the removals match.
        /// </summary>
        public void Close()
        {
            if (ClientInstructionLService != null)
                ClientInstructionLService.TestRoundIn -= OnTestRoundIn;
            if (ExamFilePackLService != null)
                ExamFilePackLService.DownloadStateChanged -= new PackDownloadEventHandler(DownloadStateChanged);
            if (PaperFilePackLService != null)
                PaperFilePackLService.DownloadStateChanged -= new PackDownloadEventHandler(DownloadStateChanged);
        }

        /// <summary>
        /// Seat numbers are set through the settings dialog. The seat label is refreshed only when
        /// SetMachineId or SetMachineInfo next runs.
        /// </summary>
        private void btnSetMachineId_Click(object sender, EventArgs e)
        {
            SettingForm settingForm = ApplicationContextManager.Get<SettingForm>("SettingForm");
            settingForm.ShowDialog();
        }
        /// <summary>
        /// 自动填写准考证号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAutoSet_Click(object sender, EventArgs e)
        {
            //显示自动填写准考证号
            string roomId = ExamClientFile.ExamConfigFile.RoomId;
            // Same lookup as SetExamineeId, but each failure shows a message and clears the field.
            // A missing round from the server means no round has been entered or started yet.
            MSMachine machine = MachineStateLService.GetMachine();
            string machineId = machine.MachineID;
            if (string.IsNullOrEmpty(roomId))
            {
                MessageBox.Show("试室信息为空，请检查数据是否完整或网络是否畅通！");
                txtExamineeId.Text = "";
                return;
            }
            if (string.IsNullOrEmpty(machineId))
            {
                MessageBox.Show("座位号尚未设置，请设置！");
                txtExamineeId.Text = "";
                return;
            }
            try
            {
                string roundId = machine.RoundID;
                if (string.IsNullOrEmpty(roundId))
                {
                    roundId = ServerForClientRService.GetCurrentRound(roomId);
                }
                if (string.IsNullOrEmpty(roundId))
                {
                    MessageBox.Show("服务器端尚未有入场或者开考的场次，请等待！");
                    txtExamineeId.Text = "";
                    return;
                }
                string examineeId = CommonFile.ExamArrangeFile.GetExamineeId(roomId, roundId, machineId);
                txtExamineeId.Text = examineeId;

            }
            catch (System.Net.WebException)
            {
                // Network failures get their own message. Any other exception is logged and
                // reported generically, and the field is cleared in every failure case.
                MessageBox.Show("网络异常，请检查网络或稍后再试！");
                txtExamineeId.Text = "";
                return;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
                MessageBox.Show("系统发生未知异常，请联系技术支持人员！");
                txtExamineeId.Text = "";
                return;
            }

        }

        /// <summary>
        /// Disposes the component container, which owns lblMachineId because that label was created
        /// with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the 896x642 layout. The seat and auto-fill buttons start hidden, the id box is
        /// limited to 20 characters, and the data icon starts as the incomplete image. AlignCenter
        /// and UpdateVersionPosition later move these positions at run time.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMain = new DwPanel();
            this.lblPaperBatch = new DwLabel();
            this.lblPaperVer = new DwLabel();
            this.lblPaperVerName = new DwLabel();
            this.lblSysVer = new DwLabel();
            this.lblSysVerName = new DwLabel();
            this.pnlInformation = new DwPanel();
            this.dwLabel5 = new DwLabel();
            this.dwLabel3 = new DwLabel();
            this.dwLabel6 = new DwLabel();
            this.lblRoom = new DwLabel();
            this.lblLocalIp = new DwLabel();
            this.lblServerIp = new DwLabel();
            this.ptbLogo = new DwPictureBox();
            this.pnlInput = new DwPanel();
            this.dwLabel1 = new DwLabel();
            this.txtExamineeId = new DwTextBox();
            this.dwLabel2 = new DwLabel();
            this.btnTestRound = new DwButton();
            this.btnOk = new DwButton();
            this.dwLabel7 = new DwLabel();
            this.btnClear = new DwButton();
            this.btnShowKeyboard = new DwButton();
            this.pnlMachine = new DwPanel();
            this.btnSetMachineId = new DwButton();
            this.lblMachineId = new DwAutoFontLabel(this.components);
            this.dwLabel4 = new DwLabel();
            this.pnlData = new DwPanel();
            this.btnImportPaperPack = new DwButton();
            this.btnImportExamPack = new DwButton();
            this.ptbIsDataComplete = new DwPictureBox();
            this.lblDataMessage = new DwLabel();
            this.lblExamState = new DwLabel();
            this.lblPaperState = new DwLabel();
            this.btnAutoSet = new DwButton();
            this.pnlMain.SuspendLayout();
            this.pnlInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptbLogo)).BeginInit();
            this.pnlInput.SuspendLayout();
            this.pnlMachine.SuspendLayout();
            this.pnlData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptbIsDataComplete)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.CanGradient = true;
            this.pnlMain.Controls.Add(this.lblPaperBatch);
            this.pnlMain.Controls.Add(this.lblPaperVer);
            this.pnlMain.Controls.Add(this.lblPaperVerName);
            this.pnlMain.Controls.Add(this.lblSysVer);
            this.pnlMain.Controls.Add(this.lblSysVerName);
            this.pnlMain.Controls.Add(this.pnlInformation);
            this.pnlMain.Controls.Add(this.ptbLogo);
            this.pnlMain.Controls.Add(this.pnlInput);
            this.pnlMain.Controls.Add(this.pnlMachine);
            this.pnlMain.Controls.Add(this.pnlData);
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.EndColor = Color.FromArgb(0, 87, 142);
            this.pnlMain.Location = new Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new Size(896, 642);
            this.pnlMain.StartColor = Color.FromArgb(52, 168, 229);
            this.pnlMain.TabIndex = 14;
            // 
            // lblPaperBatch
            // 
            this.lblPaperBatch.AutoSize = true;
            this.lblPaperBatch.Font = new Font("宋体", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblPaperBatch.ForeColor = Color.FromArgb(255, 96, 0);
            this.lblPaperBatch.Location = new Point(445, 591);
            this.lblPaperBatch.Name = "lblPaperBatch";
            this.lblPaperBatch.Size = new Size(71, 14);
            this.lblPaperBatch.TabIndex = 20;
            this.lblPaperBatch.Text = "dwLabel8";
            // 
            // lblPaperVer
            // 
            this.lblPaperVer.AutoSize = true;
            this.lblPaperVer.Font = new Font("宋体", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblPaperVer.ForeColor = Color.White;
            this.lblPaperVer.Location = new Point(519, 591);
            this.lblPaperVer.Name = "lblPaperVer";
            this.lblPaperVer.Size = new Size(71, 14);
            this.lblPaperVer.TabIndex = 20;
            this.lblPaperVer.Text = "dwLabel8";
            // 
            // lblPaperVerName
            // 
            this.lblPaperVerName.AutoSize = true;
            this.lblPaperVerName.Font = new Font("宋体", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblPaperVerName.ForeColor = Color.White;
            this.lblPaperVerName.Location = new Point(367, 591);
            this.lblPaperVerName.Name = "lblPaperVerName";
            this.lblPaperVerName.Size = new Size(98, 14);
            this.lblPaperVerName.TabIndex = 20;
            this.lblPaperVerName.Text = "  试卷版本：";
            // 
            // lblSysVer
            // 
            this.lblSysVer.AutoSize = true;
            this.lblSysVer.Font = new Font("宋体", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblSysVer.ForeColor = Color.FromArgb(255, 96, 0);
            this.lblSysVer.Location = new Point(298, 591);
            this.lblSysVer.Name = "lblSysVer";
            this.lblSysVer.Size = new Size(71, 14);
            this.lblSysVer.TabIndex = 20;
            this.lblSysVer.Text = "dwLabel8";
            // 
            // lblSysVerName
            // 
            this.lblSysVerName.AutoSize = true;
            this.lblSysVerName.Font = new Font("宋体", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblSysVerName.ForeColor = Color.White;
            this.lblSysVerName.Location = new Point(206, 591);
            this.lblSysVerName.Name = "lblSysVerName";
            this.lblSysVerName.Size = new Size(82, 14);
            this.lblSysVerName.TabIndex = 20;
            this.lblSysVerName.Text = "系统版本：";
            // 
            // pnlInformation
            // 
            this.pnlInformation.Controls.Add(this.dwLabel5);
            this.pnlInformation.Controls.Add(this.dwLabel3);
            this.pnlInformation.Controls.Add(this.dwLabel6);
            this.pnlInformation.Controls.Add(this.lblRoom);
            this.pnlInformation.Controls.Add(this.lblLocalIp);
            this.pnlInformation.Controls.Add(this.lblServerIp);
            this.pnlInformation.Location = new Point(111, 3);
            this.pnlInformation.Name = "pnlInformation";
            this.pnlInformation.Size = new Size(675, 32);
            this.pnlInformation.TabIndex = 19;
            // 
            // dwLabel5
            // 
            this.dwLabel5.AutoSize = true;
            this.dwLabel5.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.dwLabel5.ForeColor = Color.White;
            this.dwLabel5.Location = new Point(268, 9);
            this.dwLabel5.Name = "dwLabel5";
            this.dwLabel5.Size = new Size(65, 12);
            this.dwLabel5.TabIndex = 11;
            this.dwLabel5.Text = "服务器IP:";
            // 
            // dwLabel3
            // 
            this.dwLabel3.AutoSize = true;
            this.dwLabel3.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.dwLabel3.ForeColor = Color.White;
            this.dwLabel3.Location = new Point(57, 9);
            this.dwLabel3.Name = "dwLabel3";
            this.dwLabel3.Size = new Size(52, 12);
            this.dwLabel3.TabIndex = 11;
            this.dwLabel3.Text = "本机IP:";
            // 
            // dwLabel6
            // 
            this.dwLabel6.AutoSize = true;
            this.dwLabel6.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.dwLabel6.ForeColor = Color.White;
            this.dwLabel6.Location = new Point(497, 9);
            this.dwLabel6.Name = "dwLabel6";
            this.dwLabel6.Size = new Size(38, 12);
            this.dwLabel6.TabIndex = 11;
            this.dwLabel6.Text = "试室:";
            // 
            // lblRoom
            // 
            this.lblRoom.AutoSize = true;
            this.lblRoom.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblRoom.ForeColor = Color.FromArgb(246, 255, 0);
            this.lblRoom.Location = new Point(541, 9);
            this.lblRoom.Name = "lblRoom";
            this.lblRoom.Size = new Size(57, 12);
            this.lblRoom.TabIndex = 12;
            this.lblRoom.Text = "试室未知";
            // 
            // lblLocalIp
            // 
            this.lblLocalIp.AutoSize = true;
            this.lblLocalIp.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblLocalIp.ForeColor = Color.FromArgb(246, 255, 0);
            this.lblLocalIp.Location = new Point(115, 9);
            this.lblLocalIp.Name = "lblLocalIp";
            this.lblLocalIp.Size = new Size(0, 12);
            this.lblLocalIp.TabIndex = 12;
            // 
            // lblServerIp
            // 
            this.lblServerIp.AutoSize = true;
            this.lblServerIp.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblServerIp.ForeColor = Color.FromArgb(246, 255, 0);
            this.lblServerIp.Location = new Point(334, 9);
            this.lblServerIp.Name = "lblServerIp";
            this.lblServerIp.Size = new Size(0, 12);
            this.lblServerIp.TabIndex = 12;
            // 
            // ptbLogo
            // 
            this.ptbLogo.ErrorImage = null;
            this.ptbLogo.Location = new Point(111, 50);
            this.ptbLogo.Name = "ptbLogo";
            this.ptbLogo.Size = new Size(675, 107);
            this.ptbLogo.SizeMode = PictureBoxSizeMode.CenterImage;
            this.ptbLogo.TabIndex = 17;
            this.ptbLogo.TabStop = false;
            this.ptbLogo.TipText = null;
            // 
            // pnlInput
            // 
            this.pnlInput.BaseColor = Color.FromArgb(216, 243, 255);
            this.pnlInput.Controls.Add(this.btnAutoSet);
            this.pnlInput.Controls.Add(this.dwLabel1);
            this.pnlInput.Controls.Add(this.txtExamineeId);
            this.pnlInput.Controls.Add(this.dwLabel2);
            this.pnlInput.Controls.Add(this.btnTestRound);
            this.pnlInput.Controls.Add(this.btnOk);
            this.pnlInput.Controls.Add(this.dwLabel7);
            this.pnlInput.Controls.Add(this.btnClear);
            this.pnlInput.Controls.Add(this.btnShowKeyboard);
            this.pnlInput.CornerRadius = 8;
            this.pnlInput.ForegroundColor = Color.FromArgb(216, 243, 255);
            this.pnlInput.Location = new Point(111, 163);
            this.pnlInput.Name = "pnlInput";
            this.pnlInput.PanleStyle = PanelStyle.Round;
            this.pnlInput.Size = new Size(675, 156);
            this.pnlInput.TabIndex = 14;
            // 
            // dwLabel1
            // 
            this.dwLabel1.AutoSize = true;
            this.dwLabel1.BackColor = Color.Transparent;
            this.dwLabel1.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.dwLabel1.ForeColor = Color.FromArgb(255, 96, 0);
            this.dwLabel1.Location = new Point(502, 50);
            this.dwLabel1.Name = "dwLabel1";
            this.dwLabel1.Size = new Size(96, 12);
            this.dwLabel1.TabIndex = 4;
            this.dwLabel1.Text = "欢迎使用本系统";
            // 
            // txtExamineeId
            // 
            this.txtExamineeId.CanQueryList = false;
            this.txtExamineeId.Font = new Font("宋体", 16F, FontStyle.Bold);
            this.txtExamineeId.Location = new Point(123, 47);
            this.txtExamineeId.Mask = "^.*$";
            this.txtExamineeId.MaxLength = 20;
            this.txtExamineeId.MaxListLength = 8;
            this.txtExamineeId.Name = "txtExamineeId";
            this.txtExamineeId.PopupOffset = new Point(0, 0);
            this.txtExamineeId.PopupSelectBackColor = SystemColors.Highlight;
            this.txtExamineeId.PopupSelectForeColor = SystemColors.HighlightText;
            this.txtExamineeId.RegularType = RegularType.None;
            this.txtExamineeId.Size = new Size(248, 32);
            this.txtExamineeId.TabIndex = 0;
            this.txtExamineeId.TipText = null;
            this.txtExamineeId.Value = "";
            this.txtExamineeId.ValueType = Types.String;
            this.txtExamineeId.KeyDown += new KeyEventHandler(this.txtExamineeId_KeyDown);
            // 
            // dwLabel2
            // 
            this.dwLabel2.AutoSize = true;
            this.dwLabel2.BackColor = Color.Transparent;
            this.dwLabel2.Font = new Font("宋体", 9F);
            this.dwLabel2.ForeColor = Color.FromArgb(0, 87, 146);
            this.dwLabel2.Location = new Point(502, 90);
            this.dwLabel2.Name = "dwLabel2";
            this.dwLabel2.Size = new Size(149, 12);
            this.dwLabel2.TabIndex = 5;
            this.dwLabel2.Text = "请输入准考证号以进入系统";
            // 
            // btnTestRound
            // 
            this.btnTestRound.BackColor = Color.FromArgb(216, 243, 255);
            this.btnTestRound.Font = new Font("宋体", 9F);
            this.btnTestRound.ForeColor = SystemColors.ControlText;
            this.btnTestRound.Location = new Point(374, 105);
            this.btnTestRound.Name = "btnTestRound";
            this.btnTestRound.Size = new Size(75, 23);
            this.btnTestRound.TabIndex = 2;
            this.btnTestRound.Text = "测试场";
            this.btnTestRound.TipText = null;
            this.btnTestRound.UseVisualStyleBackColor = false;
            this.btnTestRound.Click += new EventHandler(this.btnTestRound_Click);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = Color.FromArgb(216, 243, 255);
            this.btnOk.Font = new Font("宋体", 9F);
            this.btnOk.ForeColor = SystemColors.ControlText;
            this.btnOk.Location = new Point(180, 104);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "登 录";
            this.btnOk.TipText = null;
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // dwLabel7
            // 
            this.dwLabel7.AutoSize = true;
            this.dwLabel7.Font = new Font("Microsoft Sans Serif", 15F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.dwLabel7.ForeColor = Color.FromArgb(31, 123, 182);
            this.dwLabel7.Location = new Point(25, 48);
            this.dwLabel7.Name = "dwLabel7";
            this.dwLabel7.Size = new Size(96, 25);
            this.dwLabel7.TabIndex = 0;
            this.dwLabel7.Text = "准考证号";
            // 
            // btnClear
            // 
            this.btnClear.BackColor = Color.FromArgb(216, 243, 255);
            this.btnClear.Font = new Font("宋体", 9F);
            this.btnClear.ForeColor = SystemColors.ControlText;
            this.btnClear.Location = new Point(277, 104);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new Size(75, 23);
            this.btnClear.TabIndex = 3;
            this.btnClear.Text = "清 空";
            this.btnClear.TipText = null;
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            // 
            // btnShowKeyboard
            // 
            this.btnShowKeyboard.Font = new Font("宋体", 9F);
            this.btnShowKeyboard.ForeColor = SystemColors.ControlText;
            this.btnShowKeyboard.Location = new Point(377, 53);
            this.btnShowKeyboard.Name = "btnShowKeyboard";
            this.btnShowKeyboard.Size = new Size(75, 23);
            this.btnShowKeyboard.TabIndex = 1;
            this.btnShowKeyboard.Text = "软键盘显示";
            this.btnShowKeyboard.TipText = null;
            this.btnShowKeyboard.UseVisualStyleBackColor = true;
            this.btnShowKeyboard.Click += new EventHandler(this.btnShowKeyboard_Click);
            // 
            // pnlMachine
            // 
            this.pnlMachine.BaseColor = Color.FromArgb(26, 126, 178);
            this.pnlMachine.Controls.Add(this.btnSetMachineId);
            this.pnlMachine.Controls.Add(this.lblMachineId);
            this.pnlMachine.Controls.Add(this.dwLabel4);
            this.pnlMachine.CornerRadius = 8;
            this.pnlMachine.ForegroundColor = Color.FromArgb(3, 153, 199);
            this.pnlMachine.Location = new Point(111, 325);
            this.pnlMachine.Name = "pnlMachine";
            this.pnlMachine.PanleStyle = PanelStyle.Round;
            this.pnlMachine.Size = new Size(404, 254);
            this.pnlMachine.TabIndex = 15;
            // 
            // btnSetMachineId
            // 
            this.btnSetMachineId.BaseColor = Color.FromArgb(1, 136, 194);
            this.btnSetMachineId.Font = new Font("黑体", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.btnSetMachineId.ForeColor = Color.White;
            this.btnSetMachineId.Location = new Point(131, 105);
            this.btnSetMachineId.Name = "btnSetMachineId";
            this.btnSetMachineId.Size = new Size(143, 44);
            this.btnSetMachineId.Style = ButtonStyle.Flat;
            this.btnSetMachineId.TabIndex = 15;
            this.btnSetMachineId.Text = "设置座位号";
            this.btnSetMachineId.UseVisualStyleBackColor = true;
            this.btnSetMachineId.Visible = false;
            this.btnSetMachineId.Click += new EventHandler(this.btnSetMachineId_Click);
            // 
            // lblMachineId
            // 
            this.lblMachineId.Font = new Font("宋体", 201F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblMachineId.ForeColor = Color.White;
            this.lblMachineId.Location = new Point(15, 39);
            this.lblMachineId.Name = "lblMachineId";
            this.lblMachineId.Size = new Size(373, 201);
            this.lblMachineId.TabIndex = 6;
            this.lblMachineId.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // dwLabel4
            // 
            this.dwLabel4.AutoSize = true;
            this.dwLabel4.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.dwLabel4.ForeColor = Color.White;
            this.dwLabel4.Location = new Point(30, 14);
            this.dwLabel4.Name = "dwLabel4";
            this.dwLabel4.Size = new Size(44, 12);
            this.dwLabel4.TabIndex = 7;
            this.dwLabel4.Text = "座位号";
            // 
            // pnlData
            // 
            this.pnlData.BaseColor = Color.FromArgb(216, 243, 255);
            this.pnlData.Controls.Add(this.btnImportPaperPack);
            this.pnlData.Controls.Add(this.btnImportExamPack);
            this.pnlData.Controls.Add(this.ptbIsDataComplete);
            this.pnlData.Controls.Add(this.lblDataMessage);
            this.pnlData.Controls.Add(this.lblExamState);
            this.pnlData.Controls.Add(this.lblPaperState);
            this.pnlData.CornerRadius = 8;
            this.pnlData.ForegroundColor = Color.FromArgb(216, 243, 255);
            this.pnlData.Location = new Point(521, 325);
            this.pnlData.Name = "pnlData";
            this.pnlData.PanleStyle = PanelStyle.Round;
            this.pnlData.Size = new Size(265, 254);
            this.pnlData.TabIndex = 16;
            // 
            // btnImportPaperPack
            // 
            this.btnImportPaperPack.Font = new Font("黑体", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.btnImportPaperPack.ForeColor = Color.White;
            this.btnImportPaperPack.Location = new Point(61, 151);
            this.btnImportPaperPack.Name = "btnImportPaperPack";
            this.btnImportPaperPack.Size = new Size(143, 44);
            this.btnImportPaperPack.Style = ButtonStyle.Flat;
            this.btnImportPaperPack.TabIndex = 14;
            this.btnImportPaperPack.Text = "导入试卷包";
            this.btnImportPaperPack.UseVisualStyleBackColor = true;
            this.btnImportPaperPack.Click += new EventHandler(this.lblImportPaperPack_Click);
            // 
            // btnImportExamPack
            // 
            this.btnImportExamPack.Font = new Font("黑体", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.btnImportExamPack.ForeColor = Color.White;
            this.btnImportExamPack.Location = new Point(61, 79);
            this.btnImportExamPack.Name = "btnImportExamPack";
            this.btnImportExamPack.Size = new Size(143, 44);
            this.btnImportExamPack.Style = ButtonStyle.Flat;
            this.btnImportExamPack.TabIndex = 14;
            this.btnImportExamPack.Text = "导入考生包";
            this.btnImportExamPack.UseVisualStyleBackColor = true;
            this.btnImportExamPack.Click += new EventHandler(this.lblImportExamPack_Click);
            // 
            // ptbIsDataComplete
            // 
            this.ptbIsDataComplete.BackColor = Color.FromArgb(216, 243, 255);
            this.ptbIsDataComplete.Image = (Image)Resources.NoComplete;
            this.ptbIsDataComplete.Location = new Point(42, 11);
            this.ptbIsDataComplete.Name = "ptbIsDataComplete";
            this.ptbIsDataComplete.Size = new Size(50, 45);
            this.ptbIsDataComplete.TabIndex = 8;
            this.ptbIsDataComplete.TabStop = false;
            this.ptbIsDataComplete.TipText = null;
            // 
            // lblDataMessage
            // 
            this.lblDataMessage.AutoSize = true;
            this.lblDataMessage.BackColor = Color.FromArgb(216, 243, 255);
            this.lblDataMessage.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblDataMessage.ForeColor = Color.FromArgb(255, 96, 0);
            this.lblDataMessage.Location = new Point(121, 23);
            this.lblDataMessage.Name = "lblDataMessage";
            this.lblDataMessage.Size = new Size(96, 12);
            this.lblDataMessage.TabIndex = 9;
            this.lblDataMessage.Text = "数据信息不完整";
            // 
            // lblExamState
            // 
            this.lblExamState.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblExamState.ForeColor = Color.FromArgb(255, 96, 0);
            this.lblExamState.Location = new Point(3, 95);
            this.lblExamState.Name = "lblExamState";
            this.lblExamState.Size = new Size(259, 17);
            this.lblExamState.TabIndex = 15;
            this.lblExamState.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblPaperState
            // 
            this.lblPaperState.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblPaperState.ForeColor = Color.FromArgb(255, 96, 0);
            this.lblPaperState.Location = new Point(0, 167);
            this.lblPaperState.Name = "lblPaperState";
            this.lblPaperState.Size = new Size(262, 17);
            this.lblPaperState.TabIndex = 15;
            this.lblPaperState.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnAutoSet
            // 
            this.btnAutoSet.BackColor = Color.FromArgb(216, 243, 255);
            this.btnAutoSet.Font = new Font("宋体", 9F);
            this.btnAutoSet.ForeColor = SystemColors.ControlText;
            this.btnAutoSet.Location = new Point(32, 105);
            this.btnAutoSet.Name = "btnAutoSet";
            this.btnAutoSet.Size = new Size(127, 23);
            this.btnAutoSet.TabIndex = 6;
            this.btnAutoSet.Text = "自动填写准考证号";
            this.btnAutoSet.TipText = null;
            this.btnAutoSet.UseVisualStyleBackColor = false;
            this.btnAutoSet.Visible = false;
            this.btnAutoSet.Click += new EventHandler(this.btnAutoSet_Click);
            // 
            // UCLogin
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.BackgroundImageLayout = ImageLayout.None;
            this.Controls.Add(this.pnlMain);
            this.Name = "UCLogin";
            this.Size = new Size(896, 642);
            this.Load += new EventHandler(this.UCLogin_Load);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlInformation.ResumeLayout(false);
            this.pnlInformation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptbLogo)).EndInit();
            this.pnlInput.ResumeLayout(false);
            this.pnlInput.PerformLayout();
            this.pnlMachine.ResumeLayout(false);
            this.pnlMachine.PerformLayout();
            this.pnlData.ResumeLayout(false);
            this.pnlData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptbIsDataComplete)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
