/*
 * Keeps a list of NExaminee records for an XML file and merges incoming records into it by
 * ExamineeID. The list is created on the first add. A matching entry is overwritten field by
 * field, and an unmatched record is appended as the very instance the caller passed.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Melroro.Common.Util.Files;

namespace Melroro.BusinessCommon.Models.Files.NewExaminee
{
    /// <summary>
    /// newXml
    /// </summary>
    [Serializable]
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(IsNullable = false)]
    public class NewExaminee : FileBase
    {
        private List<NExaminee> examinee;

        [XmlElementAttribute("Examinee")]
        public List<NExaminee> Examinee
        {
            get
            {
                return this.examinee;
            }
            set
            {
                this.examinee = value;
            }
        }

        /// <summary>
        /// 添加考生到新建模拟测试
        /// </summary>
        /// <param name="nexam"></param>
        public void AddOrUpdateNewExaminee(NExaminee nexam)
        {
            bool sign = false;
            if (examinee == null)
            {
                List<NExaminee> examineeList = new List<NExaminee>();
                examineeList.Add(nexam);
                examinee = examineeList;
            }
            else
            {
                // IDs are compared with ==, which for strings compares values, and two null IDs
                // also count as a match. The loop stops at the first match.
                foreach (NExaminee temp in examinee)
                {
                    if (temp.ExamineeID == nexam.ExamineeID)
                    {
                        temp.ExamineeName = nexam.ExamineeName;
                        temp.CardType = nexam.CardType;
                        temp.CardID = nexam.CardID;
                        temp.Corp = nexam.Corp;
                        temp.ExamineeName = nexam.ExamineeName;
                        temp.Photo = nexam.Photo;
                        temp.RoomID = nexam.RoomID;
                        temp.Sex = nexam.Sex;
                        // The subject list is assigned by reference, so both records share it
                        // afterwards.
                        temp.Subject = nexam.Subject;
                        sign = true;
                        break;
                    }
                }
                if (!sign)
                {
                    examinee.Add(nexam);
                }
            }
        }

        /// <summary>
        /// Returns true when an entry with this ID is already in the list, and false when it is
        /// absent or the list is null. Each stored ExamineeID is the receiver of Equals.
        /// </summary>
        public Boolean IsExamineeNew(String examineeId)
        {
            if (this.Examinee != null)
            {
                foreach (NExaminee temp in this.Examinee)
                {
                    if (temp.ExamineeID.Equals(examineeId))
                    {
                        return true;
                    }
                }
                return false;
            }
            else
            {
                return false;
            }
        }
    }
}
