using System;

namespace Melroro.BusinessCommon.Services
{
    /// <summary>
    /// 试卷文件包服务
    /// </summary>
    public interface IPaperFilePackService
    {

        /// <summary>
        /// 包下载状态改变事件
        /// </summary>
        event PackDownloadEventHandler DownloadStateChanged;

        /// <summary>
        /// 试卷文件包改变事件（从服务端导入客户端时）
        /// </summary>
        event EventHandler PaperFilePackChanged;

        /// <summary>
        /// 试卷文件包导入成功
        /// </summary>
        event EventHandler PaperFilePackImported;

        /// <summary>
        /// 导入试卷文件包
        /// 一层结构
        /// </summary>
        /// <param name="orginalFile"></param>
        /// <param name="systemPwd">系统口令</param>
        void ImportPaperFilePack(String originalFile, String systemPwd);

        /// <summary>
        /// 导出试卷文件包
        /// 一层结构
        /// </summary>
        /// <param name="destFile"></param>
        void ExportPaperFilePack(String destFile);

        /// <summary>
        /// 下载试卷文件包
        /// </summary>
        /// <param name="serverFile"></param>
        /// <param name="localFile"></param>
        /// <param name="systemPwd"></param>
        bool DownloadPaperFilePack(String serverFile, String localFile, String systemPwd);

        /// <summary>
        /// 下载试卷文件包
        /// </summary>
        /// <param name="systemPwd"></param>
        void DownloadPaperFilePack(String organizationId, String systemPwd);

        /// <summary>
        /// 解压试卷文件包第一层
        /// </summary>
        /// <param name="paperFilePath"></param>
        void UnpackPaperFirstLayer(String paperFilePath);

        /// <summary>
        /// 删除试卷文件及目录
        /// </summary>
        void DeletePaperFile();
    }
}
