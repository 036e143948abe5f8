using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Melroro.Windows.Forms
{
    /// <summary>
    /// RichTextBox：可按内容自动调整高度（不小于MinHeight）和宽度（不超过当前宽度），
    /// 内容的高度、宽度变化时引发ContentHeightChanged、ContentWidthChanged
    /// </summary>
    public class DwRichTextBox : RichTextBox
    {
        private string tipText;
        private bool autoHeight;
        private bool autoWidth;
        private int minHeight;
        private Size contentSize;
        private int adjustedWidth = -1;
        private bool adjusting;

        public event EventHandler ContentHeightChanged;

        public event EventHandler ContentWidthChanged;

        public DwRichTextBox()
        {
            this.Font = Setting.DefaultFont;
            this.ScrollBars = RichTextBoxScrollBars.None;
        }

        [Description("提示信息文本")]
        public string TipText
        {
            get { return tipText; }
            set { tipText = value; }
        }

        [Description("高度是否随内容调整")]
        [DefaultValue(false)]
        public bool AutoHeight
        {
            get { return autoHeight; }
            set { autoHeight = value; }
        }

        [Description("宽度是否收缩到内容的宽度")]
        [DefaultValue(false)]
        public bool AutoWidth
        {
            get { return autoWidth; }
            set { autoWidth = value; }
        }

        [Description("自动调整高度时的最小高度")]
        [DefaultValue(0)]
        public int MinHeight
        {
            get { return minHeight; }
            set { minHeight = value; }
        }

        /// <summary>
        /// 按当前内容重新计算大小：AutoWidth时宽度收缩到最宽一行，AutoHeight时高度为内容的高度
        /// </summary>
        public void ReadjustSize()
        {
            // This guards against re-entry, because setting Width or Height raises OnSizeChanged,
            // which calls back into this method.
            if (adjusting)
            {
                return;
            }
            adjusting = true;
            try
            {
                Size size = MeasureContent();
                // Width only ever shrinks here. Shrinking rewraps the lines, so the content is
                // measured again at the new width.
                if (autoWidth && size.Width < Width)
                {
                    Width = size.Width;
                    size = MeasureContent();
                }
                if (autoHeight)
                {
                    Height = Math.Max(minHeight, size.Height);
                }
                // Remembering the width this method produced lets OnSizeChanged tell an outside
                // resize apart from its own.
                adjustedWidth = Width;
                Size old = contentSize;
                contentSize = size;
                if (size.Width != old.Width && ContentWidthChanged != null)
                {
                    ContentWidthChanged(this, EventArgs.Empty);
                }
                if (size.Height != old.Height && ContentHeightChanged != null)
                {
                    ContentHeightChanged(this, EventArgs.Empty);
                }
            }
            finally
            {
                adjusting = false;
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // adjustedWidth stays -1 until the first adjustment, so resizes before that are
            // ignored.
            if ((autoHeight || autoWidth) && adjustedWidth != -1 && Width != adjustedWidth)
            {
                ReadjustSize();
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Mono按建句柄前的宽度折行，建句柄后按当前宽度重新折行
            if (WordWrap)
            {
                WordWrap = false;
                WordWrap = true;
            }
            if (autoHeight || autoWidth)
            {
                ReadjustSize();
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (tipText != null)
            {
                DwForm form = this.FindForm() as DwForm;
                if (form != null)
                {
                    form.SetToolTip(tipText, this);
                }
            }
        }

        /// <summary>
        /// 内容在当前宽度下折行后的大小，以及不折行时最宽一行的宽度
        /// </summary>
        private Size MeasureContent()
        {
            int border = BorderStyle == BorderStyle.None ? 0 : SystemInformation.Border3DSize.Width * 2;
            int inner = Math.Max(1, Width - border - 4);
            // Empty text is measured as one space so that an empty box still gets the height of
            // one line.
            string text = Text.Length == 0 ? " " : Text;
            Size wrapped = TextRenderer.MeasureText(text, Font, new Size(inner, int.MaxValue), TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl);
            int height = wrapped.Height;
            if (TextLength > 0)
            {
                Point first = GetPositionFromCharIndex(0);
                Point last = GetPositionFromCharIndex(TextLength - 1);
                Font lastFont = SelectionFontAt(TextLength - 1);
                // The rendered position of the last character plus its font height also counts
                // mixed font sizes, which TextRenderer measures only in the control font.
                height = Math.Max(height, last.Y - first.Y + lastFont.Height);
            }
            int width = 0;
            foreach (string line in Lines.Length == 0 ? new[] { " " } : Lines)
            {
                width = Math.Max(width, TextRenderer.MeasureText(line.Length == 0 ? " " : line, Font, Size.Empty, TextFormatFlags.NoPadding).Width);
            }
            return new Size(Math.Min(width + border + 8, Math.Max(Width, 1)), height + border + 4);
        }

        private Font SelectionFontAt(int index)
        {
            // Selecting a character replaces the user's selection, so the selection is saved and
            // restored around the read.
            int start = SelectionStart, length = SelectionLength;
            Select(index, 1);
            Font font = SelectionFont ?? Font;
            Select(start, length);
            return font;
        }
    }
}
