/*
 * Maps the remoting section of the local configuration: a customErrors element and an application
 * element, both exposed through settable properties. The constructor sets customErrors Mode to
 * "Off" and creates a new LocalApp. Neither child is null on a new instance, so a default object
 * serializes with both elements present.
 */
using System;
using System.Xml.Serialization;

namespace Melroro.BusinessCommon.Models.Files.Local
{
    /// <summary>
    /// 本地配置文件中Channel
    /// </summary>
    [Serializable]
    public class LocalRemoting
    {
        /// <summary>
        /// 错误定义
        /// </summary>
        private LocalCustomError customError;
        /// <summary>
        /// 远程服务端程序名称
        /// </summary>
        private LocalApp application;

        /// <summary>
        /// 错误定义
        /// </summary>
        [XmlElement("customErrors")]
        public LocalCustomError CustomError
        {
            set { this.customError = value; }
            get { return customError; }
        }

        /// <summary>
        /// 远程服务端程序名称
        /// </summary>
        [XmlElement("application")]
        public LocalApp LocalApplication
        {
            get
            {
                return this.application;
            }
            set
            {
                this.application = value;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public LocalRemoting()
        {
            customError = new LocalCustomError();
            customError.Mode = "Off";
            application = new LocalApp();
        }
    }
}
