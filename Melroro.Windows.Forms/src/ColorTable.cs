/*
 * Fixed colors for drawing Vista-style buttons, grouped into normal, selected and pressed sets.
 * Each set has an outer background, an outer border and an inner border. Each set also has a top
 * (North) and a bottom (South) glossy tone, and only the normal set adds a center background.
 */
using System.Drawing;

namespace Melroro.Windows.Forms
{
    /// <summary>
    /// Vista样式按钮的配色表
    /// </summary>
    internal static class ColorTable
    {
        public static readonly Color Text = Color.Black;

        /// <summary>
        /// Normal state; ButtonBgCenter belongs to this set alone, and the selected and pressed
        /// sets define no center color.
        /// </summary>
        public static readonly Color ButtonBgCenter = Color.FromArgb(185, 231, 255);
        public static readonly Color ButtonBgOut = Color.FromArgb(234, 247, 255);
        public static readonly Color ButtonBorderOut = Color.FromArgb(112, 112, 112);
        public static readonly Color ButtonBorderIn = Color.FromArgb(252, 252, 252);
        public static readonly Color ButtonGlossyNorth = Color.FromArgb(250, 250, 250);
        public static readonly Color ButtonGlossySouth = Color.FromArgb(226, 226, 226);

        /// <summary>
        /// Selected state, with the same color roles as the normal set.
        /// </summary>
        public static readonly Color ButtonSelectedBgOut = Color.FromArgb(225, 244, 255);
        public static readonly Color ButtonSelectedBorderOut = Color.FromArgb(60, 127, 177);
        public static readonly Color ButtonSelectedBorderIn = Color.FromArgb(250, 253, 255);
        public static readonly Color ButtonSelectedGlossyNorth = Color.FromArgb(240, 249, 255);
        public static readonly Color ButtonSelectedGlossySouth = Color.FromArgb(206, 237, 255);

        /// <summary>
        /// Pressed state: its outer border and south gloss are darker than in the selected set.
        /// </summary>
        public static readonly Color ButtonPressedBgOut = Color.FromArgb(204, 235, 255);
        public static readonly Color ButtonPressedBorderOut = Color.FromArgb(44, 98, 139);
        public static readonly Color ButtonPressedBorderIn = Color.FromArgb(158, 176, 186);
        public static readonly Color ButtonPressedGlossyNorth = Color.FromArgb(229, 244, 252);
        public static readonly Color ButtonPressedGlossySouth = Color.FromArgb(152, 209, 239);
    }
}
