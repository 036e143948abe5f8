/*
 * XML model of an element wrapping a channels element; the constructor creates an empty
 * LocalChannels so a newly built instance does not start with null Channels.
 */
using System;
using System.Xml.Serialization;

namespace Melroro.BusinessCommon.Models.Files.Local
{
    [Serializable]
    public class LocalApp
    {
        private LocalChannels channels;

        [XmlElement("channels")]
        public LocalChannels Channels
        {
            get { return channels; }
            set { channels = value; }
        }

        public LocalApp()
        {
            channels = new LocalChannels();
        }
    }
}
