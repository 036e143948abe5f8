/*
 * Read-only queries about the current machine room: its Organization record, its id, and the Room
 * entries taken from the servers section of the configuration file.
 */
using System.Collections.Generic;
using Melroro.BusinessCommon.Models.Files.RoomInfo;
using Melroro.BusinessCommon.Models.Files.MachineState;
using Melroro.BusinessCommon.Models.Files.OrganizationInfo;

namespace Melroro.BusinessCommon.Services
{
    public interface IRExamInfoService
    {
        /// <summary>
        /// 得到当前机房的机房信息
        /// </summary>
        Organization GetOrganization();

        /// <summary>
        /// 得到当前机房的id
        /// </summary>
        string GetOrganizationId();

        /// <summary>
        /// 得到配置文件中servers 节点的room的相关属性信息
        /// </summary>
        List<Room> GetRoomList();
    }
}
