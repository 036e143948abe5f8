/*
 * Checks and derives exam passwords from each organization's encrypted password file. Every public
 * method reaches the data through GetOrgPwdObject or a GetRoundPwdObject overload, each of which
 * calls GetEncryptRoundPwd to decrypt and deserialize the file; nothing is cached, so each call
 * reads and decrypts it again. Entered passwords are hashed with EncryptionUtil.Hash and compared
 * with the stored MD5 fields, and the core and pack passwords are decrypted using the entered
 * password as key. Depending on the method, failures throw BusinessException or return false or an
 * empty string.
 */
using System;
using Melroro.BusinessCommon.Models.Files.EncryptRoundPwd;
using Melroro.Common.Exceptions;
using Melroro.Common.Util.Files;
using Melroro.Common.Util;

namespace Melroro.BusinessCommon.Services.Impl
{
    public class EncryptRoundPwdService:IEncryptRoundPwdService
    {
        /// <summary>
        /// Path template for one organization's file. For organizationId "1001" it gives
        /// Data\OriginalData\Paper\EncryptRoundInfo\1001_EncryptRoundPwd.xml, which
        /// PathUtil.GetFullPath then resolves.
        /// </summary>
        private const string RoundPwdPathFormat = "Data\\OriginalData\\Paper\\EncryptRoundInfo\\{0}_EncryptRoundPwd.xml";

        /// <summary>
        /// The same key is passed to EncryptionUtil.DecryptFile for every organization's file.
        /// </summary>
        private const string XmlFileKey = "<XML_FILE_KEY_PLACEHOLDER>";

        /// <summary>
        /// Looks up the round by round id only, with no room. The test password hash must match
        /// first; only then is PaperKey1DES decrypted with the test password itself as key. A wrong
        /// password therefore fails with the check message rather than a decryption error.
        /// </summary>
        public string GetCorePassword(string organizationId, string roundId, string testPwd)
        {
            //获取该场次的加密信息
            RoundPwdObject roundPwdObj = GetRoundPwdObject(organizationId, roundId);
            if (roundPwdObj == null)
            {
                throw new BusinessException("本机构下无对应场次的密码信息，可能本场次为后期新增，请联系技术支持人员！");
            }

            //检查密码是否正确
            if (roundPwdObj.TestPwdMD5 != EncryptionUtil.Hash(testPwd))
            {
                throw new BusinessException("开考密码校验失败，请重新输入开考密码！");
            }

            string corepwd = "";
            try
            {
                //解密核心密码
                corepwd = EncryptionUtil.DecryptStringFromBase64String(roundPwdObj.PaperKey1DES, testPwd);
            }
            catch (BusinessException)
            {
                // Only a BusinessException from the decryption is rewrapped with this message;
                // other exception types propagate unchanged.
                throw new BusinessException("获取核心密码失败！");
            }
            return corepwd;
        }

        /// <summary>
        /// Follows the same order as GetCorePassword at organization level. A missing organization
        /// record and a wrong system password raise the same exception; after that, PaperKey2DES is
        /// decrypted with the system password as key.
        /// </summary>
        public string GetPackPwd(string organizationId, string systemPwd)
        {
            //获取机构的加密信息
            OrgPwdObject orgPwdObj = GetOrgPwdObject(organizationId);

            //检查密码是否正确
            if (orgPwdObj == null || (orgPwdObj.SystemPwdMD5 != EncryptionUtil.Hash(systemPwd)))
            {
                throw new BusinessException("系统管理员校验失败，请重新输入系统管理员密码！");
            }
            string packpwd = "";
            try
            {
                //解密机构的加密信息中密码
                packpwd = EncryptionUtil.DecryptStringFromBase64String(orgPwdObj.PaperKey2DES, systemPwd);
            }
            catch (BusinessException)
            {
                throw new BusinessException("获取解密密码失败！");
            }
            return packpwd;
        }

