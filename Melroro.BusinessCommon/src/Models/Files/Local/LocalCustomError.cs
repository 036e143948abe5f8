/*
 * XML model holding only a mode attribute, kept as raw text with no check of its value.
 */
using System;
using System.Xml.Serialization;

namespace Melroro.BusinessCommon.Models.Files.Local
{
    [Serializable]
    public class LocalCustomError
    {
        private string mode;

        [XmlAttribute("mode")]
        public string Mode
        {
            get { return mode; }
            set { mode = value; }
        }
    }
}
