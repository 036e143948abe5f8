/*
 * Declares a callback that reports a sender and a DownloadStateEnum value.
 */
using Melroro.BusinessCommon.Global;
using Melroro.BusinessCommon.Services;

namespace Melroro.BusinessCommon.Services
{
    public delegate void PackDownloadEventHandler(object sender, DownloadStateEnum downloadState);
}
