/*
 * Holds the formatter settings of a channel provider as two string XML attributes, ref and
 * typeFilterLevel. The XmlRoot name applies only when a formatter is serialized on its own, and
 * both values are null until set.
 */
using System;
using System.Xml.Serialization;

namespace Melroro.BusinessCommon.Models.Files.Local
{
    /// <summary>
    ///远程引用的dll名称
    /// </summary>
    [Serializable]
    [XmlRoot("formatter")]
    public class LocalFormatter
    {
        private string refField;

        private string typeFilterLevelField;

        [XmlAttribute("ref")]
        public string Ref
        {
            get
            {
                return this.refField;
            }
            set
            {
                this.refField = value;
            }
        }

        [XmlAttribute("typeFilterLevel")]
        public string TypeFilterLevel
        {
            get
            {
                return this.typeFilterLevelField;
            }
            set
            {
                this.typeFilterLevelField = value;
            }
        }
    }
}
