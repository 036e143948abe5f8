using System;

namespace Melroro.BusinessCommon.Services
{
    /// <summary>
    /// 考试文件包服务
    /// </summary>
    public interface IExamFilePackService
    {


        /// <summary>
        /// 包下载状态改变事件
        /// </summary>
        event PackDownloadEventHandler DownloadStateChanged;

        /// <summary>
        /// 试卷文件包改变事件（从服务端导入客户端时）
        /// </summary>
        event EventHandler ExamFilePackChanged;

        /// <summary>
        /// 试卷文件包导入成功
        /// 不支持单机Http通信
        /// </summary>
        event EventHandler ExamFilePackImported;

        /// <summary>
        /// 导入考试文件包
        /// </summary>
        /// <param name="orginalFile">原始文件</param>
        /// <returns>返回系统口令密文</returns>
        String ImportExamFilePack(String orginalFile);

        /// <summary>
        /// 导出考试文件包
        /// </summary>
        /// <param name="destFile"></param>
        void ExportExamFilePack(String destFile);

        /// <summary>
        /// 下载考务文件包
        /// </summary>
        /// <param name="serverFile"></param>
        /// <param name="localFile"></param>
        bool DownloadExamFilePack(String serverFile, String localFile);


        /// <summary>
        /// 下载考试文件包
        /// </summary>
        void DownloadExamFilePack();

        /// <summary>
        /// 删除考试文件及目录
        /// </summary>
        void DeleteExamFile();

    }
}
