/*
 * Carries three string values for a round and the file path it belongs to, and implements
 * ITransactionFile. Mac always reads as an empty string and ignores assignment. CreateCheckCode
 * always returns an empty string, so no check code is produced for this object.
 */
using System;
using Melroro.Common.Util.Files;

namespace Melroro.BusinessCommon.Models.Files.EncryptRoundPwd
{
    /// <summary>
    /// No XML attributes are applied, so XmlSerializer would use the public property names as
    /// element names.
    /// </summary>
    [Serializable]
    public class RoundPwdObject : ITransactionFile
    {
        private string testPwdMD5;
        private string monitorPwdMD5;
        private string paperKey1DES;
        private string filePath;

        public string TestPwdMD5
        {
            get { return testPwdMD5; }
            set { testPwdMD5 = value; }
        }
        public string MonitorPwdMD5
        {
            get { return monitorPwdMD5; }
            set { monitorPwdMD5 = value; }
        }
        public string PaperKey1DES
        {
            get { return paperKey1DES; }
            set { paperKey1DES = value; }
        }

        #region ITransactionFile 成员

        public string FilePath
        {
            get
            {
                return filePath;
            }
            set
            {
                filePath = value;
            }
        }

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

        public string CreateCheckCode()
        {
            return "";
        }

        #endregion
    }
}
