namespace Melroro.BusinessCommon.Global
{
    /// <summary>
    /// 任务文件类型枚举
    /// </summary>
    public enum TaskFileTypes
    {
        /// <summary>
        /// 考录注册码
        /// </summary>
        GateWayRegister,

        /// <summary>
        /// 机器配置信息
        /// </summary>
        MachineInfo,

        /// <summary>
        /// 实时考生信息
        /// </summary>
        NewExaminee,

        /// <summary>
        /// 考试进度信息
        /// </summary>
        ExamProgress,

        /// <summary>
        /// 答案文件包
        /// </summary>
        AnswerPackage,

        /// <summary>
        /// 机器考试状态信息
        /// </summary>
        MachineState,

        /// <summary>
        /// 场次口令信息
        /// </summary>
        RoundPwd,

        /// <summary>
        /// 答案提交状况信息
        /// </summary>
        AnswerInfo,

        /// <summary>
        /// 考生机器座位信息
        /// </summary>
        ExamineeMachine,

        /// <summary>
        /// 考试分配信息
        /// </summary>
        ExamRecord,

        /// <summary>
        /// 试卷文件包
        /// </summary>
        PaperPackage,

        /// <summary>
        /// 考生信息文件包
        /// </summary>
        ExamineePackage,

        /// <summary>
        /// 考场安排信息
        /// </summary>
        ExamArrange,

        /// <summary>
        /// 考生信息
        /// </summary>
        ExamineeInfo,

        /// <summary>
        /// 文件目录
        /// </summary>
        FileDirectory,

        /// <summary>
        /// 公共信息
        /// </summary>
        CommonFile
    }
}
