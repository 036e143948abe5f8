/*
 * Holds the organisation entries read from XML and finds one by its ID with a linear scan of
 * OrgList.
 */
using System;
using System.Collections.Generic;
using Melroro.Common.Util.Files;
using Melroro.Common.Util;
using System.Xml.Serialization;

namespace Melroro.BusinessCommon.Models.Files.OrgInfo
{
    /// <summary>
    /// 机构信息文件类
    /// </summary>
    [Serializable]
    [XmlRoot(IsNullable = false)]
    [XmlType(AnonymousType = true)]
    public class OrgInfo : FileBase
    {
        private List<Org> orgList;

        /// <summary>
        /// 机构配置列表
        /// </summary>
        [XmlElement("Org")]
        public List<Org> OrgList
        {
            get { return orgList; }
            set { orgList = value; }
        }

        /// <summary>
        /// 根据机构ID获取机构对象
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Org GetOrgById(string id)
        {
            // A null or empty ID, a null list or no match all return null. Null entries are
            // skipped, and the first entry whose OrgId equals id by ordinal string comparison
            // wins.
            if (StringUtil.IsNullOrEmpty(id))
            {
                return null;
            }
            if (this.orgList == null)
            {
                return null;
            }
            foreach (Org org in this.orgList)
            {
                if (org != null && org.OrgId == id)
                {
                    return org;
                }
            }
            return null;
        }
    }
}
