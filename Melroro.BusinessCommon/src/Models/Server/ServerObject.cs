/*
 * XML model of object definitions in the Spring.NET namespace: an id, a type and a list of
 * name/value properties that GetValue and SetValue read and update by exact, case-sensitive name.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Melroro.BusinessCommon.Models.Server
{
    /// <summary>
    /// Server.xml中的对象定义：id、类型和属性值
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.springframework.net")]
    public class ServerObject
    {
        /// <summary>
        /// Initialized so GetValue and SetValue work on a newly created object before any property
        /// is added.
        /// </summary>
        private List<ServerObjectProperty> property = new List<ServerObjectProperty>();

        [XmlAttribute("id")]
        public string Id { get; set; }

        [XmlAttribute("type")]
        public string Type { get; set; }

        [XmlElement("property")]
        public List<ServerObjectProperty> Property
        {
            get { return property; }
            set { property = value; }
        }

        /// <summary>
        /// 属性值，没有该属性时为null
        /// </summary>
        public string GetValue(string name)
        {
            // Find returns the first match, so with duplicate names only the first property is
            // ever read or updated.
            ServerObjectProperty item = property.Find(p => p.Name == name);
            return item == null ? null : item.Value;
        }

        /// <summary>
        /// 设置属性值，没有该属性时添加
        /// </summary>
        public void SetValue(string name, string value)
        {
            ServerObjectProperty item = property.Find(p => p.Name == name);
            if (item == null)
            {
                // A missing property is appended, so it is serialized after all existing ones.
                property.Add(new ServerObjectProperty { Name = name, Value = value });
            }
            else
            {
                item.Value = value;
            }
        }
    }

    /// <summary>
    /// 对象定义中的一个属性值
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.springframework.net")]
    public class ServerObjectProperty
    {
        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("value")]
        public string Value { get; set; }
    }
}
