namespace Melroro.BusinessCommon.Global
{
    /// <summary>
    /// 考试是否交卷
    /// 考试完毕后是否交卷枚举
    /// </summary>
    public enum SubmitAnswerPaperEnum
    {
        /// <summary>
        /// 考试完毕后未交卷
        /// </summary>
        UnSubmit=0,//考试完毕后未交卷
        /// <summary>
        /// 考试完毕后已交卷
        /// </summary>
        Submit=1//考试完毕后已交卷
    }
}
