/*
 * Represents one round entry of the round password file as a Model subtype whose RoundID and
 * TestPwd are serialized as XML attributes. It holds the values as given and performs no checks on
 * them.
 */
using System;
using System.Xml.Serialization;
using Melroro.Framework;

namespace Melroro.BusinessCommon.Models.Files.RoundPwd
{
    /// <summary>
    /// 场次口令结点
    /// </summary>
    [XmlTypeAttribute(AnonymousType = true)]
    [Serializable]
    public class RPRound : Model
    {

        private string roundID;

        private string testPwd;

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string RoundID
        {
            get
            {
                return this.roundID;
            }
            set
            {
                this.roundID = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string TestPwd
        {
            get
            {
                return this.testPwd;
            }
            set
            {
                this.testPwd = value;
            }
        }
    }

   
}
