/*
 * Paints a DwPanel's background from the panel's own colors and sizes, either as a layered Vista
 * look or as one rounded fill. Both paint methods outline the panel with RoundRect and read Width,
 * Height, CornerRadius and the colors afresh on each call.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Melroro.Windows.Forms
{
    /// <summary>
    /// DwPanel的Vista样式和圆角样式绘制
    /// </summary>
    internal class VistaPanelRenderer
    {
        private readonly DwPanel panel;

        public VistaPanelRenderer(DwPanel panel)
        {
            this.panel = panel;
        }

        /// <summary>
        /// 四个角各自半径的圆角矩形路径
        /// </summary>
        public static GraphicsPath RoundRect(Rectangle r, int r1, int r2, int r3, int r4)
        {
            GraphicsPath path = new GraphicsPath();
            // An empty rectangle or any radius below 1 falls back to a plain rectangle, so a
            // CornerRadius of 0 gives square corners.
            if (r.Width <= 0 || r.Height <= 0 || r1 < 1 || r2 < 1 || r3 < 1 || r4 < 1)
            {
                path.AddRectangle(r);
                return path;
            }
            // Each corner arc fits a square twice its radius wide, and the path joins the arcs
            // with straight edges, running clockwise from the top-left corner.
            path.AddArc(r.X, r.Y, r1 * 2, r1 * 2, 180, 90);
            path.AddArc(r.Right - r2 * 2, r.Y, r2 * 2, r2 * 2, 270, 90);
            path.AddArc(r.Right - r3 * 2, r.Bottom - r3 * 2, r3 * 2, r3 * 2, 0, 90);
            path.AddArc(r.X, r.Bottom - r4 * 2, r4 * 2, r4 * 2, 90, 90);
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// Vista样式：底色、下半部的前景色渐变、上部高光和边框
        /// </summary>
        public void PaintVistaPanel(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Taking one pixel off the width and height keeps the outline's right and bottom edges
            // inside the control; a panel only 1 pixel wide or tall draws nothing.
            Rectangle r = new Rectangle(0, 0, panel.Width - 1, panel.Height - 1);
            if (r.Width <= 0 || r.Height <= 0)
            {
                return;
            }
            g.SmoothingMode = SmoothingMode.AntiAlias;
            int radius = panel.CornerRadius;
            using (GraphicsPath path = RoundRect(r, radius, radius, radius, radius))
            {
                using (Brush brush = new SolidBrush(panel.BaseColor))
                {
                    g.FillPath(brush, path);
                }
                // This is laid over the base fill, and the foreground goes from alpha 120 at the
                // top to opaque at the bottom.
                using (LinearGradientBrush brush = new LinearGradientBrush(r, Color.FromArgb(120, panel.ForegroundColor), panel.ForegroundColor, LinearGradientMode.Vertical))
                {
                    g.FillPath(brush, path);
                }
                // The highlight band is at most the panel's height, and a height of 0 or less
                // skips it. Its bottom corners use radius 1, so only its top corners follow
                // CornerRadius.
                int height = System.Math.Min(panel.HighlightHeigt, r.Height);
                if (height > 0)
                {
                    Rectangle top = new Rectangle(r.X, r.Y, r.Width, height);
                    using (GraphicsPath topPath = RoundRect(top, radius, radius, 1, 1))
                    using (LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(top.X, top.Y, top.Width, top.Height + 1),
                        Color.FromArgb(160, panel.HighlightColor), Color.FromArgb(40, panel.HighlightColor), LinearGradientMode.Vertical))
                    {
                        g.FillPath(brush, topPath);
                    }
                }
                // The border is drawn last, over both fills.
                using (Pen pen = new Pen(Color.FromArgb(90, Color.Black)))
                {
                    g.DrawPath(pen, path);
                }
            }
        }

        /// <summary>
        /// 圆角样式：以前景色填充圆角区域
        /// </summary>
        public void PaintRoundPanel(PaintEventArgs e)
        {
            Rectangle r = new Rectangle(0, 0, panel.Width - 1, panel.Height - 1);
            if (r.Width <= 0 || r.Height <= 0)
            {
                return;
            }
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            int radius = panel.CornerRadius;
            using (GraphicsPath path = RoundRect(r, radius, radius, radius, radius))
            using (Brush brush = new SolidBrush(panel.ForegroundColor))
            {
                e.Graphics.FillPath(brush, path);
            }
        }
    }
}
