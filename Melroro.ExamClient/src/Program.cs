/*
 * Starts the exam client and holds two small dialogs. Main takes a named mutex to allow one
 * instance and checks dependent files, the local port and the configured version. It then loads
 * common files and runs the exam form under an ApplicationContext, with an Idle hook that ends the
 * process if the loop outlives the form. AdjustTimeForm reads a signed minute count, checks it
 * against the current round's exam time and leaves it in adjustTime with DialogResult OK.
 * SetRoomManagerForm lists rooms and saves the chosen room ID through the config service.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using AsynchronousCodeBlocks;
using Sonic.Net;

using Melroro.BusinessCommon.Global;
using Melroro.Common.Util;
using Melroro.Framework;
using Melroro.Framework.Core;
using Melroro.ExamClient.Global;

using Melroro.ExamClient.Views;

namespace Melroro.ExamClient
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            //防止多个应用程序实例的运行
            Mutex appInstance = new Mutex(false, "ThisShouldOnlyRunOnceExamClient");
            // Records whether this instance owns the mutex, so finally releases it only after a
            // successful WaitOne; releasing an unowned mutex throws.
            bool getLock = false;
            try
            {
                //因为程序结束重启的时候，原来的可能没有Release掉，所以在这里等待2000毫秒，检测Mutex是否获得了RequestInitialOwnership
                //如果等待中Mutex被原来的实例Release了，则后面的实例可以RequestInitialOwnership
                getLock = appInstance.WaitOne(2000, false);

                // If the mutex is not obtained within 2000 ms, another instance still holds it, so
                // this one shows a notice and returns without running.
                if (!getLock)
                {
                    MessageBox.Show("系统检测到已经启动了考试程序，请检查", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                //设置应用程序处理的方式
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

                //校验文件
                if (!FileCheckUtil.IsAllFileRight())
                {
                    MessageBox.Show("程序依赖文件被非法修改，请重新安装考试机程序！");
                    Application.Exit();
                    return;
                }

                // A busy local port ends startup with no message from this method.
                if (LoaclPortManager.IsLoaclPortBusy())
                {
                    return;
                }
                // The matching call with false sits in finally, which also runs on the earlier
                // returns, so false can be sent without a prior true.
                ApplicationUtil.AppStartWidthMachineStart(true);
                // Replaces the pool used by waitableasync with a Sonic.Net ThreadPool built with
                // (20, 20).
                AsynchronousCodeBlocks.waitableasync.DefaultThreadPool = new Sonic.Net.ThreadPool(20, 20);

                //版本控制必须在所有流程开始前执行
                CustomManager.InitCustom();

                //初始化程序数据记录
                ApplicationManager.ApplicationSetup();

                //比较程序运行的版本与控制文件的版本是否一致
                if (Melroro.Framework.Version.CurrentVersion != CustomManager.GetValue("VersionNum"))
                {
                    // The check needs InitCustom to have run so VersionNum can be read; on a
                    // mismatch the running version is shown and the client exits.
                    MessageBox.Show("考试机配置的版本与程序版本不一致，当前程序版本为：" + Melroro.Framework.Version.CurrentVersion);
                    Application.Exit();
                    return;
                }

                // Common files load only after every startup check has passed.
                CommonFile.LoadFile();

                // The exam form is resolved by name from ApplicationContextManager rather than
                // constructed here.
                ExamForm frmExam = ApplicationContextManager.Get<ExamForm>("ExamForm");
                //Mono下在模态窗体中退出程序时，退出消息发给已关闭的窗体，主消息循环和嵌套的模态循环不会结束：主窗体关闭后再退出一次，仍未结束则结束进程
                ApplicationContext context = new ApplicationContext(frmExam);
                // Trace after the exam form is disposed: the first idle pass finds MainForm set,
                // clears it and calls ExitThread. If the loop goes idle again, MainForm is already
                // null and the process is killed.
                Application.Idle += (sender, e) => { if (frmExam.IsDisposed) { if (context.MainForm == null) System.Diagnostics.Process.GetCurrentProcess().Kill(); context.MainForm = null; Application.ExitThread(); } };
                Application.Run(context);
            }
            catch (Exception ex)
            {
                // Exceptions that reach Main are shown through ApplicationManager; finally still
                // releases the mutex and resets the start flag.
                ApplicationManager.ShowExceptionMessage(ex);
            }
            finally
            {
                if (getLock)
                {
                    appInstance.ReleaseMutex();
                }
                ApplicationUtil.AppStartWidthMachineStart(false);
            }
        }
    }
}

namespace Melroro.ExamClient.Views
{
    #region Exam控件类
    public partial class AdjustTimeForm : Windows.Forms.DwPopupForm
    {
        #region 初始化数据
        public AdjustTimeForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Signed minutes picked by the user: positive adds time and negative removes it. Load sets
        /// it to 0, and it is set to the entered value only when the dialog closes with OK.
        /// </summary>
        public int adjustTime;

        /// <summary>
        /// Set by the caller before showing; btnSubmit_Click calls GetMachine on it.
        /// </summary>
        Melroro.BusinessCommon.Services.IMachineStateService machineStateLService;

        public Melroro.BusinessCommon.Services.IMachineStateService MachineStateLService
        {
            get { return machineStateLService; }
            set { machineStateLService = value; }
        }

        Melroro.BusinessCommon.Services.IAnswerService answerLService;

        public Melroro.BusinessCommon.Services.IAnswerService AnswerLService
        {
            get { return answerLService; }
            set { answerLService = value; }
        }
        #endregion

        #region 操作事件
        /// <summary>
        /// 保存事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // Checks run in order: non-empty, numeric, exam in progress, non-zero, then within the
            // round's exam time.
            if (txtAdjustTime == null || string.IsNullOrEmpty(txtAdjustTime.Text.Trim()))
            {
                MessageBox.Show("调整时间必须填写！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            string strTempTime = txtAdjustTime.Text.Trim();
            if (!StringUtil.IsNumber(strTempTime))
            {
                MessageBox.Show("调整时间必须为正整数！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            int iTemp = int.Parse(strTempTime);
            // The sign comes from the radio buttons, so input 15 with rbtSub checked becomes -15.
            if (this.rbtSub.Checked)
            {
                iTemp = -1 * iTemp;
            }

            Melroro.BusinessCommon.Models.Files.RoundInfo.RoundInfo roundInfo = Melroro.BusinessCommon.Global.CommonFile.RoundInfoFile;
            Melroro.BusinessCommon.Models.Files.MachineState.MSMachine machineState = this.MachineStateLService.GetMachine();
            // Time can only be adjusted when the round file is loaded and the machine entry has a
            // round ID.
            if (roundInfo == null || machineState == null || string.IsNullOrEmpty(machineState.RoundID))
            {
                MessageBox.Show("考生未开考，不能调整时间！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // A value of zero is rejected as no change.
            if (iTemp == 0)
            {
                MessageBox.Show("您没有调整时间！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            else
            {
                Melroro.BusinessCommon.Models.Files.RoundInfo.Round curRound = roundInfo.GetRoundById(machineState.RoundID);
                // Bounds the adjustment by the round's ExamTime: with 120, values from -120 to 120
                // pass, and 121 or -121 are refused.
                int examTime = int.Parse(curRound.ExamTime);
                if (iTemp > examTime)
                {
                    MessageBox.Show("您增加的时间过多！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                if (iTemp < -examTime)
                {
                    MessageBox.Show("您减少的时间过多！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            // Setting DialogResult to OK closes the modal dialog so the caller can read
            // adjustTime.
            adjustTime = iTemp;
            txtAdjustTime.Text = "";
            this.DialogResult = System.Windows.Forms.DialogResult.OK;

        }


        /// <summary>
        /// 取消事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;

        }
        #endregion

        private void AdjustTimeForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter submits through the same validation as the Set button.
            if (e.KeyCode == Keys.Return)
                btnSubmit_Click(this, e);
        }

        private void AdjustTimeForm_Load(object sender, EventArgs e)
        {
            // Opens with an empty box and zero value, with focus in the box.
            txtAdjustTime.Text = "";
            adjustTime = 0;
            txtAdjustTime.Select();
        }

    }

    /// <summary>
    /// 设置试室窗体
    /// </summary>
    public partial class SetRoomManagerForm : Windows.Forms.DwPopupForm
    {
        public SetRoomManagerForm()
        {
            InitializeComponent();
        }

        private void SetRoomManager_Load(object sender, EventArgs e)
        {
            // RoomName is shown in the list and RoomID is the value that gets saved.
            Melroro.BusinessCommon.Services.IExamInfoService examAService = ApplicationContextManager.Get<Melroro.BusinessCommon.Services.IExamInfoService>("ExamInfoLService");
            cbbRoomList.DataSource = examAService.GetRoomList();
            cbbRoomList.DisplayMember = "RoomName";
            cbbRoomList.ValueMember = "RoomID";
            cbbRoomList.AdjustComboBoxDropDownListWidth();
        }


        private void btnOk_Click(object sender, EventArgs e)
        {
            // Cancel is the default button of the confirm box, so the room changes only on an
            // explicit OK.
            if (MessageBox.Show("您确定将当前试室设置为[" + cbbRoomList.Text + "]吗？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                Services.IExamConfigService serv = ApplicationContextManager.Get<Services.IExamConfigService>("ExamConfigLService");
                // SelectedValue holds the RoomID of the chosen row.
                serv.UpdateRoomId(cbbRoomList.SelectedValue.ToString());
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
    }
    #endregion
}
