/*
 * Links a subject to a round and a machine through the RoundID, MachineID and SubjectID
 * attributes. SubjectName is marked XmlIgnore, so it is never written or read and stays null after
 * deserialization until code sets it.
 */
using System;
using System.Xml.Serialization;
using Melroro.Common.Util.Files;

namespace Melroro.BusinessCommon.Models.Files.NewExaminee
{
    [Serializable]
    [XmlType(AnonymousType = true)]
    public class NSubject
    {
        private string roundID = null;
        private string machineID = null;
        private string subjectID = null;
        private string subjectName;
        [XmlAttribute]
        public string RoundID
        {
            get { return roundID; }
            set { roundID = value; }
        }
        [XmlAttribute]
        public string MachineID
        {
            get { return machineID; }
            set { machineID = value; }
        }
        [XmlAttribute]
        public string SubjectID
        {
            get { return subjectID; }
            set { subjectID = value; }
        }

        [XmlIgnore]
        public string SubjectName
        {
            get { return subjectName; }
            set { subjectName = value; }
        }
    }
}
