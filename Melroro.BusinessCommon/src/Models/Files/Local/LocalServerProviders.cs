/*
 * The XML shape of a serverProviders element holding one formatter child and one provider child.
 * Either property is null when its element is absent. The root name applies only when this type is
 * the document root; when it is nested, the containing property sets the element name.
 */
using System;
using System.Xml.Serialization;

namespace Melroro.BusinessCommon.Models.Files.Local
{
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute("serverProviders")]
    [Serializable()] 
    public class LocalServerProviders
    {
        private LocalFormatter formatter;
        private LocalProvider provider;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("formatter")]
        public LocalFormatter Formatter
        {
            get
            {
                return this.formatter;
            }
            set
            {
                this.formatter = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("provider")]
        public LocalProvider Provider
        {
            get
            {
                return this.provider;
            }
            set
            {
                this.provider = value;
            }
        }
    }
}
