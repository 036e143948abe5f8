/*
 * Records one entry of the task record file: the room and round it belongs to, a file path with
 * its MD5 text, its file type, its state and a time kept as text. Every member is serialized as an
 * XML attribute, including the two enum values, which XmlSerializer writes by member name. The
 * class only holds data and performs no checks.
 */
using System;
using System.Xml.Serialization;
using Melroro.BusinessCommon.Global;

namespace Melroro.BusinessCommon.Models.Files.TaskRecord
{
    [Serializable]
    public class Task
    {
        private string roomId;

        private string roundId;

        private string filePath;

        private string md5;

        /// <summary>
        /// The enum fields start at the enum's zero value until they are set or read from XML.
        /// </summary>
        private TaskFileTypes taskType;

        private TaskState taskState;

        /// <summary>
        /// The time is a plain string, and no format is parsed or enforced here.
        /// </summary>
        private string latelyTime;

        [XmlAttribute()]
        public string RoomID
        {
            get
            {
                return this.roomId;
            }
            set
            {
                this.roomId = value;
            }
        }

        [XmlAttribute()]
        public string RoundID
        {
            get
            {
                return this.roundId;
            }
            set
            {
                this.roundId = value;
            }
        }

        [XmlAttribute()]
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

        [XmlAttribute()]
        public string Md5
        {
            get
            {
                return this.md5;
            }
            set
            {
                this.md5 = value;
            }
        }

        [XmlAttribute()]
        public TaskFileTypes TaskType
        {
            get
            {
                return this.taskType;
            }
            set
            {
                this.taskType = value;
            }
        }

        [XmlAttribute()]
        public TaskState TaskState
        {
            get
            {
                return this.taskState;
            }
            set
            {
                this.taskState = value;
            }
        }

        [XmlAttribute()]
        public string LatelyTime
        {
            get
            {
                return this.latelyTime;
            }
            set
            {
                this.latelyTime = value;
            }
        }
    }
}
