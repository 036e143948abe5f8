/*
 * Static helpers that load XmlDocument objects with XmlResolver set to null, read and write
 * element attributes, and flatten a document into one string of values. GetAllValues walks every
 * node recursively, collecting attribute values and node values. It leaves out Mac attributes,
 * attributes with the xmlns prefix and any node named "xml". It then sorts what it found with
 * Asc2Compare and joins the values after trimming each one.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Collections;

namespace Melroro.Common.Util.Xml
{
    /// <summary>
    /// Xml帮助类
    /// </summary>
    public class XmlUtil
    {
        /// <summary>
        /// Compared in lower case with node.Name. The XML declaration node has this name, so its
        /// version and encoding text stays out of the values.
        /// </summary>
        private const string XmlNodeName = "xml";
        private const string MacAttribute = "Mac";
        private const string xmlNameSpacePrefix = "xmlns";
        
        /// <summary>
        /// 根据传入的xml文件路径加载一个xml文档对象
        /// </summary>
        /// <param name="xmlFilePath">文档路径</param>
        /// <returns>xml对象</returns>
        public static XmlDocument LoadFromFile(string xmlFilePath)
        {
            if (!File.Exists(xmlFilePath))
            {
                throw new Melroro.Common.Exceptions.BusinessException("未找到文件" + xmlFilePath);
            }
            XmlDocument document = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities named in the
            // document.
            document.XmlResolver = null;
            using (TextReader reader = new StreamReader(xmlFilePath))
            {
                document.LoadXml(reader.ReadToEnd());
            }
            return document;
        }

        /// <summary>
        /// 根据传入的xml文本加载一个xml文档对象
        /// </summary>
        /// <param name="xmlContentText">xml文本</param>
        /// <returns>xml对象</returns>
        public static XmlDocument LoadFromText(string xmlContentText)
        {
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.LoadXml(xmlContentText);
            return document;
        }

        /// <summary>
        /// 获取节点上的所有的值。排序按照asc2码的顺序排序。排序时按照单字符的方式排序
        /// </summary>
        /// <param name="xmlDocument">节点</param>
        /// <param name="valueSplitter">每个节点值的之间的分隔符</param>
        /// <returns>节点的值组成的字符串</returns>
        public static string GetAllValues(XmlDocument xmlDocument, string valueSplitter)
        {
            ArrayList valueList = new ArrayList();
            RecursionGetValues(xmlDocument, valueList);
            // Values are trimmed only when appended, so leading and trailing whitespace still
            // takes part in the sort order.
            valueList.Sort(new Asc2Compare());
            StringBuilder sb = new StringBuilder();
            foreach (string item in valueList)
            {
                sb.Append(item.Trim());
            }
            return sb.ToString();
        }

        /// <summary>
        /// 设置值
        /// </summary>
        /// <param name="node">节点</param>
        /// <param name="name">属性名</param>
        /// <param name="value">值</param>
        public static void SetAttribute(XmlNode node, string name, string value)
        {
            // Does nothing for a node that is not an element.
            XmlElement element = node as XmlElement;
            if (element != null)
            {
                element.SetAttribute(name, value);
            }
        }

        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="node"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetAttribute(XmlNode node,string name)
        {
            XmlElement element = node as XmlElement;
            if (element != null)
            {
                // XmlElement.GetAttribute returns "" for a missing attribute, so a missing
                // attribute, an empty one and a non-element node all give "".
                return element.GetAttribute(name); 
            }
            return "";
        }

        /// <summary>
        /// 递归取所有节点的值
        /// </summary>
        /// <param name="node">节点</param>
        /// <param name="valueList">值保存的容器</param>
        private static void RecursionGetValues(XmlNode node, ArrayList valueList)
        {
            // A node named "xml" is skipped together with its attributes and children. Otherwise
            // the order is the node's attributes, then its children, then its own Value.
            if (node.Name != null && node.Name.ToLower() == XmlNodeName)
            {
                return;
            }
            if (node.Attributes != null)
            {
                foreach (XmlAttribute item in node.Attributes)
                {
                    // The Mac match is exact and case-sensitive, while the xmlns prefix check
                    // ignores case.
                    if (item.Name != MacAttribute && !string.Equals(item.Prefix, xmlNameSpacePrefix, StringComparison.CurrentCultureIgnoreCase))
                    {
                        valueList.Add(item.Value);
                    }
                }
            }
            if (node.HasChildNodes)
            {
                foreach (XmlNode item in node.ChildNodes)
                {
                    RecursionGetValues(item, valueList);
                }
            }
            // Elements have a null Value, so only text-like nodes such as text and CDATA add their
            // content here.
            if (node.Value != null)
            {
                valueList.Add(node.Value);
            }
        }
    }
}
