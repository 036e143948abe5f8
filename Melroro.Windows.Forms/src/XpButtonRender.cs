/*
 * Paints a DwButton in an XP look for one ButtonStatu: outer shadow, background, border, a state
 * line inside the border, then the image and text through VistaButtonRenderer.DrawImageAndText.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Melroro.Windows.Forms
{
    /// <summary>
    /// DwButton的XP样式绘制
    /// </summary>
    internal class XpButtonRender : Render
    {
        private readonly DwButton button;

        public XpButtonRender(DwButton button)
        {
            this.button = button;
        }

        public void PaintXP(ButtonStatu status, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle bounds = new Rectangle(0, 0, button.Width, button.Height);
            // r is inset 1 pixel and is 3 pixels smaller than the control, so a 75x23 button gives
            // (1,1,72,20); a width or height of 2 or less draws nothing, not even the shadow.
            Rectangle r = new Rectangle(1, 1, bounds.Width - 3, bounds.Height - 3);
            if (r.Width <= 2 || r.Height <= 2)
            {
                return;
            }
            DrawOuterShadow(g, bounds);
            // The fill starts one pixel inside r, which leaves r's top row and left column
            // unfilled.
            Rectangle back = new Rectangle(r.X + 1, r.Y + 1, r.Width - 1, r.Height - 1);
            if (status == ButtonStatu.Pressed)
            {
                using (Brush brush = new SolidBrush(Color.FromArgb(226, 225, 218)))
                {
                    g.FillRectangle(brush, back);
                }
            }
            else
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(back, clrBackground1, clrBackground2, LinearGradientMode.Vertical))
                {
                    g.FillRectangle(brush, back);
                }
            }
            DrawBorder(g, r);
            // Hover and Selected add a light line under the top and a dark orange line above the
            // bottom, and Normal adds only the bottom line. Any other state, Pressed among them,
            // adds neither.
            if (status == ButtonStatu.Hover || status == ButtonStatu.Selected)
            {
                using (Pen light = new Pen(Color.FromArgb(255, 240, 207)))
                using (Pen dark = new Pen(Color.FromArgb(229, 151, 0)))
                {
                    g.DrawLine(light, r.Left + 2, r.Top + 1, r.Right - 2, r.Top + 1);
                    g.DrawLine(dark, r.Left + 2, r.Bottom - 1, r.Right - 2, r.Bottom - 1);
                }
            }
            else if (status == ButtonStatu.Normal)
            {
                using (Pen pen = new Pen(clrInnerShadowBottom3))
                {
                    g.DrawLine(pen, r.Left + 2, r.Bottom - 1, r.Right - 2, r.Bottom - 1);
                }
            }
            VistaButtonRenderer.DrawImageAndText(button, g, bounds);
        }
    }
}
