/*
 * Draws a question's title row: a right-aligned caption on the left and read-only RTF or text
 * content on the right. The row's height follows whichever is lower, the caption or the content,
 * and its width is passed on to the content box. The row's back color is copied to the content
 * box. SetContent, which decides between RTF and plain text, is shared with UCOption.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Melroro.Windows.Forms;

namespace Melroro.BusinessCommon.Views.Examing
{
    /// <summary>
    /// 题目的标题行：左边是标题（第n题、提示），右边是内容（RTF或文本），高度随内容
    /// </summary>
    [ToolboxItem(false)]
    public class UCQuestionTitle : UserControl
    {
        /// <summary>
        /// Padding kept below the lower of the caption and the content.
        /// </summary>
        private const int bottomMargin = 3;
        private readonly DwLabel lblTitleType;
        private readonly DwRichTextBox rtbContent;

        public UCQuestionTitle()
        {
            lblTitleType = new DwLabel
            {
                Font = new Font("宋体", 12F, FontStyle.Bold),
                ForeColor = Color.FromArgb(0, 87, 146),
                Location = new Point(0, 3),
                Size = new Size(80, 22),
                TextAlign = ContentAlignment.TopRight
            };
            rtbContent = new DwRichTextBox
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                AutoHeight = true,
                BackColor = Color.FromArgb(231, 244, 250),
                BorderStyle = BorderStyle.None,
                Font = new Font("宋体", 12F),
                Location = new Point(92, 3),
                ReadOnly = true,
                Size = new Size(439, 20)
            };
            // The caption's bottom (3 + 22 = 25) sets a minimum: one-line content with a bottom of
            // 23 still gives a row 28 high, while content with a bottom of 60 gives 63.
            rtbContent.ContentHeightChanged += (s, e) => this.Height = Math.Max(lblTitleType.Bottom, rtbContent.Bottom) + bottomMargin;
            BackColor = Color.FromArgb(231, 244, 250);
            Size = new Size(534, 26);
            Controls.Add(lblTitleType);
            Controls.Add(rtbContent);
        }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return lblTitleType.Text; }
            // A non-empty title gets a trailing colon, so the getter returns the title with the
            // colon added. Null or empty clears the caption and adds no colon.
            set { lblTitleType.Text = string.IsNullOrEmpty(value) ? "" : value + ":"; }
        }

        /// <summary>
        /// 内容（RTF或文本）
        /// </summary>
        public string TitleContent
        {
            get { return rtbContent.Rtf; }
            set
            {
                SetContent(rtbContent, value);
                rtbContent.ReadjustSize();
            }
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            // Transparent is not copied, so the content box keeps the color it had before.
            if (BackColor != Color.Transparent)
            {
                rtbContent.BackColor = BackColor;
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The content starts at x 92, so a 534-wide row gives it a width of 442.
            rtbContent.Width = this.Width - rtbContent.Left;
        }

        /// <summary>
        /// 试卷中的内容是RTF时按RTF显示，否则按文本显示
        /// </summary>
        internal static void SetContent(RichTextBox box, string content)
        {
            // Leading whitespace is ignored when testing for the RTF header. Any other string is
            // shown as plain text, and null is shown as empty text.
            if (content != null && content.TrimStart().StartsWith(@"{\rtf"))
            {
                box.Rtf = content;
            }
            else
            {
                box.Text = content ?? "";
            }
        }
    }
}
