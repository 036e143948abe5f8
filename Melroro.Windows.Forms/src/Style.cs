namespace Melroro.Windows.Forms
{
    /// <summary>
    /// Vista样式按钮的效果
    /// </summary>
    public enum Style
    {
        /// <summary>玻璃高光效果</summary>
        Default,
        /// <summary>无高光的平面效果</summary>
        Flat
    }
}
