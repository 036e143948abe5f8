/*
 * Pairs a subject ID with a paper ID as two attributes of an anonymous-type XML element, and has
 * no behavior of its own.
 */
using System;
using Melroro.Common.Util.Files;
using System.Xml.Serialization;

namespace Melroro.BusinessCommon.Models.RoundSubjectPaper
{
    [Serializable]
    [XmlType(AnonymousType=true)]
	public class RSPSubject
	{
		private string subjectID;
		private string paperID;
	
        [XmlAttribute]
		public string SubjectID
		{
			get{ return subjectID; }
			set{ subjectID = value; }
		}
        
        [XmlAttribute]
        public string PaperID
        {
            get { return paperID; }
            set { paperID = value; }
        }
    }
}
