namespace Melroro.Windows.Forms
{
    /// <summary>
    /// 面板样式
    /// </summary>
    public enum PanelStyle
    {
        /// <summary>默认（可渐变）</summary>
        Default,
        /// <summary>Vista效果</summary>
        Vista,
        /// <summary>普通</summary>
        Common,
        /// <summary>圆角</summary>
        Round,
        /// <summary>圆角（同Round）</summary>
        Rounded
    }
}
