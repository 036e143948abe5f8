/*
 * A label that shrinks its font in half-point steps until the text fits inside the control, never
 * going below 6 points. The font the user sets is kept as designFont. Every change of text, size
 * or font restarts the search from designFont, so a label that grows again gets its larger font
 * back. The adjusting flag keeps the font assigned by the search from replacing designFont or
 * starting a nested search.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Melroro.Windows.Forms
{
    /// <summary>
    /// 自动调整字号的Label：文字超出控件大小时缩小字号，直到放得下（最小6号）
    /// </summary>
    public class DwAutoFontLabel : Label
    {
        private const float MinFontSize = 6F;
        private Font designFont;
        private bool adjusting;

        public DwAutoFontLabel()
        {
            // AutoSize is off so the control keeps a fixed box for the text to fit into.
            this.AutoSize = false;
        }

        public DwAutoFontLabel(IContainer container)
            : this()
        {
            container.Add(this);
        }

        protected override void OnFontChanged(System.EventArgs e)
        {
            // Only a font set from outside becomes the new starting size; the one AdjustFont
            // assigns does not.
            if (!adjusting)
            {
                designFont = this.Font;
            }
            base.OnFontChanged(e);
            AdjustFont();
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            AdjustFont();
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            AdjustFont();
        }

        private void AdjustFont()
        {
            // With no text, no area or no font recorded yet, there is nothing to fit.
            if (adjusting || designFont == null || string.IsNullOrEmpty(Text) || Width <= 0 || Height <= 0)
            {
                return;
            }
            adjusting = true;
            try
            {
                Font font = designFont;
                // Example: a 10pt designFont that first fits at 8pt tries 9.5, 9, 8.5 and 8, then
                // stops; text that never fits ends at 6pt, and a design size of 6pt or less is
                // never shrunk.
                while (font.Size > MinFontSize && !Fits(font))
                {
                    font = new Font(designFont.FontFamily, font.Size - 0.5F, designFont.Style);
                }
                this.Font = font;
            }
            finally
            {
                adjusting = false;
            }
        }

        private bool Fits(Font font)
        {
            // The width is fixed and the height unbounded, so word-wrapped lines are measured, and
            // both dimensions must then fit.
            Size size = TextRenderer.MeasureText(Text, font, new Size(Width, int.MaxValue), TextFormatFlags.WordBreak);
            return size.Width <= Width && size.Height <= Height;
        }
    }
}
