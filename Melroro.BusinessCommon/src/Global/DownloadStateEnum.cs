namespace Melroro.BusinessCommon.Global
{
    /// <summary>
    /// 下载状态
    /// </summary>
    public enum DownloadStateEnum
    {
        /// <summary>
        /// 下载中
        /// </summary>
        Downloading = 0,

        /// <summary>
        /// 解压中
        /// </summary>
        Decompressing = 1,

        /// <summary>
        /// 失败
        /// </summary>
        Failed = 2,


        /// <summary>
        /// 成功
        /// </summary>
        Success = 3,

        /// <summary>下载结束但数据不完整（同Failed）</summary>
        DownloadFinished = Failed,

        /// <summary>数据完整（同Success）</summary>
        Finished = Success

    }
}
