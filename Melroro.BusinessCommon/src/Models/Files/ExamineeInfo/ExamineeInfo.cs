/*
 * Holds the examinee list of an XML-serialized file and offers lookup, insert, upsert and sorting
 * over it. Lookups scan the list and return the first entry whose ExamineeID equals the given ID,
 * and AddOrUpdateExaminee and GetExamineeNameByID both go through GetExamineeByID. AddExaminee
 * creates the list on demand, while AddOrUpdateExaminee requires it to exist already and throws
 * otherwise.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Melroro.Common.Exceptions;
using Melroro.Common.Util.Files;

namespace Melroro.BusinessCommon.Models.Files.ExamineeInfo
{
    /// <summary>
    /// 考生信息对象
    /// </summary>
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute( IsNullable = false)]
    [Serializable]
    public class ExamineeInfo : FileBase
    {
        /// <summary>
        /// Null until the XML has at least one Examinee element or AddExaminee is called, so each
        /// method checks it before use.
        /// </summary>
        private List<Examinee> examinee;

        /// <summary>
        /// Without a wrapper element, each list item is written as its own sibling Examinee
        /// element.
        /// </summary>
        [XmlElementAttribute("Examinee")]
        public List<Examinee> Examinee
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
        /// 通过考生id获取考生对象
        /// </summary>
        /// <param name="examineeId"></param>
        /// <returns></returns>
        public Examinee GetExamineeByID(string examineeId)
        {
            if (examinee == null)
            {
                return null;
            }
            foreach (Examinee item in examinee)
            {
                // examineeId must not be null, because it is the receiver of Equals. Only the
                // first match is returned, so a later entry with the same ID is never found.
                if (examineeId.Equals(item.ExamineeID))
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// 添加考生
        /// </summary>
        /// <param name="newExaminee"></param>
        public void AddExaminee(Examinee newExaminee)
        {
            // A null argument is ignored without error. No duplicate check is made, so the same ID
            // can be added twice.
            if (newExaminee == null)
            {
                return;
            }
            if (examinee == null)
            {
                examinee = new List<Examinee>();
            }
            examinee.Add(newExaminee);
        }

        /// <summary>
        /// 添加或更新考生信息
        /// </summary>
        /// <param name="newExaminee"></param>
        /// <returns></returns>
        public bool AddOrUpdateExaminee(Models.Files.NewExaminee.NExaminee newExaminee)
        {
            // Unlike AddExaminee, a missing list is treated as an error instead of being created.
            if (examinee == null)
            {
                throw new BusinessException("ExamineeInfo.xml文件中考生对象为空！");
            }
            if (newExaminee == null)
            {
                throw new BusinessException("传入的考生对象为空！");
            }
            // In both branches only these six fields are carried over; RoomID and Subject of the
            // incoming NExaminee are not copied.
            Examinee getExaminee = GetExamineeByID(newExaminee.ExamineeID);
            if (getExaminee != null)
            {
                getExaminee.ExamineeName = newExaminee.ExamineeName;
                getExaminee.Sex = newExaminee.Sex;
                getExaminee.CardType = newExaminee.CardType;
                getExaminee.CardID = newExaminee.CardID;
                getExaminee.Corp = newExaminee.Corp;
                getExaminee.Photo = newExaminee.Photo;
            }
            else
            {
                // Examinee and NExaminee are separate types, so the fields are copied one by one
                // into a new object.
                Examinee newExaminee1 = new Examinee();
                newExaminee1.ExamineeID = newExaminee.ExamineeID;
                newExaminee1.ExamineeName = newExaminee.ExamineeName;
                newExaminee1.Sex = newExaminee.Sex;
                newExaminee1.CardType = newExaminee.CardType;
                newExaminee1.CardID = newExaminee.CardID;
                newExaminee1.Corp = newExaminee.Corp;
                newExaminee1.Photo = newExaminee.Photo;
                this.examinee.Add(newExaminee1);
            }            
            // Returns true on every path that does not throw.
            return true;
        }

        /// <summary>
        /// 根据考生id返回考生姓名
        /// </summary>
        /// <param name="examineeId"></param>
        /// <returns></returns>
        public string GetExamineeNameByID(string examineeId)
        {
            Examinee nExaminee = GetExamineeByID(examineeId);
            if (nExaminee == null)
            {
                // An unknown ID yields an empty string rather than null, so callers can
                // concatenate the result directly.
                return "";
            }
            return nExaminee.ExamineeName;
        }

        /// <summary>
        /// 按考生ID排序
        /// </summary>
        public void SortExaminee()
        {
            if (examinee == null
                || examinee.Count == 0)
            {
                return;
            }
            // List.Sort is not stable, so entries with equal IDs may change their relative order.
            examinee.Sort(Compare);
        }

        /// <summary>
        /// Sorts null entries first, then entries with a null ExamineeID, then the rest by string
        /// comparison of their IDs. IDs compare as text, so "10" sorts before "9".
        /// </summary>
        private static int Compare(Examinee obj1, Examinee obj2)
        {
            if (obj1 == null
                && obj2 == null)
            {
                return 0;
            }
            if (obj2 == null)
            {
                return 1;
            }
            if (obj1 == null)
            {
                return -1;
            }
            if (obj1.ExamineeID == null && obj2.ExamineeID == null)
            {
                return 0;
            }
            if (obj1.ExamineeID == null)
            {
                return -1;
            }
            if (obj2.ExamineeID == null)
            {
                return 1;
            }
            return obj1.ExamineeID.CompareTo(obj2.ExamineeID);
        }
    }
}
