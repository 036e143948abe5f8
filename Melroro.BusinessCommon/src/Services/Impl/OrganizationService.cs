/*
 * Resolves organization names for a room by reading the organization info file from CommonFile on
 * each call. Every public method first finds the organization linked to the room. It then returns
 * that organization's name, or passes its OrgID to the file to get the area or point organization
 * and returns that name. An empty string is returned whenever a lookup gives null, so callers
 * cannot tell a missing room from a missing related organization.
 */
using Melroro.BusinessCommon.Models.Files.ExamArrange;
using Melroro.BusinessCommon.Models.Files.OrganizationInfo;
using Melroro.BusinessCommon.Models.Files.RoomInfo;
using Melroro.BusinessCommon.Global;


namespace Melroro.BusinessCommon.Services.Impl
{
    public class OrganizationService : IOrganizationService
    {
        /// <summary>
        /// 根据考场Id获取地县一级单位的名称
        /// </summary>
        /// <param name="roomId"></param>
        /// <returns></returns>
        public string GetAreaOrganizationName(string roomId)
        {
            Organization finaleOrg = GetFinaleOrganization(roomId);
            if (finaleOrg == null)
            {
                return "";
            }

            // The file is read from CommonFile again here, so this lookup uses whatever file
            // CommonFile holds at the moment of the call.
            OrganizationInfo orgInfo = CommonFile.OrganizationInfoFile;
            Organization areaOrg = orgInfo.GetAreaOrganization(finaleOrg.OrgID);
            if (areaOrg != null)
            {
                return areaOrg.OrgName;
            }
            else
            {
                return  "";
            }
        }
        /// <summary>
        /// 根据考场Id获取单位的名称
        /// </summary>
        /// <param name="roomId"></param>
        /// <returns></returns>
        public string GetPointOrganizationName(string roomId)
        {
            Organization finaleOrg = GetFinaleOrganization(roomId);
            if (finaleOrg == null)
            {
                return "";
            }

            OrganizationInfo orgInfo = CommonFile.OrganizationInfoFile;
            Organization pointOrg = orgInfo.GetPointOrganization(finaleOrg.OrgID);
            if (pointOrg != null)
            {
                return pointOrg.OrgName;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 根据考场Id获取考场的单位的名称
        /// </summary>
        /// <param name="roomId"></param>
        /// <returns></returns>
        public string GetFinalOrganizationName(string roomId)
        {
            Organization finaleOrg = GetFinaleOrganization(roomId);
            if (finaleOrg != null)
            {
                return finaleOrg.OrgName;
            }
            else
            {
                return "";
            }
        }



        /// <summary>
        /// Shared first step of all three public methods. It returns whatever
        /// GetOrganizationByRoomId gives, including null.
        /// </summary>
        private Organization GetFinaleOrganization(string roomId)
        {
            OrganizationInfo orgInfo = CommonFile.OrganizationInfoFile;
            Organization finaleOrg = orgInfo.GetOrganizationByRoomId(roomId);
            return finaleOrg;
        }
    }
}
