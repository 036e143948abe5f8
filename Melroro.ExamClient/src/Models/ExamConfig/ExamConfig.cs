/*
 * Holds the exam client's settings as strings and maps them to XML through XmlSerializer
 * attributes, so an instance can be turned into XML and back. RoomId, ShowExamineeId and
 * TestAutoTimer become child elements, LockHotKeys becomes an attribute, and FilePath and Mac are
 * left out of the XML.
 */
using System;
using Melroro.Common.Util.Files;
using System.Xml.Serialization;

namespace Melroro.ExamClient.Models.ExamConfig
{
    [Serializable]
    public class ExamConfig : ITransactionFile
    {
        private string roomId;
        [XmlElement("RoomId")]
        public string RoomId
        {
            get
            {
                return roomId;
            }
            set
            {
                roomId = value;
            }
        }

        private string lockHotKeys;
        /// <summary>
        /// The XML name LockKeys differs from the property name, and it is written as an attribute
        /// on the root element rather than as a child element, so renaming either side stops
        /// existing files from loading this value.
        /// </summary>
        [XmlAttribute("LockKeys")]
        public string LockHotKeys
        {
            get
            {
                return lockHotKeys;
            }
            set
            {
                lockHotKeys = value;
            }
        }

        private string showExamineeId;
        [XmlElement("ShowExamineeId")]
        public string ShowExamineeId
        {
            get
            {
                return showExamineeId;
            }
            set
            {
                showExamineeId = value;
            }
        }

        private string testAutoTimer;
        [XmlElement("TestAutoTimer")]
        public string TestAutoTimer
        {
            get {
                return testAutoTimer;
            }
            set {
                testAutoTimer = value;
            }
        }

        public string CreateCheckCode()
        {
            return "";
        }

        private string filePath;
        /// <summary>
        /// Because it is ignored by the serializer, FilePath is null after deserialization until
        /// the caller sets it.
        /// </summary>
        [XmlIgnore]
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

        private string mac;
        [XmlIgnore]
        public string Mac
        {
            get
            {
                return "";
            }
            set
            {
                mac = value;
            }
        }
    }
}
