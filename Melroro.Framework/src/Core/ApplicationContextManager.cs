/*
 * Static object container. Load reads object definitions from XML files into a table keyed by
 * name, and Get creates each object on first request, caches it as a singleton and then fills in
 * its properties. Definitions with a remote name produce a transparent proxy to the exam server
 * instead of a local instance, and GetExports collects the export names for publishing. One lock
 * guards both tables, and Get re-enters it while injecting references, so nested creation on the
 * same thread works while other threads wait. Loading a definition drops any cached instance with
 * that name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Xml;
using Melroro.Common.Util;
using Melroro.Framework.Core.Exceptions;
using Melroro.Framework.Runtime;
using Melroro.Framework.Service;

namespace Melroro.Framework.Core
{
    /// <summary>
    /// 对象容器：读取Spring样式的对象定义文件
    /// （&lt;objects&gt;&lt;object id=".." type=".."&gt;&lt;property name=".." value=".."|ref=".."/&gt;&lt;/object&gt;&lt;/objects&gt;），
    /// 按名称创建单例对象。
    /// 1、对象在第一次取用时创建，之后共用同一个实例；
    /// 2、未在定义中赋值的公共属性，若属性名是某个对象的名称，则注入该对象（按名称自动装配）；
    /// 3、相互引用的对象先登记实例再注入属性，所以都能创建；创建中可再次取用（同一线程），其他线程等待；
    /// 4、remote="服务名"的定义（type为接口）取得考试服务器（Server.xml中的ServerConfigObject）上该服务的远程代理；
    /// 5、export="服务名"的定义由ApplicationManager以该服务名发布，供远程调用。
    /// </summary>
    public static class ApplicationContextManager
    {
        /// <summary>
        /// One monitor covers definitions and singletons. Monitor is reentrant, and Get relies on
        /// that when Populate calls Get recursively.
        /// </summary>
        private static readonly object sync = new object();
        private static readonly Dictionary<string, ObjectDefinition> definitions = new Dictionary<string, ObjectDefinition>();
        /// <summary>
        /// Instances by object name. An entry is added before its properties are injected, so
        /// cyclic references resolve to the partly built instance.
        /// </summary>
        private static readonly Dictionary<string, object> singletons = new Dictionary<string, object>();

        /// <summary>
        /// 读取对象定义文件（相对于程序目录），后读的同名定义覆盖先读的
        /// </summary>
        public static void Load(params string[] definitionFiles)
        {
            lock (sync)
            {
                foreach (string file in definitionFiles)
                {
                    XmlDocument document = new XmlDocument();
                    // Each path is resolved with PathUtil.GetFullPath. A missing or malformed file
                    // throws, and definitions already read from earlier files in the same call
                    // stay in place.
                    document.Load(PathUtil.GetFullPath(file));
                    foreach (XmlNode node in document.DocumentElement.ChildNodes)
                    {
                        XmlElement element = node as XmlElement;
                        if (element != null && element.LocalName == "object")
                        {
                            ObjectDefinition definition = new ObjectDefinition(element);
                            // A definition with the same id replaces the earlier one. Removing the
                            // cached singleton makes the next Get build from the new definition,
                            // while objects that already hold the old instance keep it.
                            definitions[definition.Id] = definition;
                            singletons.Remove(definition.Id);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 清除所有定义和对象
        /// </summary>
        public static void Clear()
        {
            lock (sync)
            {
                definitions.Clear();
                singletons.Clear();
            }
        }

        /// <summary>
        /// 是否定义了该名称的对象
        /// </summary>
        public static bool ContainsObject(string name)
        {
            lock (sync)
            {
                // A null name returns false rather than reaching the dictionary.
                return name != null && definitions.ContainsKey(name);
            }
        }

        /// <summary>
        /// 取得该名称的对象
        /// </summary>
        public static T Get<T>(string name)
        {
            // The cast throws InvalidCastException if the object is not a T.
            return (T)Get(name);
        }

        /// <summary>
        /// 定义了发布服务名（export）的对象：对象名到服务名
        /// </summary>
        internal static Dictionary<string, string> GetExports()
        {
            // A new copy is built under the lock, so callers can enumerate it without holding the
            // lock.
            Dictionary<string, string> exports = new Dictionary<string, string>();
            lock (sync)
            {
                foreach (ObjectDefinition definition in definitions.Values)
                {
                    if (!string.IsNullOrEmpty(definition.Export))
                    {
                        exports[definition.Id] = definition.Export;
                    }
                }
            }
            return exports;
        }

        /// <summary>
        /// 考试服务器的配置（类型为ServerConfigObject的对象）
        /// </summary>
        internal static ServerConfigObject GetServerConfig()
        {
            string id = null;
            lock (sync)
            {
                foreach (ObjectDefinition definition in definitions.Values)
                {
                    // Matches the exact type only, not subclasses.
                    if (definition.Type == typeof(ServerConfigObject))
                    {
                        id = definition.Id;
                        break;
                    }
                }
            }
            if (id == null)
            {
                throw new ObjectDefinitionException("未定义考试服务器的配置（ServerConfigObject）");
            }
            // Called outside the first lock; Get takes the lock again itself.
            return (ServerConfigObject)Get(id);
        }

        private static object Get(string name)
        {
            lock (sync)
            {
                object instance;
                // A cache hit also covers an object that is still being populated further up the
                // same thread's call stack.
                if (singletons.TryGetValue(name, out instance))
                {
                    return instance;
                }
                ObjectDefinition definition;
                if (name == null || !definitions.TryGetValue(name, out definition))
                {
                    throw new ObjectDefinitionException("未定义名称为[" + name + "]的对象");
                }
                // Remote definitions skip construction and injection. The proxy is built from the
                // definition's type and the server configuration, which is itself obtained through
                // Get.
                if (!string.IsNullOrEmpty(definition.Remote))
                {
                    instance = RemoteServiceProxy.Create(definition.Type, GetServerConfig(), definition.Remote);
                    singletons[name] = instance;
                    return instance;
                }
                try
                {
                    // Needs a public parameterless constructor. A constructor that throws is
                    // reported as ObjectDefinitionException carrying the inner exception.
                    instance = Activator.CreateInstance(definition.Type);
                }
                catch (TargetInvocationException ex)
                {
                    throw new ObjectDefinitionException("创建对象[" + name + "]失败：" + ex.InnerException.Message, ex.InnerException);
                }
                // Registered before Populate, so any reference back to this object during
                // injection finds it.
                singletons[name] = instance;
                try
                {
                    Populate(instance, definition);
                }
                catch
                {
                    // When injection fails, the entry is removed so a later Get tries again;
                    // objects that were given this instance during the attempt keep it.
                    singletons.Remove(name);
                    throw;
                }
                return instance;
            }
        }

        /// <summary>
        /// 注入属性：先是定义中赋值的，再按名称自动装配
        /// </summary>
        private static void Populate(object instance, ObjectDefinition definition)
        {
            Type type = instance.GetType();
            // Explicit properties: a ref is resolved with Get, which creates the target if needed,
            // and a value is converted from its string form to the property type. An unknown or
            // read-only name throws.
            foreach (KeyValuePair<string, ObjectDefinition.PropertyValue> pair in definition.Properties)
            {
                PropertyInfo property = type.GetProperty(pair.Key, BindingFlags.Public | BindingFlags.Instance);
                if (property == null || !property.CanWrite)
                {
                    throw new ObjectDefinitionException("对象[" + definition.Id + "]没有可写的属性[" + pair.Key + "]");
                }
                object value = pair.Value.Ref != null ? Get(pair.Value.Ref) : Convert(pair.Value.Value, property.PropertyType);
                property.SetValue(instance, value, null);
            }
            // Autowiring: a public, writable, non-indexer property that was not set explicitly
            // gets the object whose id equals its name, provided the property type accepts that
            // object's type and the property does not already hold a non-null value.
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (definition.Properties.ContainsKey(property.Name) || !property.CanWrite || property.GetIndexParameters().Length > 0
                    || !definitions.ContainsKey(property.Name))
                {
                    continue;
                }
                ObjectDefinition target = definitions[property.Name];
                // For remote definitions Type is the interface, so assignability is checked
                // against the interface.
                if (!property.PropertyType.IsAssignableFrom(target.Type))
                {
                    continue;
                }
                // A write-only property is always injected, because its current value cannot be
                // read.
                if (property.CanRead && property.GetValue(instance, null) != null)
                {
                    continue;
                }
                property.SetValue(instance, Get(property.Name), null);
            }
        }

        private static object Convert(string value, Type type)
        {
            // String and object properties take the raw attribute text. Other types go through
            // their TypeConverter with the invariant culture, so an int property given "30" gets
            // 30.
            if (type == typeof(string) || type == typeof(object))
            {
                return value;
            }
            return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(value);
        }

        /// <summary>
        /// 一个对象的定义
        /// </summary>
        private class ObjectDefinition
        {
            public class PropertyValue
            {
                public string Value;
                public string Ref;
            }

            /// <summary>
            /// Types are resolved with Type.GetType, so anything outside this assembly and mscorlib
            /// needs an assembly-qualified name. An empty id or an unresolvable type throws.
            /// </summary>
            public ObjectDefinition(XmlElement element)
            {
                Id = element.GetAttribute("id");
                string typeName = element.GetAttribute("type");
                Type = System.Type.GetType(typeName, false);
                if (string.IsNullOrEmpty(Id) || Type == null)
                {
                    throw new ObjectDefinitionException("对象定义有误：id=[" + Id + "] type=[" + typeName + "]");
                }
                // GetAttribute returns an empty string when the attribute is absent, and callers
                // treat empty as not set.
                Remote = element.GetAttribute("remote");
                Export = element.GetAttribute("export");
                foreach (XmlNode node in element.ChildNodes)
                {
                    XmlElement property = node as XmlElement;
                    if (property != null && property.LocalName == "property")
                    {
                        // If a property name repeats, the last one wins. A property with a ref
                        // attribute is always treated as a reference, even if value is also given.
                        Properties[property.GetAttribute("name")] = new PropertyValue
                        {
                            Value = property.GetAttribute("value"),
                            Ref = property.HasAttribute("ref") ? property.GetAttribute("ref") : null
                        };
                    }
                }
            }

            public string Id { get; private set; }

            public Type Type { get; private set; }

            public string Remote { get; private set; }

            public string Export { get; private set; }

            public readonly Dictionary<string, PropertyValue> Properties = new Dictionary<string, PropertyValue>();
        }
    }
}
