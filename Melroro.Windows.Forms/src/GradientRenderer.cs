/*
 * Static helpers that fill a rectangle with a linear gradient drawn on a supplied Graphics.
 * RenderGradient fills a control's client area with two colors. RenderBar builds a three-stop
 * blend that runs from an edge color to a middle color and back, then passes it to RenderBlend.
 * RenderBar and RenderBlend each take either a control, whose client rectangle is filled, or an
 * explicit rectangle. Horizontal direction runs left to right; any other value gives a vertical
 * fill.
 */
namespace Melroro.Windows.Forms
{

    using System.Windows.Forms;
    using System.Drawing.Drawing2D;
    using System.Drawing;
    internal class GradientRenderer
    {

        public static void RenderGradient(Control renderControl, Color startColor, Color endColor,
                                               GradientDirection gradientDirection, Graphics g)
        {
            // The control must have nonzero width and height, since LinearGradientBrush rejects an
            // empty rectangle.
            Rectangle renderRectangle = renderControl.ClientRectangle;
            LinearGradientMode mode = LinearGradientMode.Vertical;
            if (gradientDirection == GradientDirection.Horizontal)
                mode = LinearGradientMode.Horizontal;

            using (LinearGradientBrush brush = new LinearGradientBrush(renderRectangle, startColor, endColor, mode))
            {
                g.FillRectangle(brush, renderRectangle);
            }

        }

        public static void RenderBar(Control renderControl, Color sideColor, Color midColor,
                                               GradientDirection gradientDirection, Graphics g)
        {
            // Stops at 0, 0.5 and 1: in a vertical fill 100 pixels high, sideColor sits at the top
            // and bottom edges and midColor at y = 50.
            float[] positins = new float[3] { 0, 0.5f, 1.0f };
            Color[] colors = new Color[3] { sideColor, midColor, sideColor };
            RenderBlend(renderControl, positins, colors, gradientDirection, g);
        }

        public static void RenderBar(Rectangle renderControlRectangle, Color sideColor, Color midColor,
                                               GradientDirection gradientDirection, Graphics g)
        {
            float[] positins = new float[3] { 0, 0.5f, 1.0f };
            Color[] colors = new Color[3] { sideColor, midColor, sideColor };
            RenderBlend(renderControlRectangle, positins, colors, gradientDirection, g);
        }

        public static void RenderBlend(Control renderControl, 
                                       float[] postions, Color[] colors,
                                       GradientDirection gradientDirection,Graphics g)
        {
            Rectangle renderRectangle = renderControl.ClientRectangle;
            LinearGradientMode mode = LinearGradientMode.Vertical;
            if (gradientDirection == GradientDirection.Horizontal)
                mode = LinearGradientMode.Horizontal;

            // colors and positions must have equal length, with positions starting at 0.0 and
            // ending at 1.0, or setting InterpolationColors throws.
            ColorBlend blend = new ColorBlend();
            blend.Colors = colors;
            blend.Positions = postions;

            using (LinearGradientBrush brush
                = new LinearGradientBrush(renderRectangle,
                                          renderControl.BackColor,
                                          renderControl.BackColor,
                                          mode))
            {
                // Once InterpolationColors is set, the blend determines every color of the fill,
                // so the BackColor given to the constructor does not show.
                brush.InterpolationColors = blend;
                g.FillRectangle(brush, renderRectangle);
            }
        }

        public static void RenderBlend(Rectangle renderControlRectangle,
                                       float[] postions, Color[] colors,
                                       GradientDirection gradientDirection, Graphics g)
        {
            Rectangle renderRectangle = renderControlRectangle;
            LinearGradientMode mode = LinearGradientMode.Vertical;
            if (gradientDirection == GradientDirection.Horizontal)
                mode = LinearGradientMode.Horizontal;

            ColorBlend blend = new ColorBlend();
            blend.Colors = colors;
            blend.Positions = postions;

            using (LinearGradientBrush brush
                = new LinearGradientBrush(renderRectangle,
                                          SystemColors.Control,
                                          SystemColors.Control,
                                          mode))
            {
                // As in the control overload, the blend decides the colors; the rectangle is used
                // as given, and no control is read.
                brush.InterpolationColors = blend;
                g.FillRectangle(brush, renderRectangle);
            }
        }

    }
}
