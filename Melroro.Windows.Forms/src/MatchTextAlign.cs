namespace Melroro.Windows.Forms
{
    /// <summary>
    /// 查找时的匹配方式
    /// </summary>
    public enum MatchTextAlign
    {
        /// <summary>匹配开头</summary>
        Left,
        /// <summary>匹配结尾</summary>
        Right,
        /// <summary>包含即匹配</summary>
        Full
    }
}
