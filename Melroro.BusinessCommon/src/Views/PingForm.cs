/*
 * Small dialog that pings the IP typed into txtIp and shows the returned status text in lblState.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AsynchronousCodeBlocks;
using Melroro.Common.Util;
namespace Melroro.BusinessCommon.Views
{
    public partial class PingForm : Melroro.Windows.Forms.DwPopupForm
    {
        public PingForm()
            :base()
        {
            this.InitializeComponent();
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            
            // "..." is the box's initial text in the designer and counts here as not filled in.
            if (this.txtIp.Text==null||this.txtIp.Text.Equals("..."))
            {
                MessageBox.Show("目标IP必须填写！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }      
            // Checks the shape only: four runs of digits separated by dots, such as 192.168.1.10.
            Regex re = new Regex(@"^\d+\.\d+\.\d+\.\d+$");
            if (!re.IsMatch(this.txtIp.Text))
            {
                MessageBox.Show("目标IP不符合规范！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            this.lblState.Text = "测试中..";
            // CmdPing runs inside the waitableasync block, and its result reaches the label
            // through SetState.
            new waitableasync(new AsyncDelegate(() =>
            {
                var state=MachineUtil.CmdPing( this.txtIp.Text);
                SetState(  state);
            }));
        }


        private void SetState(string state)
        {
            // The label is written only when InvokeRequired is false; otherwise SetState hands a
            // call to itself to sc.Send and returns.
            if (this.InvokeRequired)
            {
                this.sc.Send(delegate(object e)
                {
                    this.SetState( state);
                }, null);
                return;
            }
            this.lblState.Text = state;
        }

        /// <summary>
        /// Lets a caller prefill the target address before showing the form.
        /// </summary>
        public void SetIp(string ip)
        {
            this.txtIp.Text = ip;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

     
        
    }
}