        /// <summary>
        /// Unlike IsSystemPwdRight, a missing round record throws here instead of returning false.
        /// </summary>
        public bool IsTestPwdRight(string organizationId, string roundId, string testPwd)
        {
            //获取该场次的加密信息
            RoundPwdObject roundPwdObj = GetRoundPwdObject(organizationId, roundId);
            if (roundPwdObj == null)
            {
                throw new BusinessException("本机构下无对应场次的密码信息，可能本场次为后期新增，请联系技术支持人员！");
            }
            if (roundPwdObj.TestPwdMD5 == EncryptionUtil.Hash(testPwd))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Looks the record up by room and round. When a record exists, the hash of monitorPwd must
        /// equal MonitorPwdMD5; when none exists, the fallback below decides.
        /// </summary>
        public bool IsMonitorPwdRight(string organizationId, string roomId, string roundId, string monitorPwd)
        {
            //获取场次加密信息
            RoundPwdObject roundPwdObj = GetRoundPwdObject(organizationId, roomId, roundId);
            // The three-argument lookup has already thrown if any id is null or empty, so this
            // fallback runs only for non-empty ids that have no stored record.
            if (roundPwdObj == null)
            {
                if ("00".Equals(roundId) && "0000".Equals(monitorPwd))
                {
											//00的场次下允许使用默认密码0000
                    return true;
                }
                //获取机构的加密信息
                OrgPwdObject orgPwdObj = GetOrgPwdObject(organizationId);
                if (orgPwdObj == null)
                {
                    return false;
                }
                //查看当前加密密码与系统密码是否匹配
                string pawd = EncryptionUtil.LicenseKey(orgPwdObj.SystemPwdMD5 + roomId + roundId, 4);
                // The expected password comes from EncryptionUtil.LicenseKey, given the stored
                // system password hash followed by roomId and roundId, with 4 as the second
                // argument. It is compared with monitorPwd by exact string equality.
                if (pawd.Equals(monitorPwd))
                {
                    return true;
                }
                return false;
            }
            if (roundPwdObj.MonitorPwdMD5 == EncryptionUtil.Hash(monitorPwd))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns false, rather than throwing, for an unknown organization or a wrong password. An
        /// empty organizationId still throws inside GetOrgPwdObject.
        /// </summary>
        public bool IsSystemPwdRight(string organizationId, string systemPwd)
        {
            //获取机构的加密信息
            OrgPwdObject orgPwdObj = GetOrgPwdObject(organizationId);
            if (orgPwdObj == null)
            {
                return false;
            }
            if (orgPwdObj.SystemPwdMD5 == EncryptionUtil.Hash(systemPwd))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Encrypts the system password with the organization's KeyForSystem and returns Base64
        /// text, or an empty string when the organization has no record.
        /// </summary>
        public string EncryptSystemPwd(string organizationId, string systemPwd)
        {
            //获取机构的加密信息
            OrgPwdObject orgPwdObj = GetOrgPwdObject(organizationId);
            if (orgPwdObj == null)
            {
                return "";
            }

            string encryptPwd = "";
            try
            {
                //加密系统管理员密码
                encryptPwd = EncryptionUtil.EncryptStringToBase64String(systemPwd, orgPwdObj.KeyForSystem);
            }
            catch (BusinessException)
            {
                throw new BusinessException("系统管理员密码加密失败！");
            }

            return encryptPwd;
        }

        /// <summary>
        /// Reverses EncryptSystemPwd with the same KeyForSystem, and also returns an empty string
        /// for an unknown organization.
        /// </summary>
        public string DecryptSystemPwd(string organizationId, string systemPwdDes)
        {
            //获取机构的加密信息
            OrgPwdObject orgPwdObj = GetOrgPwdObject(organizationId);
            if (orgPwdObj == null)
            {
                return "";
            }

            string decryptPwd = "";
            try
            {
                //解密系统管理员密码
                decryptPwd = EncryptionUtil.DecryptStringFromBase64String(systemPwdDes, orgPwdObj.KeyForSystem);
            }
            catch (BusinessException)
            {
                throw new BusinessException("系统管理员密码解密失败！");
            }
            return decryptPwd;
        }

        /// <summary>
        /// Works like EncryptSystemPwd but uses KeyForTest; DecryptTestPwd reverses it with the
        /// same key.
        /// </summary>
        public string EncryptTestPwd(string organizationId, string testPwd)
        {
            //获取机构的加密信息
            OrgPwdObject orgPwdObj = GetOrgPwdObject(organizationId);
            if (orgPwdObj == null)
            {
                return "";
            }
            string encryptPwd = "";
            try
            {
                //加密开考密码
                encryptPwd = EncryptionUtil.EncryptStringToBase64String(testPwd, orgPwdObj.KeyForTest);
            }
            catch (BusinessException)
            {
                throw new BusinessException("开考密码加密失败！");
            }
            return encryptPwd;
        }

        public string DecryptTestPwd(string organizationId, string testPwdDes)
        {
            //获取机构的加密信息
            OrgPwdObject orgPwdObj = GetOrgPwdObject(organizationId);
            if (orgPwdObj == null)
            {
                return "";
            }
            string decryptPwd = "";
            try
            {
                //解密开考密码
                decryptPwd = EncryptionUtil.DecryptStringFromBase64String(testPwdDes, orgPwdObj.KeyForTest);
            }
            catch (BusinessException)
            {
                throw new BusinessException("开考密码解密失败！");
            }
            return decryptPwd;
        }

        /// <summary>
        /// 获取制定试室场次的密码信息
        /// </summary>
        /// <param name="organizationId">机构id</param>
        /// <param name="roomId">试室id</param>
        /// <param name="roundId">场次id</param>
        /// <returns>试室场次密码对象</returns>
        private RoundPwdObject GetRoundPwdObject(string organizationId, string roomId, string roundId)
        {
            // Rejects an empty organization, room or round id before any file is read.
            CheckOrgRoomRound(organizationId, roomId, roundId);
            EncryptRoundPwd encryptRoundPwd = GetEncryptRoundPwd(organizationId);

            // Matches the record by both room and round, whereas the two-argument overload below
            // matches by round only and does no id validation.
            return encryptRoundPwd.GetRoundPwdObject(roomId, roundId);
        }

        /// <summary>
        /// 获取制定场次的密码信息
        /// </summary>
        /// <param name="organizationId">机构id</param>
        /// <param name="roundId">场次id</param>
        /// <returns>场次密码对象</returns>
        private RoundPwdObject GetRoundPwdObject(string organizationId, string roundId)
        {
            EncryptRoundPwd encryptRoundPwd = GetEncryptRoundPwd(organizationId);

            return encryptRoundPwd.GetRoundPwdObject(roundId);
        }

        /// <summary>
        /// 获取机构的加密信息
        /// </summary>
        /// <param name="organizationId">机构id</param>
        /// <returns>机构密码对象</returns>
        private OrgPwdObject GetOrgPwdObject(string organizationId)
        {
            if (StringUtil.IsNullOrEmpty(organizationId))
            {
                throw new BusinessException("校验密码是否正确时，输入的机构id错误！");
            }
            EncryptRoundPwd encryptRoundPwd = GetEncryptRoundPwd(organizationId);

            return encryptRoundPwd.GetOrgPwdObject();
        }

        /// <summary>
        /// 获取场次及试室的加密信息
        /// </summary>
        /// <param name="organizationId">机构id</param>
        /// <returns>场次及试室加密信息</returns>
        public virtual EncryptRoundPwd GetEncryptRoundPwd(string organizationId)
        {
            // Virtual, so a subclass can override it. The base version builds the per-organization
            // path from RoundPwdPathFormat.
            string filePath = PathUtil.GetFullPath( String.Format(RoundPwdPathFormat, organizationId) );
            if (!System.IO.File.Exists(filePath))
            {
                // A missing file yields a default-constructed EncryptRoundPwd instead of an
                // exception, so the later lookups run against that object rather than failing on
                // file access.
                return new EncryptRoundPwd();
            }
            // The file is first decrypted into a stream, and FileManager.Read then deserializes
            // the EncryptRoundPwd from that stream.
            System.IO.Stream ms = EncryptionUtil.DecryptFile(filePath, XmlFileKey);
            return FileManager.Read<EncryptRoundPwd>(ms);
        }

        /// <summary>
        /// 验证输入的试室ID、场次ID是否有效
        /// </summary>
        /// <param name="organizationId">机构id</param>
        /// <param name="roomId">试室id</param>
        /// <param name="roundId">场次id</param>
        void CheckOrgRoomRound(string organizationId, string roomId, string roundId)
        {
            if (string.IsNullOrEmpty(organizationId) || string.IsNullOrEmpty(roomId) || string.IsNullOrEmpty(roundId))
            {
                throw new BusinessException("校验密码是否正确时，输入的机构id、试室id、场次id错误！");
            }
        }

        /// <summary>
        /// Reports whether a record exists for the room and round. Empty ids throw through
        /// CheckOrgRoomRound rather than returning false.
        /// </summary>
        public bool IsRoomRoundPwdExists(string organizationId, string roomId, string roundId)
        {
            //获取该场次的加密信息
            RoundPwdObject roundPwdObj = GetRoundPwdObject(organizationId, roomId, roundId);
            if (roundPwdObj == null)
            {
                return false;
            }
            return true;
        }
    }
}
