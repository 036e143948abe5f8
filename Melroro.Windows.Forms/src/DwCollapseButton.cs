/*
 * A button that paints its own face: a filled triangle near the right edge whose direction shows
 * the collapse state and orientation. When collapsed, it also draws a right-aligned hint text to
 * the left of the triangle. Every property setter invalidates the control, so a change repaints at
 * once. Mouse enter and leave toggle IsMouseOver, which switches the arrow to the hot-track color.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Melroro.Windows.Forms
{
    /// <summary>
    /// DwCollapseGroupBox的折叠按钮：按折叠方向和状态画出箭头和折叠提示文字
    /// </summary>
    public class DwCollapseButton : Button
    {
        private bool isCollapse;
        private bool isMouseOver;
        private CollapseDirection collapseDirection;
        private string collapseText = "";

        public DwCollapseButton()
        {
            // UserPaint hands all drawing to OnPaint, and double buffering keeps the repaints
            // caused by hover changes from flickering.
            SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
        }

        [DefaultValue(false)]
        public bool IsCollapse
        {
            get { return isCollapse; }
            set { isCollapse = value; Invalidate(); }
        }

        [DefaultValue(false)]
        public bool IsMouseOver
        {
            get { return isMouseOver; }
            set { isMouseOver = value; Invalidate(); }
        }

        [DefaultValue(typeof(CollapseDirection), "Vertical")]
        public CollapseDirection CollapseDirection
        {
            get { return collapseDirection; }
            set { collapseDirection = value; Invalidate(); }
        }

        [DefaultValue("")]
        public string CollapseText
        {
            get { return collapseText; }
            set { collapseText = value; Invalidate(); }
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            IsMouseOver = true;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            IsMouseOver = false;
            base.OnMouseLeave(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Only the background comes from the base class; the normal button face and text are
            // not drawn.
            base.OnPaintBackground(e);
            // Half the arrow size, with the height capped at 12: a 30-pixel-tall button gives 6, a
            // 9-pixel one gives 4.
            int size = System.Math.Min(Height, 12) / 2;
            // The arrow center sits size plus 3 pixels in from the right edge, halfway down; a
            // width of 100 with size 6 puts it at x 91.
            Point c = new Point(Width - size - 3, Height / 2);
            Point[] arrow;
            if (collapseDirection == CollapseDirection.Vertical)
            {
                // Vertical: collapsed points down (flat top, tip below the center), expanded
                // points up.
                arrow = isCollapse
                    ? new[] { new Point(c.X - size, c.Y - size / 2), new Point(c.X + size, c.Y - size / 2), new Point(c.X, c.Y + size / 2) }
                    : new[] { new Point(c.X - size, c.Y + size / 2), new Point(c.X + size, c.Y + size / 2), new Point(c.X, c.Y - size / 2) };
            }
            else
            {
                // Horizontal: collapsed points right, expanded points left.
                arrow = isCollapse
                    ? new[] { new Point(c.X - size / 2, c.Y - size), new Point(c.X - size / 2, c.Y + size), new Point(c.X + size / 2, c.Y) }
                    : new[] { new Point(c.X + size / 2, c.Y - size), new Point(c.X + size / 2, c.Y + size), new Point(c.X - size / 2, c.Y) };
            }
            // The hover color applies to the arrow only; the hint text always uses ForeColor.
            using (Brush brush = new SolidBrush(isMouseOver ? SystemColors.HotTrack : ForeColor))
            {
                e.Graphics.FillPolygon(brush, arrow);
                if (isCollapse && !string.IsNullOrEmpty(collapseText))
                {
                    // The text box runs from the left edge to 2 pixels left of the arrow, and text
                    // that is too long ends in an ellipsis.
                    TextRenderer.DrawText(e.Graphics, collapseText, Font, new Rectangle(0, 0, c.X - size - 2, Height), ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                }
            }
        }
    }
}
