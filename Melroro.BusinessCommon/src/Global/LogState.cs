namespace Melroro.BusinessCommon.Global
{
    /// <summary>
    /// 日志状态
    /// </summary>
    public enum LogState
    {
        /// <summary>
        /// 成功
        /// </summary>
        Success=0,

        /// <summary>
        /// 失败
        /// </summary>
        Failed=1,

        /// <summary>
        /// 无
        /// </summary>
        None=2
    }
}
