/*
 * XML model whose only data is the type attribute of a provider element, stored as raw text and
 * not checked against any list.
 */
using System;
using System.Xml.Serialization;

namespace Melroro.BusinessCommon.Models.Files.Local
{
    /// <summary>
    /// 通道接收器：type为CommonClientSink、CommonServerSink
    /// </summary>
    [Serializable]
    [XmlRoot("provider")]
    public class LocalProvider
    {
        private string type;

        [XmlAttribute("type")]
        public string Type
        {
            get { return type; }
            set { type = value; }
        }
    }
}
