/*
 * Shows a borderless, semi-transparent modal progress window that any thread can open, retitle and
 * close through static methods. ShowProgress posts creation to the main synchronization context,
 * where the window runs under ShowDialog, and the caller returns at once. Messages sent before the
 * window exists are buffered and applied when it opens. The progressForm and messageList fields
 * are shared under sychroObject, and eventHandler makes CloseProgress wait until a requested
 * window has loaded.
 */
using System;
using System.Collections;
using Melroro.Windows.Forms;
using System.Threading;
using System.Windows.Forms;
using Melroro.Common.Util;


namespace Melroro.BusinessCommon.Views.Examing
{
    public partial class ProgressForm : DwForm
    {
        /// <summary>
        /// Window message codes for plain and Alt-combined key presses, checked in ProcessCmdKey.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_SYSKEYDOWN = 0x0104;

        static object sychroObject = new object();
        static SynchronizationContext sc = null;
        static ProgressForm progressForm = null;
        //加一个线程事件，判断进度条窗口生成是否已经完成
        static ManualResetEvent eventHandler = new ManualResetEvent(true);

        /// <summary>
        /// Messages that arrive while no live window exists; only the last entry is used when the
        /// next window opens.
        /// </summary>
        static ArrayList messageList = new ArrayList();
        static ProgressForm()
        {
            sc = ApplicationUtil.MainSynchronContext;
        }
        public ProgressForm()
        {
            InitializeComponent();
            this.TopLevel = true;
        }
        public string Message
        {
            get { return this.lblMessage.Text; }
            set { this.lblMessage.Text = value; }
        }

        /// <summary>
        /// 设置进度条窗口上显示的消息
        /// </summary>
        public void SetMessage(string message)
        {
            if (this.InvokeRequired)
            {
                Invoke(
                    new EventHandler(
                    delegate
                    {
                        this.SetMessage(message);
                    })
                );
                return;
            }
            if (message == null || message == string.Empty)
            {
                this.lblMessage.Text = "";
            }
            else
            {
                this.lblMessage.Text = message;
            }
        }

        /// <summary>
        /// Swallows Alt+F4 by reporting the key as handled, so the window cannot be closed from the
        /// keyboard; other keys go to the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (msg.Msg == WM_SYSKEYDOWN || msg.Msg == WM_KEYDOWN)
            {
                if (((keyData | Keys.Alt) == keyData) && (keyData | Keys.F4) == keyData)
                {
                    return true;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void ProgressForm_Load(object sender, EventArgs e)
        {
            // Releases any CloseProgress call waiting since ShowProgress reset the event.
            eventHandler.Set();
        }

        /// <summary>
        /// 关闭进度条窗口
        /// </summary>
        internal void CloseProgressForm()
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (this.InvokeRequired)
            {
                Invoke(new EventHandler(
                    delegate
                    {
                        this.CloseProgressForm();
                    })
                );
                return;
            }
            this.Close();
        }

        /// <summary>
        /// 显示进度条窗口
        /// </summary>
        /// <param name="message">进度条窗口上显示的消息</param>
        public static void ShowProgress(String message)
        {
            // Reset first, so a CloseProgress issued right after this call blocks until the new
            // window's Load has run instead of finding no window and doing nothing.
            eventHandler.Reset();
            messageList.Clear();
            //异步请求
            sc.Post(
                state =>
                {
                    //关闭已有的进度条窗口
                    ProgressForm.CloseProgressWithNoLock();
                    progressForm = new ProgressForm();
                    progressForm.SetMessage(message);
                    // Text buffered by SetProgressMessage between the Post and this point replaces
                    // the initial message; with several, the latest wins.
                    if (messageList.Count > 0)
                    {
                        progressForm.SetMessage(
                            messageList[messageList.Count - 1] as string);
                        messageList.Clear();
                    }
                    //模态显示窗口
                    progressForm.ShowDialog();
                },
                null
            );
        }

        /// <summary>
        /// 设置进度条窗口的消息
        /// </summary>
        /// <param name="message">消息</param>
        public static void SetProgressMessage(String message)
        {
            ProgressForm form = null;
            //多个线程同时请求窗口时进行同步
            lock (sychroObject)
            {
                if (progressForm != null && !progressForm.IsDisposed)
                {
                    form = progressForm;
                }
                else
                {
                    if (message != null)
                    {
                        messageList.Add(message);
                    }
                }
            }
            if (form != null)
            {
                try
                {
                    // Called outside the lock, so the lock is not held while SetMessage waits on
                    // the UI thread through Invoke.
                    form.SetMessage(message);
                }
                catch (InvalidOperationException)
                {
                    //窗口已关闭，忽略消息
                }
            }
        }

        /// <summary>
        /// 关闭进度条窗口
        /// </summary>
        public static void CloseProgress()
        {
            // Blocks until the latest ShowProgress window has loaded; the event starts set, so
            // with no prior ShowProgress this returns at once.
            eventHandler.WaitOne();
            CloseProgressWithNoLock();
        }
        /// <summary>
        /// 若当前进度条窗口已生成，则进行关闭（实际对进度条窗口进行关闭操作）
        /// </summary>
        private static void CloseProgressWithNoLock()
        {
            //多个线程同时请求窗口时进行同步
            lock (sychroObject)
            {
                if (progressForm != null && !progressForm.IsDisposed)
                {
                    // Clearing the reference under the lock makes a later SetProgressMessage
                    // buffer its text instead of sending it to the closing window.
                    progressForm.CloseProgressForm();
                    progressForm = null;
                    messageList.Clear();
                }
            }
        }




    }
}
