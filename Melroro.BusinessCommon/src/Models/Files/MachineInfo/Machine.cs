/*
 * Describes one exam machine as an XML element whose fields are all strings written as attributes:
 * ID, IP, port, hardware figures, MAC, room, sign, paper version and a parent MAC. LastAccessTime
 * is the only property marked XmlIgnore, so it lives only in memory and is lost when the machine
 * is saved and read back.
 */
using System;
using Melroro.Common.Util.Files;
using System.Xml.Serialization;

namespace Melroro.BusinessCommon.Models.Files.MachineInfo
{
    [Serializable]
    [XmlType(AnonymousType = true)]
	public class Machine
	{

        /// <summary>
        /// Every field is a string, so values such as Memory, FreeDisk and Port are stored and
        /// compared as text.
        /// </summary>
        private string machineID;
        private string ip;
        private string memory;
        private string cPU;
        private string freeDisk;
        private string os;
        private string machineMac;
        private string sign;
        private string roomID;
        private string port;
        private string lastAccessTime;//最后的访问时间

        /// <summary>
        /// A string flag that the constructor starts at "0". Nothing in this class interprets it.
        /// </summary>
        private string dataComplete;

        private string paperVersion;//机器的试卷版本

        private string parentMac;// 如果机器是平板，那么这个记录的是母机的Mac

        /// <summary>
        /// 最后的访问时间
        /// </summary>
        [XmlIgnore]
        public string LastAccessTime
        {
            get { return lastAccessTime; }
            set { lastAccessTime = value; }
        }

        [XmlAttribute]
        public string DataComplete
        {
            get { return dataComplete; }
            set { dataComplete = value; }
        }

        [XmlAttribute]
        public string PaperVersion
        {
            get { return paperVersion; }
            set { paperVersion = value; }
        }

        [XmlAttribute]
        public string MachineID
        {
            get { return machineID; }
            set { machineID = value; }
        }
        [XmlAttribute]
        public string IP
        {
            get { return ip; }
            set { ip = value; }
        }
        [XmlAttribute]
        public string Memory
        {
            get { return memory; }
            set { memory = value; }
        }
        [XmlAttribute]
        public string CPU
        {
            get { return cPU; }
            set { cPU = value; }
        }
        [XmlAttribute]
        public string FreeDisk
        {
            get { return freeDisk; }
            set { freeDisk = value; }
        }
        [XmlAttribute]
        public string OS
        {
            get { return os; }
            set { os = value; }
        }
        [XmlAttribute]
        public string MachineMac
        {
            get { return machineMac; }
            set { machineMac = value; }
        }

        [XmlAttribute]
        public string ParentMac
        {
            get { return parentMac; }
            set { parentMac = value; }
        }

        [XmlAttribute]
        public string Sign
        {
            get { return sign; }
            set { sign = value; }
        }
        
        [XmlAttribute]
        public string RoomID
        {
            get { return roomID; }
            set { roomID = value; }
        }
        /// <summary>
        /// Port - 机器的反向端口
        /// </summary>
        [XmlAttribute]
        public string Port
        {
            get { return port; }
            set { port = value; }
        }

        /// <summary>
        /// XmlSerializer calls this parameterless constructor before applying attributes. A machine
        /// read without a DataComplete attribute therefore keeps "0", and a new one is written with
        /// DataComplete="0" rather than omitting it.
        /// </summary>
        public Machine() {
            this.dataComplete = "0";
        }
	}
}
