namespace Melroro.Windows.Forms
{
    /// <summary>
    /// 渐变方向
    /// </summary>
    public enum GradientDirection
    {
        Vertical,
        Horizontal
    }
}
