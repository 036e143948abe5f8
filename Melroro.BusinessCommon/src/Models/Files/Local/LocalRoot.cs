/*
 * Maps a configuration file whose root is configuration and which holds a system.runtime.remoting
 * section. It implements ITransactionFile with an empty check code and an empty Mac.
 * UpdateLocalPort first makes sure the chain Remoting, LocalApplication, Channels and Channel
 * exists, creating each missing link, and then writes the port and channel reference into that
 * single channel.
 */
using System;
using System.Xml.Serialization;
using Melroro.BusinessCommon.Global;
using Melroro.Common.Util.Files;

namespace Melroro.BusinessCommon.Models.Files.Local
{
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute("configuration", IsNullable = false)]
    [Serializable()]
    public class LocalRoot:ITransactionFile
    {
        private LocalRemoting remoting;
        private string mac;

        private string filePath;
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("system.runtime.remoting")]
        public LocalRemoting Remoting
        {
            get
            {
                return this.remoting;
            }
            set
            {
                this.remoting = value;
            }
        }

        public string CreateCheckCode()
        {
            return "";
        }

        #region ITransactionFile 成员

        [XmlIgnore]
        public string FilePath
        {
            get
            {
                return this.filePath;
            }
            set
            {
                this.filePath = value;
            }
        }

        [XmlIgnore]
        public string Mac
        {
            get
            {
                return "";
            }
            set
            {
                this.mac = value;
            }
        }

        #endregion

        /// <summary>
        /// Only one channel is modelled, so calling this again overwrites the previous port and
        /// reference. The port string is stored as given, without validation.
        /// </summary>
        public void UpdateLocalPort(ChannelEnum channelEnum, string port)
        {
            if (Remoting == null)
            {
                Remoting = new LocalRemoting();
            }
            if (Remoting.LocalApplication == null)
            {
                Remoting.LocalApplication = new LocalApp();
            }
            if (Remoting.LocalApplication.Channels == null)
            {
                Remoting.LocalApplication.Channels = new LocalChannels();
            }
            if (Remoting.LocalApplication.Channels.Channel == null)
            {
                Remoting.LocalApplication.Channels.Channel = new LocalChannel();
            }
            Remoting.LocalApplication.Channels.Channel.Port = port;
            // The reference is the enum member's name in lower case, as produced by ToString
            // followed by ToLower.
            Remoting.LocalApplication.Channels.Channel.Ref = channelEnum.ToString().ToLower();
        }
    }
}
