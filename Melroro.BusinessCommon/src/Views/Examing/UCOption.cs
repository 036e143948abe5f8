/*
 * Draws one read-only option row: a bold number label on the left and a rich text box on the right
 * that grows with its content. The control's height follows the text box's bottom, and its width
 * sets the box's width. OptionContent accepts RTF or plain text through
 * UCQuestionTitle.SetContent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Melroro.Windows.Forms;

namespace Melroro.BusinessCommon.Views.Examing
{
    /// <summary>
    /// 只显示的选项：编号和内容（配伍题的备选答案、空选项）
    /// </summary>
    [ToolboxItem(false)]
    public class UCOption : UserControl
    {
        /// <summary>
        /// Padding kept below the text box when the row's height is recomputed.
        /// </summary>
        private const int bottomMargin = 3;
        private readonly DwLabel lblOptionNumber;
        private readonly DwRichTextBox rtbOption;

        public UCOption()
        {
            lblOptionNumber = new DwLabel
            {
                Font = new Font("宋体", 12F, FontStyle.Bold),
                ForeColor = Color.FromArgb(0, 87, 146),
                Location = new Point(3, 3),
                Size = new Size(35, 20),
                TextAlign = ContentAlignment.MiddleRight
            };
            rtbOption = new DwRichTextBox
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                AutoHeight = true,
                BackColor = Color.White,
                BorderStyle = BorderStyle.None,
                Font = new Font("宋体", 9F),
                ForeColor = Color.FromArgb(0, 87, 146),
                Location = new Point(44, 3),
                ReadOnly = true,
                Size = new Size(209, 16)
            };
            // Example: with the box at top 3 and a content height of 40, its bottom is 43, so the
            // row becomes 46 high.
            rtbOption.ContentHeightChanged += (s, e) => this.Height = rtbOption.Bottom + bottomMargin;
            BackColor = Color.White;
            Size = new Size(256, 25);
            Controls.Add(lblOptionNumber);
            Controls.Add(rtbOption);
        }

        /// <summary>
        /// 选项的答案ID
        /// </summary>
        public string AnswerID { get; set; }

        /// <summary>
        /// 选项的编号
        /// </summary>
        public string OptionNumber
        {
            get { return lblOptionNumber.Text; }
            set { lblOptionNumber.Text = value; }
        }

        /// <summary>
        /// 选项的内容（RTF或文本）
        /// </summary>
        public string OptionContent
        {
            // Returns RTF even when plain text was set, so reading the value back does not give
            // the same string that was assigned.
            get { return rtbOption.Rtf; }
            set
            {
                UCQuestionTitle.SetContent(rtbOption, value);
                // Called after the content is set, so the box is sized for the new text rather
                // than the old.
                rtbOption.ReadjustSize();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The box runs from x 44 to the right edge: a 256-wide row gives it a width of 212.
            rtbOption.Width = this.Width - rtbOption.Left;
        }
    }
}
