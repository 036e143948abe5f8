/*
 * Holds the strings of a unit exam password record, namely KeyForSystem, KeyForTest, SystemPwdMD5
 * and PaperKey2DES, together with a FilePath, all as plain get/set properties backed by private
 * fields. The class implements ITransactionFile and is marked [Serializable] for binary
 * serialization; it carries no XML attributes. None of the key properties checks or changes its
 * value, so the strings are stored exactly as assigned.
 */
using System;
using Melroro.Common.Exceptions;
using Melroro.Common.Util.Files;

namespace Melroro.BusinessCommon.Models.Files.EncryptRoundPwd
{
    /// <summary>
    /// OrgPwdObject - 单位考试密码对象
    /// </summary>
    [Serializable]
    public class OrgPwdObject:ITransactionFile
    {
        /// <summary>
        /// KeyForSystem - 属性KeyForSystem
        /// </summary>
        private string keyForSystem;
        /// <summary>
        /// Stored and returned exactly as given, with no check of length or format.
        /// </summary>
        public string KeyForSystem
        {
            get { return this.keyForSystem; }
            set { this.keyForSystem = value; }
        }

        /// <summary>
        /// KeyForTest - 属性KeyForTest
        /// </summary>
        private string keyForTest;
        public string KeyForTest
        {
            get { return this.keyForTest; }
            set { this.keyForTest = value; }
        }


        /// <summary>
        /// SystemPwdMD5 - 属性SystemPwdMD5
        /// </summary>
        private string systemPwdMD5;
        public string SystemPwdMD5
        {
            get { return this.systemPwdMD5; }
            set { this.systemPwdMD5 = value; }
        }

        /// <summary>
        /// PaperKey2DES - 属性PaperKey2DES
        /// </summary>
        private string paperKey2DES;
        public string PaperKey2DES
        {
            get { return this.paperKey2DES; }
            set { this.paperKey2DES = value; }
        }

        /// <summary>
        /// 属性FilePath
        /// </summary>
        private string filePath;

        public string FilePath
        {
            get { return this.filePath; }
            set { this.filePath = value; }
        }

        /// <summary>
        /// 属性Mac
        /// </summary>
        public string Mac
        {
            get
            {
                return "";
            }
            set
            {
            }
        }

        /// <summary>
        /// CreateCheckCode - 生成校验码
        /// </summary>
        /// <returns>@return</returns>
        public string CreateCheckCode()
        {
            return "";
        }
    }
}
