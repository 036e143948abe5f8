namespace Melroro.BusinessCommon.Global
{
    public enum StateCodeEnum
    {
        /// <summary>
        /// 初始状态
        /// </summary>
        InitState = -1,

        /// <summary>
        /// 考生状态-开考等待
        /// </summary>
        WaitingState = 0,

        /// <summary>
        /// 考生状态-考试中
        /// </summary>
        ExamingState=1,

        /// <summary>
        /// 考生状态-交卷
        /// </summary>
        SubmitState = 2
    }
}
