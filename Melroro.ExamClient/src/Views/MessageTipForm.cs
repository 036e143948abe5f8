/*
 * Shows a non-modal tip with a title, a message and an OK button. ShowMessage creates a new form
 * on each call, so several tips can be open at once. Titles of Important and DealCheat messages
 * are red, and all others are blue.
 */
using System.Drawing;
using System.Windows.Forms;
using Melroro.BusinessCommon.Global;
using Melroro.Windows.Forms;

namespace Melroro.ExamClient.Views
{
    /// <summary>
    /// 服务器指令的提示窗口（调整时间、违纪提示）：置顶显示，重要提示以红色标题显示
    /// </summary>
    public class MessageTipForm : DwPopupForm
    {
        private readonly DwLabel lblTitle;
        private readonly DwLabel lblMessage;

        public MessageTipForm()
        {
            ClientSize = new Size(360, 170);
            BackColor = Color.FromArgb(236, 249, 255);
            lblTitle = new DwLabel { Location = new Point(15, 12), Size = new Size(330, 28), Font = new Font("黑体", 14F, FontStyle.Bold) };
            lblMessage = new DwLabel { Location = new Point(15, 45), Size = new Size(330, 75), Font = new Font("宋体", 11F) };
            DwButton btnOk = new DwButton { Text = "确  定", Location = new Point(140, 128), Size = new Size(80, 30), DialogResult = DialogResult.OK };
            // Closes the form directly when OK is clicked.
            btnOk.Click += (sender, e) => Close();
            Controls.Add(lblTitle);
            Controls.Add(lblMessage);
            Controls.Add(btnOk);
            // Pressing Enter triggers OK.
            AcceptButton = btnOk;
        }

        /// <summary>
        /// 显示一条提示
        /// </summary>
        public static void ShowMessage(TipMessageType messageType, string title, string message)
        {
            MessageTipForm form = new MessageTipForm();
            form.Text = "提示";
            form.lblTitle.Text = title;
            // Only Important and DealCheat make the title red.
            form.lblTitle.ForeColor = messageType == TipMessageType.Important || messageType == TipMessageType.DealCheat ? Color.Red : Color.FromArgb(0, 87, 146);
            form.lblMessage.Text = message;
            // Show returns at once, so the caller is not blocked while the tip is open.
            form.Show();
        }
    }
}
