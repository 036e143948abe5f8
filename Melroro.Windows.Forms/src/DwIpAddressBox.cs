/*
 * A user control that edits an IP address as four borderless text boxes separated by three dot
 * labels. The boxes accept only digits, three at most when typed, and values above 255 are clamped
 * to 255. Focus moves between segments on '.', on a third digit, on Backspace at the start of a
 * segment and on the arrow keys at a segment's edges. Text joins the four trimmed segments with
 * dots and splits an assigned string back into them. LayoutFields places segments and dots from
 * the current client size and runs again on font, size and layout changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Melroro.Windows.Forms
{
    /// <summary>
    /// IP地址输入框：四段数字（0-255），Text为以"."连接的四段，全空时为"..."
    /// </summary>
    public class DwIpAddressBox : UserControl
    {
        private readonly TextBox[] fields = new TextBox[4];
        private readonly Label[] dots = new Label[3];
        private bool allowInternalTab;
        private bool autoHeight;
        private bool readOnly;

        public DwIpAddressBox()
        {
            for (int i = 0; i < fields.Length; i++)
            {
                // Tag holds the segment index the key and text handlers read; only the first
                // segment is a tab stop until AllowInternalTab is set.
                TextBox field = new TextBox { BorderStyle = BorderStyle.None, MaxLength = 3, TextAlign = HorizontalAlignment.Center, Tag = i, TabStop = i == 0 };
                field.KeyPress += Field_KeyPress;
                field.KeyDown += Field_KeyDown;
                field.TextChanged += Field_TextChanged;
                fields[i] = field;
                Controls.Add(field);
                if (i < dots.Length)
                {
                    dots[i] = new Label { Text = ".", AutoSize = false, TextAlign = ContentAlignment.MiddleCenter, BackColor = Color.Transparent };
                    Controls.Add(dots[i]);
                }
            }
            // Setting BackColor runs OnBackColorChanged, which gives all four segments the same
            // color.
            this.BackColor = SystemColors.Window;
            this.Font = Setting.DefaultFont;
            LayoutFields();
        }

        /// <summary>
        /// 是否允许用Tab键在四段之间移动
        /// </summary>
        [DefaultValue(false)]
        public bool AllowInternalTab
        {
            get { return allowInternalTab; }
            set
            {
                allowInternalTab = value;
                // Segment 0 stays a tab stop either way, so Tab still enters the control.
                for (int i = 1; i < fields.Length; i++)
                {
                    fields[i].TabStop = value;
                }
            }
        }

        /// <summary>
        /// 高度是否随字体调整
        /// </summary>
        [DefaultValue(false)]
        public bool AutoHeight
        {
            get { return autoHeight; }
            set { autoHeight = value; LayoutFields(); }
        }

        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;
                foreach (TextBox field in fields)
                {
                    field.ReadOnly = value;
                }
            }
        }

        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            // Empty segments still produce dots, so an empty box reads "..." and one with only the
            // first and third filled reads "10..5.".
            get { return string.Join(".", Array.ConvertAll(fields, f => f.Text.Trim())); }
            set
            {
                // Null counts as empty; parts beyond four are dropped and missing ones cleared, so
                // "1.2" fills 1, 2, empty, empty.
                string[] parts = (value ?? "").Split('.');
                for (int i = 0; i < fields.Length; i++)
                {
                    fields[i].Text = i < parts.Length ? parts[i].Trim() : "";
                }
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Focus given to the container is passed to the first segment.
            fields[0].Focus();
        }

        protected override void Select(bool directed, bool forward)
        {
            base.Select(directed, forward);
            // Selecting the control, as with Tab, also lands in the first segment.
            fields[0].Focus();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            foreach (TextBox field in fields)
            {
                field.Font = Font;
            }
            LayoutFields();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            LayoutFields();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            // 自动缩放在布局之后缩放各段，这里按当前大小重新排列
            base.OnLayout(e);
            LayoutFields();
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            foreach (TextBox field in fields)
            {
                field.BackColor = BackColor;
            }
        }

        private void LayoutFields()
        {
            // LayoutFields can run from layout events raised while the constructor is still adding
            // controls, before the last segment exists.
            if (fields[3] == null)
            {
                return;
            }
            if (autoHeight)
            {
                // The height is set to the font height plus 6 only when it differs, because
                // assigning it raises OnSizeChanged, which calls LayoutFields again.
                int height = Font.Height + 6;
                if (Height != height)
                {
                    Height = height;
                }
            }
            int dotWidth = 6;
            // Example: a client width of 100 gives (100 - 18) / 4 = 20 per segment; segments never
            // shrink below 8 pixels.
            int fieldWidth = Math.Max(8, (ClientSize.Width - dotWidth * 3) / 4);
            // Segments are centered vertically at their preferred height, and the top never goes
            // negative.
            int top = Math.Max(0, (ClientSize.Height - fields[0].PreferredHeight) / 2);
            for (int i = 0; i < fields.Length; i++)
            {
                // Segment i starts at i times (segment width + dot width): 0, 26, 52 and 78 for
                // 20-pixel segments.
                fields[i].SetBounds(i * (fieldWidth + dotWidth), top, fieldWidth, fields[i].PreferredHeight);
                if (i < dots.Length)
                {
                    // Each dot fills the gap right after its segment, over the full client height.
                    dots[i].SetBounds(i * (fieldWidth + dotWidth) + fieldWidth, 0, dotWidth, ClientSize.Height);
                }
            }
        }

        private void Field_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox field = (TextBox)sender;
            int index = (int)field.Tag;
            // A '.' is never inserted; it moves to the next segment only when the current one has
            // text and is not the last.
            if (e.KeyChar == '.')
            {
                e.Handled = true;
                if (index < 3 && field.TextLength > 0)
                {
                    fields[index + 1].Focus();
                    fields[index + 1].SelectAll();
                }
                return;
            }
            // Control characters such as Backspace pass through; every other non-digit is dropped.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void Field_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox field = (TextBox)sender;
            int index = (int)field.Tag;
            // Backspace goes back only when the caret is at the start with nothing selected, so a
            // selection at the start can still be deleted.
            if (e.KeyCode == Keys.Back && field.SelectionStart == 0 && field.SelectionLength == 0 && index > 0)
            {
                fields[index - 1].Focus();
                fields[index - 1].SelectionStart = fields[index - 1].TextLength;
            }
            else if (e.KeyCode == Keys.Right && field.SelectionStart == field.TextLength && index < 3)
            {
                // Right at the end of a segment enters the next segment at its start.
                fields[index + 1].Focus();
                fields[index + 1].SelectionStart = 0;
            }
            else if (e.KeyCode == Keys.Left && field.SelectionStart == 0 && index > 0)
            {
                // Left at the start of a segment puts the caret at the end of the previous one.
                fields[index - 1].Focus();
                fields[index - 1].SelectionStart = fields[index - 1].TextLength;
            }
        }

        private void Field_TextChanged(object sender, EventArgs e)
        {
            TextBox field = (TextBox)sender;
            int index = (int)field.Tag;
            int number;
            // Example: typing 300 becomes 255 with the caret after it; the assignment re-enters
            // this handler, which finds 255 and leaves it.
            if (int.TryParse(field.Text, out number) && number > 255)
            {
                field.Text = "255";
                field.SelectionStart = 3;
            }
            // Only the focused segment advances, so assigning Text in code does not move focus.
            if (field.TextLength == 3 && field.Focused && index < 3)
            {
                fields[index + 1].Focus();
                fields[index + 1].SelectAll();
            }
            // Each segment change raises TextChanged on the whole control, once for every segment
            // whose text changes.
            OnTextChanged(EventArgs.Empty);
        }
    }
}
