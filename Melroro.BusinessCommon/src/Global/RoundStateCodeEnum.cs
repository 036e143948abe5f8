using System.ComponentModel;

namespace Melroro.BusinessCommon.Global
{
    /// <summary>
    /// 场次状态枚举
    /// </summary>
    public enum RoundStateCodeEnum
    {
        /// <summary>
        /// 初始状态
        /// </summary>
        [Description("初始")]
        InitState = -1,

        /// <summary>
        /// 入场状态
        /// </summary>
        [Description("入场")]
        RoundInState = 0,

        /// <summary>
        /// 考试中状态
        /// </summary>
        [Description("在考")]
        ExamingState = 1,

        /// <summary>
        /// 考试结束状态
        /// </summary>
        [Description("结束")]
        EndState = 2
    }
}
