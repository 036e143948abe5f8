/*
 * Stores password records for exam rounds and an organization password, each kept as a base64
 * string that wraps a serialized object read back through FileManager.Read. Lookups scan Pwds for
 * a matching room and round, decode the base64 text into a memory stream, and deserialize a
 * RoundPwdObject. GetPaperKey adds a gate: the hash of the supplied test password must match the
 * stored hash before that password is used to decrypt the paper key.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Melroro.Common.Util.Files;
using System.Xml.Serialization;
using Melroro.Common.Util;
using System.IO;

namespace Melroro.BusinessCommon.Models.Files.EncryptRoundPwd
{
    [Serializable]
    [XmlType(AnonymousType = true)]
    [XmlRoot(IsNullable = false)]
    public class EncryptRoundPwd:FileBase
    {
        private List<ERPRoundPwd> pwds;
        private string orgPwd;

        /// <summary>
        /// XmlSerializer writes each list item as its own RoundPwd element, with no wrapper element
        /// around the list.
        /// </summary>
        [XmlElement("RoundPwd")]
        public List<ERPRoundPwd> Pwds
        {
            get { return pwds; }
            set { pwds = value; }
        }

        [XmlElement]
        public string OrgPwd
        {
            get { return orgPwd; }
            set { orgPwd = value; }
        }

        #region "以下是业务操作"
        /// <summary>
        /// GetPaperKey - 
        /// 获取场次的试卷密匙
        /// </summary>
        /// <param name="roomId"></param>
        /// <param name="roundId"></param>
        /// <param name="testPwd"></param>
        /// <returns></returns>
        public string GetPaperKey(string roomId, string roundId, string testPwd)
        {
            // A missing list is an error here, while both GetRoundPwdObject overloads return null
            // in the same case.
            if (pwds == null)
            {
                throw new Common.Exceptions.BusinessException("无法获取密码，密码信息列表为空！");
            }

            ERPRoundPwd curRoundPwd = null;
            // The first entry matching both room and round wins, and any later duplicates are
            // ignored.
            foreach (ERPRoundPwd rp in pwds)
            {
                if (StringUtil.Equals(rp.RoomID, roomId) && StringUtil.Equals(rp.RoundID, roundId))
                {
                    curRoundPwd = rp;
                    break;
                }
            }

            if (curRoundPwd == null)
            {
                // An unknown room and round returns an empty string instead of throwing.
                return "";
            }
            else
            {
                string roundPwdObjString = curRoundPwd.RoundPwdObj;
                // Convert.FromBase64String throws FormatException if RoundPwdObj is not valid
                // base64.
                byte[] bytes = Convert.FromBase64String(roundPwdObjString);
                RoundPwdObject rpo = null;
                using (Stream stream = new MemoryStream(bytes))
                {
                    rpo = FileManager.Read<RoundPwdObject>(stream);
                }

                if (rpo == null)
                {
                    return "";
                }

                //验证开考密码
                if (!StringUtil.Equals(rpo.TestPwdMD5, EncryptionUtil.Hash(testPwd)))
                {
                    throw new Common.Exceptions.BusinessException("开考密码验证失败！");
                }

                // The same test password is first hashed for verification and then used as the
                // key, so decryption only runs with a password whose hash matched TestPwdMD5.
                return EncryptionUtil.DecryptStringFromBase64String(rpo.PaperKey1DES, testPwd);
            }
        }

        public RoundPwdObject GetRoundPwdObject(string roomId, string roundId)
        {
            if (pwds == null)
            {
                return null;
            }

            foreach (ERPRoundPwd rpo in pwds)
            {
                // This uses the string == operator, an ordinal case-sensitive match, and returns
                // the first hit.
                if (rpo.RoundID == roundId && rpo.RoomID == roomId)
                {
                    string roundPwdObjString = rpo.RoundPwdObj;
                    byte[] bytes = Convert.FromBase64String(roundPwdObjString);
                    using (MemoryStream stream = new MemoryStream(bytes))
                    {
                        // Returning inside the using block still disposes the stream, after Read
                        // has finished.
                        return FileManager.Read<RoundPwdObject>(stream);
                    }
                }
            }
            return null;
        }
        public RoundPwdObject GetRoundPwdObject(string roundId)
        {
            if (pwds == null)
            {
                return null;
            }

            foreach (ERPRoundPwd rpo in pwds)
            {
                // Only the round is matched, so the first entry for that round is returned
                // whatever its room.
                if (rpo.RoundID == roundId)
                {
                    string roundPwdObjString = rpo.RoundPwdObj;
                    byte[] bytes = Convert.FromBase64String(roundPwdObjString);
                    using (MemoryStream stream = new MemoryStream(bytes))
                    {
                        return FileManager.Read<RoundPwdObject>(stream);
                    }
                }
            }
            return null;
        }


        public OrgPwdObject GetOrgPwdObject()
        {
            // A null OrgPwd yields null without any decoding.
            if (this.orgPwd == null)
            {
                return null;
            }
            else
            {
                byte[] bytes = Convert.FromBase64String(this.orgPwd);
                using (MemoryStream stream = new MemoryStream(bytes))
                {
                    return FileManager.Read<OrgPwdObject>(stream);
                }
            }
        }
        #endregion

    }
}
