namespace Melroro.BusinessCommon.Global
{
    /// <summary>
    /// 日志类型
    /// </summary>
    public enum LogType
    {
        /// <summary>
        /// 监考教师操作
        /// </summary>
        Instruction=0,

        /// <summary>
        /// 考务文件安装包下载
        /// </summary>
        Download=1,

        /// <summary>
        /// 答案包上传
        /// </summary>
        Upload=2,

        /// <summary>
        /// 其他操作
        /// </summary>
        Other=3
    }
}
