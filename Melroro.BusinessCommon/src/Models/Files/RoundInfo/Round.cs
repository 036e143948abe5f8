/*
 * Carries one exam round as an XML element with four string attributes, TestPwd among them, held
 * as plain text. XmlSerializer uses the empty public constructor to create instances before
 * filling in the attributes.
 */
using System;
using Melroro.Common.Util.Files;
using System.Xml.Serialization;
using Melroro.BusinessCommon.Models.Files.NewExaminee;

namespace Melroro.BusinessCommon.Models.Files.RoundInfo
{
    [Serializable]
    [XmlType(AnonymousType=true)]
	public class Round
	{
		private string roundID;
		private string examTime;
		private string roundName;
		private string testPwd;
	
        [XmlAttribute]
		public string RoundID
		{
			get{ return roundID; }
			set{ roundID = value; }
		}
        
        [XmlAttribute]
        public string ExamTime
        {
            get { return examTime; }
            set { examTime = value; }
        }

        [XmlAttribute]
        public string RoundName
        {
            get { return roundName; }
            set { roundName = value; }
        }

        [XmlAttribute]
        public string TestPwd
        {
            get { return testPwd; }
            set { testPwd = value; }
        }

        public Round() { }
	}
}
