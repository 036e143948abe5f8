namespace Melroro.Windows.Forms
{
    /// <summary>
    /// DwTextBox的值类型
    /// </summary>
    public enum Types
    {
        /// <summary>未指定：值为输入的文本</summary>
        None,
        /// <summary>普通：值为去掉首尾空格的文本</summary>
        Normal,
        /// <summary>字符串：值为输入的文本</summary>
        String
    }
}
