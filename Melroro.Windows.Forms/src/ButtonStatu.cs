/*
 * Lists the mouse states in which a button can be drawn.
 */
namespace Melroro.Windows.Forms
{
    /// <summary>
    /// 按钮的鼠标状态
    /// </summary>
    public enum ButtonStatu
    {
        Normal,
        Hover,
        Pressed,
        Selected
    }
}
