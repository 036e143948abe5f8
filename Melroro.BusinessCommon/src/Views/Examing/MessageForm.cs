/*
 * Modal message popup: Description goes through UCQuestionTitle.SetContent, every ShowDialog
 * overload ends in the three-argument one, which sets Cancel visibility and the focused button
 * before showing the base dialog, and CloseDialog closes the window only while it is visible.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Melroro.Windows.Forms;

namespace Melroro.BusinessCommon.Views.Examing
{
    /// <summary>
    /// 答题时的消息窗口：标题、说明文字（文本或RTF），确定按钮（MessageButtonStyle.Cancel时另有取消按钮）。
    /// CloseDialog关闭正打开的消息（交卷时），以后的消息照常显示
    /// </summary>
    public class MessageForm : DwPopupForm
    {
        private readonly DwRichTextBox rtbDescription;
        private readonly DwButton btnOk;
        private readonly DwButton btnCancel;

        public MessageForm()
        {
            rtbDescription = new DwRichTextBox
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                BorderStyle = BorderStyle.None,
                BackColor = Color.White,
                Font = new Font("宋体", 12F),
                ScrollBars = RichTextBoxScrollBars.Vertical
            };
            // Setting DialogResult on the buttons makes a click end the modal dialog with that
            // result.
            btnOk = new DwButton { Text = "确  定", Size = new Size(80, 30), DialogResult = DialogResult.OK };
            btnCancel = new DwButton { Text = "取  消", Size = new Size(80, 30), DialogResult = DialogResult.Cancel };
            // Right-to-left flow puts the first-added Cancel at the right edge and OK to its left.
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 42, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(5) };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOk);
            Panel content = new Panel { Dock = DockStyle.Fill, Padding = new Padding(10), BackColor = Color.White };
            content.Controls.Add(rtbDescription);
            Controls.Add(content);
            // Docking runs from the last-added control, so the button bar takes the bottom first
            // and the content panel fills the rest.
            Controls.Add(buttons);
            AcceptButton = btnOk;
            ClientSize = new Size(520, 320);
        }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>
        /// 说明文字
        /// </summary>
        public string Description
        {
            get { return rtbDescription.Text; }
            // The getter returns plain Text, so formatting set here is not read back.
            set { UCQuestionTitle.SetContent(rtbDescription, value); }
        }

        /// <summary>
        /// 说明文字居中
        /// </summary>
        public void SetTextStyle()
        {
            SetTextStyle(HorizontalAlignment.Center);
        }

        /// <summary>
        /// 说明文字的对齐方式
        /// </summary>
        public void SetTextStyle(HorizontalAlignment alignment)
        {
            rtbDescription.SelectAll();
            rtbDescription.SelectionAlignment = alignment;
            // Collapses the selection to the start so no text is left highlighted.
            rtbDescription.Select(0, 0);
        }

        /// <summary>
        /// 以RTF流作为说明
        /// </summary>
        public void LoadRtfDescription(Stream stream)
        {
            // Replaces the whole content, including any Description set before.
            rtbDescription.LoadFile(stream, RichTextBoxStreamType.RichText);
        }

        /// <summary>
        /// 在说明之后加上当前题型的说明
        /// </summary>
        public void AppendQuestionTypeDescription(string description)
        {
            if (string.IsNullOrEmpty(description))
            {
                return;
            }
            // Added as plain text after the existing content, without changing earlier formatting.
            rtbDescription.AppendText(Environment.NewLine + "当前题型说明：" + Environment.NewLine + description);
        }

        /// <summary>
        /// 开始答题：消息照常显示（CloseDialog只关闭当时打开的消息）
        /// </summary>
        public void StartShowDialog()
        {
        }

        /// <summary>
        /// 关闭正打开的消息窗口
        /// </summary>
        public void CloseDialog()
        {
            // Nothing happens when no message is showing, so later messages are unaffected.
            if (Visible)
            {
                sc.Send(s => Close(), null);
            }
        }

        /// <summary>
        /// 显示确定和取消按钮
        /// </summary>
        public new DialogResult ShowDialog()
        {
            // This method hides Form.ShowDialog with new, so a call through a Form-typed reference
            // skips this button setup.
            return ShowDialog(MessageButtonStyle.Cancel, DefaultMessageButton.OK);
        }

        public DialogResult ShowDialog(MessageButtonStyle buttonStyle)
        {
            return ShowDialog(buttonStyle, DefaultMessageButton.OK);
        }

        public DialogResult ShowDialog(MessageButtonStyle buttonStyle, DefaultMessageButton defaultButton)
        {
            // Set on every call, so a Cancel shown earlier is hidden again when the style lacks
            // the Cancel flag.
            btnCancel.Visible = (buttonStyle & MessageButtonStyle.Cancel) == MessageButtonStyle.Cancel;
            // A Cancel default counts only when Cancel is visible; otherwise OK gets focus.
            ActiveControl = defaultButton == DefaultMessageButton.Cancel && btnCancel.Visible ? btnCancel : btnOk;
            return base.ShowDialog();
        }
    }
}
