namespace Melroro.Windows.Forms
{
    /// <summary>
    /// 消息框的按钮样式
    /// </summary>
    public enum MessageButtonStyle
    {
        OK,
        OKCancel,
        Cancel
    }
}
