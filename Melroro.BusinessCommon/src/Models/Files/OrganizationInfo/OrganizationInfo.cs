/*
 * Holds an organization tree read from XML and answers lookups over it. Top-level nodes sit in
 * OrganizationList, each Organization carries its own child list, and a node with no children
 * counts as a final (leaf) unit. Two recursive walks feed the lookups: GetFinalOrganization
 * gathers leaves into finalList, and GetAllOrganization gathers every node into allOrgList. Both
 * lists are instance fields that are never cleared, so nodes gathered by one call stay in later
 * results, and each call returns the same list object. Id lookups go through GetAllOrganization,
 * and room lookups first resolve the room through the shared room file.
 */
using System;
using System.Collections.Generic;

using System.Xml.Serialization;
using Melroro.Common.Util.Files;
using Melroro.BusinessCommon.Global;
using Melroro.BusinessCommon.Models.Files.RoomInfo;
using System.Collections.Generic;


namespace Melroro.BusinessCommon.Models.Files.OrganizationInfo
{
    [Serializable]
    [XmlRootAttribute(IsNullable = false)]
    [XmlType(AnonymousType = true)]
    public class OrganizationInfo : FileBase
    {
        /// <summary>
        /// Top-level nodes as deserialized. This stays null until the serializer or a caller
        /// assigns it, which is why several public methods test it before walking the tree.
        /// </summary>
        private List<Organization> organizationList;
        //使用一个新的链表，用来存储所有的组织机构，避免递归调用的重复添加
        private List<Organization> allOrgList = new List<Organization>();


        /// <summary>
        /// Leaf accumulator for GetFinalOrganization. Its Contains checks keep a leaf from
        /// appearing twice, even when the same node object is reached again on a later call.
        /// </summary>
        private List<Organization> finalList = new List<Organization>();
        /// <remarks/>
        [XmlElement("Organization")]
        public List<Organization> OrganizationList
        {
            get
            {
                return this.organizationList;
            }
            set
            {
                this.organizationList = value;
            }
        }

        /// <summary>
        /// Returns the first leaf in depth-first order. Example: top node R with children A
        /// (children A1, A2) and B gives finalList [A1, A2, B], so A1 is returned. Because
        /// finalList persists, a leaf gathered by any earlier call keeps its earlier place.
        /// </summary>
        public Organization GetCurrentOrganization()
        {
            //判断请求是否为空
            if (this.organizationList == null || this.organizationList.Count <= 0)
            {
                return null;
            }

            Organization org = this.organizationList[0];
            List<Organization> tempList = GetFinalOrganization(organizationList);

            if (tempList == null || tempList.Count <= 0)
            {
                return null;
            }

            return tempList[0];
        }

        /// <summary>
        /// 根据机构ID获取组织机构对象
        /// </summary>
        /// <param name="orgId">""</param>
        /// <returns>Organization</returns>
        public Organization GetOrganizationById(string orgId)
        {
            //判断请求是否为空
            if (this.organizationList == null || this.organizationList.Count <= 0)
            {
                return null;
            }
            // Searches a pre-order list of every node, and the first node whose OrgID equals orgId
            // wins. For the tree R, A(A1, A2), B the search order is R, A, A1, A2, B.
            List<Organization> org = GetAllOrganization(organizationList);
            foreach (Organization o in org)
            {
                if (orgId.Equals(o.OrgID))
                {
                    return o;
                }

            }
            return null;
        }


        /// <summary>
        /// 递归获取直管单位即最后一层组织机构节点
        /// </summary>
        /// <param name="orgList">""</param>
        /// <returns>List<Organization></returns>
        public List<Organization> GetFinalOrganization(List<Organization> orgList)
        {
            // Recurses into each node that has children and adds only childless nodes, left to
            // right. Count is read on every node's OrganizationList, so each node needs a non-null
            // list. The orgList argument only picks where the walk starts; the result is always
            // the shared finalList.
            foreach (Organization temp in orgList)
            {
                //根据是否有子节点判断是否是叶子节点
                if (temp.OrganizationList.Count > 0)
                {
                    GetFinalOrganization(temp.OrganizationList);
                }
                else
                {
                    if (!this.finalList.Contains(temp))
                    {
                        this.finalList.Add(temp);
                    }
                }
            }

            return this.finalList;
        }

