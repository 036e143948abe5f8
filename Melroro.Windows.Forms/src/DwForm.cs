/*
 * Base form that gives its controls a shared tooltip, captures the UI synchronization context and
 * reports exceptions to the user. The constructor publishes that context as the application-wide
 * main context if none is recorded yet. OnExceptionRaised moves itself onto the context when
 * called off the UI thread. It then shows expected exception types in a plain information box and
 * all others in a detailed system message.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Threading;
using Melroro.Common.Exceptions;

namespace Melroro.Windows.Forms
{
    public class DwForm : Form
    {
        private IContainer components;
        private ToolTip toolTip;

        /// <summary>
        /// Field initializers run before the base Form constructor, so Current can still be null
        /// here; the constructor reads it again.
        /// </summary>
        protected SynchronizationContext sc = SynchronizationContext.Current;

        public DwForm()
        {
            InitializeComponent();
            if (sc == null) sc = SynchronizationContext.Current;
            // Only the first form constructed while the global value is unset records its context.
            if (Melroro.Common.Util.ApplicationUtil.MainSynchronContext == null) Melroro.Common.Util.ApplicationUtil.MainSynchronContext = sc;
        }       
        internal void SetToolTip(string caption, Control control)
        {
            toolTip.SetToolTip(control, caption);
        }

        /// <summary>
        /// 当异常发生时,执行此方法,
        /// 子类可以进行后处理工作
        /// </summary>
        /// <param name="ex">所发生的异常</param>
        protected virtual void OnExceptionRaised(Exception ex)
        {
            if (ex == null)
            {
                return;
            }

            //关键：跨线程访问UI控件的方法
            if (this.InvokeRequired)
            {
                // Send blocks the calling thread until the handler, re-entered on the context's
                // thread, has shown its message.
                sc.Send((c) => {
                    this.OnExceptionRaised(ex);
                }, null);

                return;
            }

            if (ex != null)
            {
                // These three types show only Message in an information box; any other exception
                // reaches the system dialog with the full ToString text.
                if (ex is BusinessException || ex is FileException || ex is ServiceRefuseException)
                {
                    MessageBox.Show(ex.Message, "提示",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            
            //系统异常:
            DwMessageBox.Show("系统提示",
                "系统运行中产生异常[" + ex.Message + "]请重启应用程序或联系系统管理员",
                ex.Message + "\n" + ex.ToString(), MessageBoxIcon.Exclamation, MessageButtonStyle.OK);
        }
        public static string GetUnhandleExeptionMessage(object sender, Exception e)
        {
            if (e != null)
                return string.Format("{0}在运行过程中产生了异常：{1}\n,错误源：{2}",
                    sender, e.Message, e.ToString());
            else
                return string.Format("{0}在运行过程中产生了异常!",
                    sender);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The container owns the tooltip, so disposing it releases the tooltip with the
                // form.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // DwForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Name = "DwForm";
            this.Text = "DwForm";
            this.ResumeLayout(false);
        }
    }
}
