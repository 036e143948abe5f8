namespace Melroro.BusinessCommon.Global
{
    /// <summary>
    /// 提示信息类型
    /// </summary>
    public enum TipMessageType
    {
        /// <summary>
        /// 调整考试时间
        /// </summary>
        AdjustTime,

        /// <summary>
        /// 处理作弊
        /// </summary>
        DealCheat,

        /// <summary>
        /// Implicitly 2 and 3, so inserting members above shifts these values.
        /// </summary>
        Information,

        Important
    }
}
