namespace Melroro.BusinessCommon.Services
{
    public interface ISystemService
    {
        /// <summary>
        /// 删除没有作答的文件目录
        /// </summary>
        void DeleteDataDirectoryNoAnswer();

        /// <summary>
        /// 把答题文件目录打包:打包后把答题文件目录删除
        /// </summary>
        void PackDataDirectory();

        /// <summary>
        /// 把linshi文件解包到答题文件目录
        /// </summary>
        void UnPackDataDirectory();

        /// <summary>
        /// 把答题文件目录删除
        /// </summary>
        void DeleteDataDirectory();

        /// <summary>
        /// Takes a file name for the backup, while the other members act on the answer file
        /// directory.
        /// </summary>
        void BakRunData(string fileName);
    }
}
