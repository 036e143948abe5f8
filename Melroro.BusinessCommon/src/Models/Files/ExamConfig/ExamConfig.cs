/*
 * Holds a room id and three string settings for an exam configuration file, mapped by
 * XmlSerializer, together with the path the file came from. LockHotKeys is written as an XML
 * attribute named LockKeys, while the other settings are child elements. FilePath and Mac are
 * excluded from the XML.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using Melroro.Common.Util.Files;

namespace Melroro.BusinessCommon.Models.Files.ExamConfig
{
    [Serializable]
    public class ExamConfig : ITransactionFile
    {
        private string roomId;
        private string lockHotKeys;
        private string showExamineeId;
        private string testAutoTimer;
        private string filePath;
        private string mac;




        [XmlElement("RoomId")]
        public string RoomId
        {
            get { return roomId; }
            set { roomId = value; }
        }

        [XmlAttribute("LockKeys")]
        public string LockHotKeys
        {
            get { return lockHotKeys; }
            set { lockHotKeys = value; }
        }

        [XmlElement("ShowExamineeId")]
        public string ShowExamineeId
        {
            get { return showExamineeId; }
            set { showExamineeId = value; }
        }

        [XmlElement("TestAutoTimer")]
        public string TestAutoTimer
        {
            get { return testAutoTimer; }
            set { testAutoTimer = value; }
        }



        /// <summary>
        /// Always returns an empty string, so no check code is computed for this file.
        /// </summary>
        public string CreateCheckCode()
        {
            return "";
        }

        [XmlIgnore]
        public string FilePath
        {
            get
            {
                return this.filePath;
            }
            set
            {
                this.filePath = value;
            }
        }
        /// <summary>
        /// Reading always yields an empty string, whatever was assigned.
        /// </summary>
        [XmlIgnore]
        public string Mac
        {
            get
            {
                return "";
            }
            set
            {
                this.mac = value;
            }
        }

    }
}