        /// <summary>
        /// Follows the same walk as GetFinalOrganization but adds each node before visiting its
        /// children, which gives pre-order. Parents and leaves both land in the shared allOrgList,
        /// and Contains skips nodes already present.
        /// </summary>
        public List<Organization> GetAllOrganization(List<Organization> orgList)
        {

            foreach (Organization temp in orgList)
            {
                if (temp.OrganizationList.Count > 0)
                {
                    if (!allOrgList.Contains(temp))
                    {
                        allOrgList.Add(temp);
                    }
                    GetAllOrganization(temp.OrganizationList);
                }
                else
                {
                    if (!allOrgList.Contains(temp))
                    {
                        allOrgList.Add(temp);
                    }
                }
            }
            return allOrgList;
        }

        /// <summary>
        /// 根据试室号获取所属单位
        /// </summary>
        /// <param name="roomId">""</param>
        /// <returns>Organization</returns>
        public Organization GetOrganizationByRoomId(string roomId)
        {
            // Resolves the room through the shared room file, then looks up the organization by
            // the room's OrgID. An unknown room gives null.
            Room r = CommonFile.RoomInfoFile.GetRoomById(roomId);
            if (r != null)
            {
                return GetOrganizationById(r.OrgID);
            }
            return null;

        }

        /// <summary>
        /// 获取所有直管单位列表
        /// </summary>
        public List<Organization> GetAllFinalOrganization()
        {
            //判断请求是否为空
            if (this.organizationList == null || this.organizationList.Count <= 0)
            {
                return null;
            }

            List<Organization> tempList = GetFinalOrganization(organizationList);

            if (tempList == null || tempList.Count <= 0)
            {
                return null;
            }

            return tempList;
        }  /// <summary>
        /// 修改机构名
        /// </summary>
        /// <param name="org">""</param>
        public void UpdateOrgNameById(Organization org)
        {
            //判断请求是否为空
            if (this.organizationList == null || this.organizationList.Count <= 0)
            {
                return;
            }

            Organization organization = GetOrganizationById(org.OrgID);
            if (organization != null)
            {
                // Writes into the node held in the tree, so every list that holds that node sees
                // the new name.
                organization.OrgName = org.OrgName;
            }

        }

        /// <summary>
        /// 添加总场次数和总试室数
        /// </summary>
        /// <param name="org">""</param>
        public void SetRoomNumAndRoundNum(Organization org, int roomNum, int roundNum)
        {
            //判断请求是否为空
            if (this.organizationList == null || this.organizationList.Count <= 0)
            {
                return;
            }

            Organization organization = GetOrganizationById(org.OrgID);
            // The counts are appended to the caller's OrgName, not the stored one. Example:
            // OrgName "X" with 5 rooms and 12 rounds becomes "X{试室数：5，场次数：12}" on the tree node.
            string newOrgName = org.OrgName + "{试室数：" + roomNum + "，场次数：" + roundNum + "}";
            organization.OrgName = newOrgName;
        }

        /// <summary>
        /// 获取机构树第二层(即区域机关)
        /// </summary>
        /// <returns></returns>
        public Organization GetAreaOrganization(string orgId)
        {
            // Matches orgId only among fourth-level nodes (top, area, point, then sub) and returns
            // the second-level ancestor of the first match. An id found at any other depth gives
            // null.
            foreach (Organization massterorg in organizationList)
            {
                foreach (Organization areaOrg in massterorg.OrganizationList)
                {
                    foreach (Organization pointOrg in areaOrg.OrganizationList)
                    {
                        foreach (Organization subOrg in pointOrg.OrganizationList)
                        {
                            if (subOrg.OrgID == orgId)
                            {
                                return areaOrg;
                            }
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 获取机构树第三层(即点机关)
        /// </summary>
        /// <returns></returns>
        public Organization GetPointOrganization(string orgId)
        {
            // Uses the same four-level scan as GetAreaOrganization but returns the third-level
            // parent of the matching node instead.
            foreach (Organization massterorg in organizationList)
            {
                foreach (Organization areaOrg in massterorg.OrganizationList)
                {
                    foreach (Organization pointOrg in areaOrg.OrganizationList)
                    {
                        foreach (Organization subOrg in pointOrg.OrganizationList)
                        {
                            if (subOrg.OrgID == orgId)
                            {
                                return pointOrg;
                            }
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 统计单位编码
        /// </summary>
        /// <param name="unicodeMap"></param>
        public void CountUniquecode(Dictionary<string, int> unicodeMap)
        {
            if (unicodeMap == null)
            {
                return;
            }

            if (this.organizationList == null || this.organizationList.Count == 0)
            {
                return;
            }

            // Each top-level organization counts into the caller's map through its own
            // CountUniquecode. A null map or an empty tree leaves the map untouched.
            foreach (Organization org in this.organizationList)
            {
                org.CountUniquecode(unicodeMap);
            }
        }
    }
}
