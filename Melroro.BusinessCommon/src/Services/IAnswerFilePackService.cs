using System;
using System.Collections.Generic;

namespace Melroro.BusinessCommon.Services
{
    /// <summary>
    /// Export, repeat-file lookup and GetAnswerFile all take the same roundId and examineeId pair.
    /// To mean every examinee, pass examineeId as the literal "ALLCANIDATE", spelled exactly so.
    /// </summary>
    public interface  IAnswerFilePackService
    {
        /// <summary>
        /// 导出答案文件包（Gateway)
        /// </summary>
        /// <param name="roundId">场次编号</param>
        /// <param name="examineeId">考生编号，需要全部文件传“ALLCANIDATE”</param>
        /// <param name="packName">打包文件名</param>
        /// <returns></returns>
        void ExportAnswerFilePack(string roundId, string examineeId, string packName);

        /// <summary>
        /// 导入客户端答案文件包（Gateway)
        /// </summary>
        /// <param name="packName">打包文件名</param>
        /// <returns></returns>
        Dictionary<String, Object> ImportClientAnswerFilePack(string packName);

        /// <summary>
        /// 获取重复答案文件信息（Gateway)
        /// 需要把场次编号和考生编号传过来，是为了防止导入 另外一个场次的考生的答案文件
        /// </summary>
        /// <param name="packName"></param>
        /// <param name="roundId"></param>
        /// <param name="examineeId"></param>
        /// <returns></returns>
        String GetRepeatFileListInfo(string roundId, string examineeId, string packName);

        /// <summary>
        /// Same roundId and examineeId pair as ExportAnswerFilePack.
        /// </summary>
        Dictionary<String, String> GetAnswerFile(string roundId, string examineeId);

        /// <summary>
        /// 删除测试场次的答案文件（Gateway)
        /// </summary>
        void DelTestRoundAnswer();
    }
}
