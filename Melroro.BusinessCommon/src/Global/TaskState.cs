namespace Melroro.BusinessCommon.Global
{
    /// <summary>
    /// 任务状态
    /// </summary>
    public enum TaskState
    {
        /// <summary>
        /// 进行中
        /// </summary>
        Doing,

        /// <summary>
        /// 成功
        /// </summary>
        Success,
        /// <summary>
        /// 失败
        /// </summary>
        Failed,

        /// <summary>
        /// 需要重新处理
        /// </summary>
        Rehandle
    }
}
