/*
 * Describes one paper entry of the paper information file as six string attributes: paper id,
 * name, file name, compressed file, subject id and a selection flag. The XmlRoot gives the element
 * name Paper in the PaperInfo namespace when a Paper is serialized on its own. Inside PaperInfo it
 * appears as repeated Paper elements. Every field is null until set or read from XML.
 */
using System;
using System.Xml.Serialization;

namespace Melroro.BusinessCommon.Models.Files.PaperInfo
{
    /// <summary>
    /// 试卷
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true)]
    [XmlRoot("Paper", Namespace = "PaperInfo")]
    public class Paper
    {

        private string paperID;
        
        private string paperName;
        
        private string paperFile;
        
        private string paperFileZip;
        
        private string subjectID;
        
        private string isSelect;

        /// <summary>
        /// 试卷Id
        /// </summary>
        [XmlAttribute()]
        public string PaperID
        {
            get
            {
                return this.paperID;
            }
            set
            {
                this.paperID = value;
            }
        }

        /// <summary>
        /// 试卷名称
        /// </summary>
        [XmlAttribute()]
        public string PaperName
        {
            get
            {
                return this.paperName;
            }
            set
            {
                this.paperName = value;
            }
        }

        /// <summary>
        /// 试卷文件名
        /// </summary>
        [XmlAttribute()]
        public string PaperFile
        {
            get
            {
                return this.paperFile;
            }
            set
            {
                this.paperFile = value;
            }
        }

        /// <summary>
        /// 试卷压缩文件
        /// </summary>
        [XmlAttribute()]
        public string PaperFileZip
        {
            get
            {
                return this.paperFileZip;
            }
            set
            {
                this.paperFileZip = value;
            }
        }

        /// <summary>
        /// 科目Id
        /// </summary>
        [XmlAttribute()]
        public string SubjectID
        {
            get
            {
                return this.subjectID;
            }
            set
            {
                this.subjectID = value;
            }
        }
        /// <summary>
        /// The selection flag is kept as text. PaperInfo counts a paper as selected only when this
        /// is exactly "True", so "true" or "1" count as not selected. A null value makes the
        /// IsSelect.Equals calls in those PaperInfo checks throw.
        /// </summary>
        [XmlAttribute()]
        public string IsSelect
        {
            get
            {
                return this.isSelect;
            }
            set
            {
                this.isSelect = value;
            }
        }
    }

}
