namespace Melroro.Windows.Forms
{
    /// <summary>
    /// 按钮外观样式
    /// </summary>
    public enum ButtonStyle
    {
        /// <summary>XP样式</summary>
        Xp,
        /// <summary>XP样式（同Xp）</summary>
        XP = Xp,
        /// <summary>Vista样式</summary>
        Vista,
        /// <summary>系统样式</summary>
        System,
        /// <summary>自定义颜色（BaseColor）的按钮</summary>
        Custom,
        /// <summary>平面按钮（BaseColor）</summary>
        Flat,
        /// <summary>图片和文字</summary>
        ImageAndText,
        /// <summary>普通按钮（ForgroundColor填充）</summary>
        Normal
    }
}
