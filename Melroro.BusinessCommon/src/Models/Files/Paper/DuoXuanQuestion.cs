/*
 * Extends BaseQuestion with a single string property, Question, backed by a private field and
 * adding no other behaviour.
 */
using System;
using System.Xml.Serialization;
using Melroro.Framework;

namespace Melroro.BusinessCommon.Models.Files.Paper
{
    [Serializable]
    public class DuoXuanQuestion : BaseQuestion
    {

        private string question;

        /// <remarks/>
        public string Question {
            get {
                return this.question;
            }
            set {
                this.question = value;
            }
        }
    }

}
