/*
 * Abstract base for serialisable transaction files that carry a tamper-check code in the Mac XML
 * attribute. CreateCheckCode walks the public properties of the runtime type by reflection,
 * skipping Mac and anything marked XmlIgnore. It flattens strings, simple values, nested objects
 * and collections into one list of strings, sorts the list with Asc2Compare, joins the trimmed
 * entries and returns the SHA-1 hex of the result through EncryptionUtil.Hash. CheckCode
 * recomputes that code and compares it with the stored Mac, so Mac must be set from
 * CreateCheckCode only after every other property holds its final value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;

using Melroro.Common.Exceptions;
using Melroro.Common.Util;

namespace Melroro.Common.Util.Files
{
    /// <summary>
    /// 交易文件共有的基类
    /// 文件的组成分别如下：
    /// 1)	时间
    /// 2)	系统标识
    /// 3)	MAC值
    /// 4)	FF版本
    /// </summary>
    [Serializable]
    public abstract class FileBase:ITransactionFile
    {
        private object syncObject = new object();
        private const string backupSuffix = ".backup";
        /// <summary>
        /// Serves both as the XML attribute name and as the property name skipped in
        /// CreateCheckCode; the two only line up because the property is also called Mac.
        /// </summary>
        private const string MacAttributeName = "Mac";

        /// <summary>
        /// Set from outside and never serialised: FilePath carries XmlIgnore, so it is absent from
        /// the XML and left out of the check code.
        /// </summary>
        protected string filePath = null;

        //生成的时间
        private string generateTime=null;
        //生成的项目名称
        private string project = null;
        //生成的系统名称
        private string generateSys = null;
        //生成时的ff版本
        private string fFVersion = null;
        //生成的机器ID
        private string mac = "";

        protected FileBase()
        {
        }
        /// <summary>
        /// 文件的路径，含文件名，不是xml数据中包含的，是外部传入的
        /// </summary>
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


        /// <summary>
        /// 生成时间
        /// 格式为：YYYY-MM-DD hh:mm:ss (24小时制) 
        /// </summary>
        [XmlAttribute]
        public virtual string GenerateTime
        {
            get
            {
                // The first read stamps the current time and keeps it, so any read, including the
                // one done by CreateCheckCode, fixes the value until the setter replaces it.
                if(String.IsNullOrEmpty(generateTime))
                {
                    generateTime =TimeUtil.ToString(DateTime.Now);
                }

                return this.generateTime;
            }
            set
            {
                this.generateTime = value;
            }
        }

        /// <summary>
        /// 根据特定规则产生的加密串，对比的时候可以算出是否被人修改过
        /// 
        /// 获取有效字段的值进行加密
        /// 1、无论复合类型还是简单类型
        /// 2、无论文件类还是集合类型
        /// 针对复合类型和文件类型
        /// 的排序方式一定不能变，否则会导致文件校验失败
        /// </summary>
        [XmlAttribute(AttributeName = MacAttributeName)]
        public virtual string Mac
        {
            get
            {
                return mac;
            }
            set
            {
                this.mac = value;
            }
        }

        /// <summary>
        /// 文件所属的项目
        /// </summary>
        [XmlAttribute]
        public virtual string Project
        {
            get
            {
                return this.project;
            }
            set
            {
                this.project = value;
            }
        }

        /// <summary>
        /// 生成所用的系统
        /// </summary>
        [XmlAttribute]
        public virtual string GenerateSys
        {
            get
            {
                return generateSys;
            }
            set
            {
                this.generateSys = value;
            }
        }

        /// <summary>
        /// FF的版本
        /// </summary>
        [XmlAttribute]
        public virtual string FFVersion
        {
            get
            {
                return this.fFVersion;
            }
            set
            {
                this.fFVersion = value;
            }
        }

        #region 方法
        /// <summary>
        /// 对文件进行校验文件是否完整
        /// 1、true，文件完整
        /// 2，false文件可能被人修改过
        /// </summary>
        /// <returns></returns>
        public bool CheckCode()
        {
            // Ordinal string comparison against a freshly computed code; with the initial empty
            // Mac this is always false, since the code is 40 hex characters.
            return string.Equals(this.mac, CreateCheckCode());
        }

        /// <summary>
        /// 获取有校验的值
        /// 1、无论复合类型还是简单类型
        /// 2、无论文件类还是集合类型
        /// 针对复合类型和文件类型
        /// 的排序方式一定不能变，否则会导致文件校验失败
        /// </summary>
        /// <returns></returns>
        public virtual string CreateCheckCode()
        {
            Type type = this.GetType();

            //获取当前类型所有的公共属性
            PropertyInfo[] propertys = type.GetProperties();

            //对获取的当前各属性的值进行排序
            ArrayList valueList = new ArrayList();

            object value = null;
            object[] att;

            //获取有效的值
            foreach (PropertyInfo property in propertys)
            {
                //不做Mac属性的排序，因为是比较Mac值
                att = property.GetCustomAttributes(typeof(XmlIgnoreAttribute), false);

                //如果是Mac字段则不进行处理
                if (property.Name == FileBase.MacAttributeName)
                {
                    continue;                  
                }

                //只有非XmlIgnoreAttribute的属性才进行处理
                if(att!=null && att.Length>0)
                {
                    continue;
                }

                // Null property values add nothing to the list, so a null property and an absent
                // one produce the same code.
                value = property.GetValue(this, null);

                if (null != value)
                {
                    //获取值的字符串，将所有的都转换成字符串
                    GetValueCode(value,valueList);
                }
            }
            
            StringBuilder sb = new StringBuilder();

            //参数进行ASC2码的升序处理
            valueList.Sort(new Asc2Compare());

            foreach (string val in valueList)
            {
                //过滤空格
                sb.Append(val.Trim());
            }


            return EncryptionUtil.Hash(sb.ToString());
        }

        /// <summary>
        /// 把对象转换成字符串
        /// </summary>
        /// <param name="value"></param>
        /// <param name="valueList"></param>
        private void GetValueCode(object value, ArrayList valueList)
        {
            //首先判断是否为NULL
            if (null == value)
            {
                return;
            }
            
            Type t = value.GetType();                       
            
            // The string test must come before IsClass, because string is a class and would
            // otherwise be walked property by property. Value types such as int, enums and
            // DateTime take the last branch and use their own ToString, which for DateTime follows
            // the current culture.
            if(value is string)
            {
                valueList.Add(value.ToString());
            }
            else if (value.GetType().IsClass)
            {
                //如果是类则递归获取，判断是否是集合
                GetCodeRecursive(value, valueList);
            }
            else
            {
                //简单类型
                valueList.Add(value.ToString());
            }            
        }

        /// <summary>
        /// 递归获取codes
        /// </summary>
        /// <param name="value"></param>
        /// <param name="valueList"></param>
        private void GetCodeRecursive(object value, ArrayList valueList)
        {
            StringBuilder sb = new StringBuilder();

            //判断是否是集合类型
            if (value is ICollection)
            {
                ICollection collection = value as ICollection;

                foreach (object valObj in collection)
                {
                    GetValueCode(valObj, valueList);
                }
            }
            else if (value is ICollection<object>)
            {
                ICollection<object> collection = value as ICollection<object>;

                foreach (object valObj in collection)
                {
                    GetValueCode(valObj, valueList);
                }
            }
            else
            {   
                //处理obj对象的属性
                PropertyInfo[] propertys = value.GetType().GetProperties();

                object val = null;
                object[] att = null;

                foreach (PropertyInfo property in propertys)
                {
                    att = property.GetCustomAttributes(typeof(XmlIgnoreAttribute), false);

                    //如果是Mac字段则不进行处理
                    if (property.Name == FileBase.MacAttributeName)
                    {
                        continue;
                    }

                    //只有非XmlIgnoreAttribute的属性才进行处理
                    if (att != null && att.Length > 0)
                    {
                        continue;
                    }

                    val = property.GetValue(value, null);

                    GetValueCode(val, valueList);                   
                }
            }
            
        }
        #endregion
    }
}
