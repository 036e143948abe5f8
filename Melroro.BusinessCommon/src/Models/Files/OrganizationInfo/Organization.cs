/*
 * Describes one node of an organization tree read from XML. Nested Organization elements become
 * child nodes in OrganizationList, and the XML attributes map to string properties.
 * CountUniquecode walks the tree recursively and tallies how often each Uniquecode value appears.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Melroro.BusinessCommon.Models.Files.OrganizationInfo
{
    /// <summary>
    /// 考务组织
    /// </summary>
    [Serializable]
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(IsNullable = false)]
    public class Organization
    {
        [XmlElement("Organization")]
        public List<Organization> OrganizationList
        {
            get
            {
                return organizationList;
            }
            set
            {
                organizationList = value;
            }
        }

        [XmlAttribute]
        public string OrgID
        {
            get
            {
                return orgID;
            }
            set
            {
                orgID = value;
            }
        }

        [XmlAttribute]
        public string Level
        {
            get
            {
                return level;
            }
            set
            {
                level = value;
            }
        }

        [XmlAttribute]
        public string OrgName
        {
            get
            {
                return orgName;
            }
            set
            {
                orgName = value;
            }
        }

        [XmlAttribute]
        public string Address
        {
            get
            {
                return address;
            }
            set
            {
                address = value;
            }
        }

        /// <summary>
        /// The XML attribute is named File, but the property exposing it is FileName.
        /// </summary>
        [XmlAttribute("File")]
        public string FileName
        {
            get
            {
                return file;
            }
            set
            {
                file = value;
            }
        }

        [XmlAttribute]
        public string SystemPwd
        {
            get { return systemPwd; }
            set { systemPwd = value; }
        }

        [XmlAttribute]
        public string ParentCbtpaOrgId
        {
            get { return parentCbtpaOrgId; }
            set { parentCbtpaOrgId = value; }
        }

        [XmlAttribute]
        public string Uniquecode
        {
            get { return uniquecode; }
            set { uniquecode = value; }
        }
        #region Fields

        private List<Organization> organizationList;
        private string orgID;
        private string level;
        private string orgName;
        private string address;
        private string file;
        private string systemPwd;
        private string parentCbtpaOrgId;
        private string uniquecode;

        #endregion

        /// <summary>
        /// 统计uniquecode，各值出现的次数存储在字典里
        /// </summary>
        public void CountUniquecode(Dictionary<string,int> unicodeMap)
        {
            // The walk is depth-first, counting this node's code before recursing into the
            // children. Null or empty codes are skipped, but their children are still visited. The
            // caller supplies and reads the map, where a count above 1 marks a repeated code. For
            // example, a root "A" with children "A" and "B" and an empty-code grandchild gives
            // {A:2, B:1}.
            if (unicodeMap == null)
            {
                return ;
            }
            if (!string.IsNullOrEmpty(uniquecode))
            {
                if (unicodeMap.ContainsKey(uniquecode))
                {
                    unicodeMap[uniquecode] = unicodeMap[uniquecode] + 1;
                }
                else
                {
                    unicodeMap.Add(uniquecode,1);
                }
            }
            if (organizationList == null || organizationList.Count == 0)
            {
                return;
            }
            foreach (Organization organization in organizationList)
            {
                organization.CountUniquecode(unicodeMap);
            }
        }
    }
}
