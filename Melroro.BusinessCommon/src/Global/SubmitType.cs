namespace Melroro.BusinessCommon.Global
{
    /// <summary>
    /// 答卷是否已交卷（AnswerFile.Submit）
    /// </summary>
    public enum SubmitType
    {
        /// <summary>已交卷</summary>
        Yes = 1
    }
}
