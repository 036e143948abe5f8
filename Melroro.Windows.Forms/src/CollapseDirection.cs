/*
 * Names the two directions in which a collapsible area folds.
 */
namespace Melroro.Windows.Forms
{
    /// <summary>
    /// 折叠方向
    /// </summary>
    public enum CollapseDirection
    {
        Vertical,
        Horizontal
    }
}
