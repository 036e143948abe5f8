/*
 * Gives the examinee machine states the numbers -1 to 2 and adds Chinese and English alias names
 * for each of them.
 */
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
        SubmitState = 2,

        /// <summary>
        /// Aliases share their target's value, so Enum.ToString or parsing a number may yield any
        /// alias name instead of the primary one.
        /// </summary>
        初始化 = InitState,

        Any = InitState,

        待考 = WaitingState,

        Startup = WaitingState,

        在考 = ExamingState,

        Examing = ExamingState,

        答题状态 = ExamingState,

        交卷 = SubmitState,

        交卷状态 = SubmitState,

        Submit = SubmitState
    }
}
