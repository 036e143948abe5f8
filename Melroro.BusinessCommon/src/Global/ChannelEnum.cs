namespace Melroro.BusinessCommon.Global
{
    /// <summary>
    /// 信道枚举
    /// </summary>
    public enum ChannelEnum
    {
        ///<summary>
        /// Tcp
        /// </summary>
        Tcp = 0,

        /// <summary>
        /// Http
        /// </summary>
        Http = 1,

        /// <summary>考试机的通道（Http）</summary>
        ExamClient = 2
    }
}
