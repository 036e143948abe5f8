using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Melroro.Windows.Forms
{
    /// <summary>
    /// DwButton的Vista样式绘制，以及自定义颜色（Custom、Flat、ImageAndText、Normal）样式的绘制
    /// </summary>
    internal class VistaButtonRenderer
    {
        private readonly DwButton button;
        private bool glow;
        private bool pressed;

        public VistaButtonRenderer(DwButton button)
        {
            this.button = button;
        }

        /// <summary>
        /// 四个角各自半径的圆角矩形路径
        /// </summary>
        public GraphicsPath RoundRect(Rectangle r, int r1, int r2, int r3, int r4)
        {
            GraphicsPath path = new GraphicsPath();
            if (r.Width <= 0 || r.Height <= 0 || r1 < 1 || r2 < 1 || r3 < 1 || r4 < 1)
            {
                path.AddRectangle(r);
                return path;
            }
            float x = r.X, y = r.Y, w = r.Width, h = r.Height;
            path.AddBezier(x, y + r1, x, y, x + r1, y, x + r1, y);
            path.AddLine(x + r1, y, x + w - r2, y);
            path.AddBezier(x + w - r2, y, x + w, y, x + w, y + r2, x + w, y + r2);
            path.AddLine(x + w, y + r2, x + w, y + h - r3);
            path.AddBezier(x + w, y + h - r3, x + w, y + h, x + w - r3, y + h, x + w - r3, y + h);
            path.AddLine(x + w - r3, y + h, x + r4, y + h);
            path.AddBezier(x + r4, y + h, x, y + h, x, y + h - r4, x, y + h - r4);
            path.CloseFigure();
            return path;
        }

        public void ButtonMouseEnter() { glow = true; }

        public void ButtonMouseLeave() { glow = false; pressed = false; }

        public void ButtonMouseDown() { pressed = true; }

        public void ButtonMouseUp() { pressed = false; }

        /// <summary>
        /// Vista样式：底色、背景图、按钮色、上半部高光、鼠标停留的光晕、边框，再画图片和文字
        /// </summary>
        public void PaintVistaButton(ButtonStatu status, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle r = new Rectangle(0, 0, button.Width - 1, button.Height - 1);
            int radius = button.CornerRadius;
            if (r.Width <= 0 || r.Height <= 0)
            {
                return;
            }

            using (GraphicsPath path = RoundRect(r, radius, radius, radius, radius))
            {
                using (Brush brush = new SolidBrush(button.BaseColor))
                {
                    g.FillPath(brush, path);
                }
                if (button.BackImage != null)
                {
                    g.DrawImage(button.BackImage, r);
                }
                using (LinearGradientBrush brush = new LinearGradientBrush(r, Color.FromArgb(140, button.ButtonColor), button.ButtonColor, LinearGradientMode.Vertical))
                {
                    g.FillPath(brush, path);
                }
                if (glow && !pressed)
                {
                    using (GraphicsPath glowPath = new GraphicsPath())
                    {
                        glowPath.AddEllipse(-r.Width / 4, r.Height / 2, r.Width * 3 / 2, r.Height);
                        using (PathGradientBrush brush = new PathGradientBrush(glowPath))
                        {
                            brush.CenterColor = Color.FromArgb(180, button.GlowColor);
                            brush.SurroundColors = new Color[] { Color.FromArgb(0, button.GlowColor) };
                            g.SetClip(path);
                            g.FillPath(brush, glowPath);
                            g.ResetClip();
                        }
                    }
                }
                if (button.ButtonStyle == Style.Default)
                {
                    Rectangle top = new Rectangle(r.X, r.Y, r.Width, r.Height / 2);
                    using (GraphicsPath topPath = RoundRect(top, radius, radius, 1, 1))
                    using (LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(top.X, top.Y, top.Width, top.Height + 1),
                        Color.FromArgb(pressed ? 60 : 150, button.HighlightColor), Color.FromArgb(pressed ? 10 : 40, button.HighlightColor), LinearGradientMode.Vertical))
                    {
                        g.FillPath(brush, topPath);
                    }
                }
                if (pressed || status == ButtonStatu.Pressed && glow)
                {
                    using (Brush brush = new SolidBrush(Color.FromArgb(50, Color.Black)))
                    {
                        g.FillPath(brush, path);
                    }
                }
                using (Pen pen = new Pen(Color.FromArgb(100, Color.Black)))
                {
                    g.DrawPath(pen, path);
                }
            }
            DrawImageAndText(button, g, new Rectangle(0, 0, button.Width, button.Height));
        }

        /// <summary>
        /// 自定义颜色的样式：Normal以ForgroundColor填充，其他以BaseColor（ImageAndText为浅色）填充，再画图片和文字
        /// </summary>
        public void PaintFlatButton(ButtonStyle style, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle r = new Rectangle(0, 0, button.Width - 1, button.Height - 1);
            if (r.Width <= 0 || r.Height <= 0)
            {
                return;
            }
            Color fill = style == ButtonStyle.Normal ? button.ForgroundColor
                : style == ButtonStyle.ImageAndText ? Color.FromArgb(236, 249, 255) : button.BaseColor;
            if (fill == Color.Transparent)
            {
                fill = button.BaseColor;
            }
            if (glow)
            {
                fill = pressed ? ControlPaint.Dark(fill, 0.1f) : ControlPaint.Light(fill, 0.3f);
            }
            int radius = button.CornerRadius;
            using (GraphicsPath path = RoundRect(r, radius, radius, radius, radius))
            {
                using (Brush brush = new SolidBrush(fill))
                {
                    g.FillPath(brush, path);
                }
                if (button.BackImage != null)
                {
                    g.DrawImage(button.BackImage, r);
                }
                if (style != ButtonStyle.Flat)
                {
                    using (Pen pen = new Pen(ControlPaint.Dark(fill, 0.2f)))
                    {
                        g.DrawPath(pen, path);
                    }
                }
            }
            DrawImageAndText(button, g, new Rectangle(0, 0, button.Width, button.Height));
        }

        /// <summary>
        /// 按ImageAlign画图片（ImageSize大小），按TextAlign画文字
        /// </summary>
        internal static void DrawImageAndText(DwButton button, Graphics g, Rectangle r)
        {
            r.Inflate(-4, -2);
            if (button.Image != null)
            {
                Size size = button.ImageSize;
                Rectangle imageRect = new Rectangle(Align(r, size, button.ImageAlign), size);
                g.DrawImage(button.Image, imageRect);
            }
            if (string.IsNullOrEmpty(button.Text))
            {
                return;
            }
            using (StringFormat sf = new StringFormat())
            using (Brush brush = new SolidBrush(button.Enabled ? button.ForeColor : SystemColors.GrayText))
            {
                sf.Alignment = Horizontal(button.TextAlign);
                sf.LineAlignment = Vertical(button.TextAlign);
                g.DrawString(button.Text, button.Font, brush, r, sf);
            }
        }

        private static Point Align(Rectangle r, Size size, ContentAlignment align)
        {
            StringAlignment h = Horizontal(align), v = Vertical(align);
            int x = h == StringAlignment.Near ? r.X : h == StringAlignment.Far ? r.Right - size.Width : r.X + (r.Width - size.Width) / 2;
            int y = v == StringAlignment.Near ? r.Y : v == StringAlignment.Far ? r.Bottom - size.Height : r.Y + (r.Height - size.Height) / 2;
            return new Point(x, y);
        }

        private static StringAlignment Horizontal(ContentAlignment align)
        {
            if ((align & (ContentAlignment.TopLeft | ContentAlignment.MiddleLeft | ContentAlignment.BottomLeft)) != 0) return StringAlignment.Near;
            if ((align & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0) return StringAlignment.Far;
            return StringAlignment.Center;
        }

        private static StringAlignment Vertical(ContentAlignment align)
        {
            if ((align & (ContentAlignment.TopLeft | ContentAlignment.TopCenter | ContentAlignment.TopRight)) != 0) return StringAlignment.Near;
            if ((align & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0) return StringAlignment.Far;
            return StringAlignment.Center;
        }
    }
}
