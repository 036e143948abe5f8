/*
 * Question type that extends BaseQuestion with a single Question text property and no behaviour of
 * its own.
 */
using Melroro.Common.Util;
using System;
using System.Xml.Serialization;

namespace Melroro.BusinessCommon.Models.Files.Paper
{
    [Serializable]
    public class DanXuanQuestion : BaseQuestion
    {
        private string question;

        /// <summary>
        /// 问题
        /// </summary>
        public string Question
        {
            set { question = value; }
            get { return question; }
        }
    }
}
