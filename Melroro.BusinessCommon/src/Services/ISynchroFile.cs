/*
 * Pairs each sync operation with a Once variant, covering single or batched transaction files,
 * file paths, and examinee and paper packages.
 */
using Melroro.Common.Util.Files;

namespace Melroro.BusinessCommon.Services
{
    public interface ISynchroFile
    {
        /// <summary>
        /// 同步文件
        /// </summary>
        /// <param name="file"></param>
        void SynchroFile(ITransactionFile file);

        /// <summary>
        /// Path-based overload of SynchroFile.
        /// </summary>
        void SynchroFile(string filePath);

        /// <summary>
        /// 执行一次,不加入队列
        /// </summary>
        /// <param name="file"></param>
        void SynchroFileOnce(ITransactionFile file);

        void SynchroFilesOnce(ITransactionFile[] files);

        void SynchroFileOnce(string filePath);

        void SynchroExamineePackage();

        void SynchroExamineePackageOnce();

        void SynchroPaperPackage();

        void SynchroPaperPackageOnce();

        void SynchroServerInfo();

        /// <summary>
        /// Overload that takes an explicit ip and port.
        /// </summary>
        void SynchroServerInfo(string ip, string port);
    }
}
