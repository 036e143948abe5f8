using System;

namespace Melroro.Framework
{
    /// <summary>
    /// 数据模型的基类：可序列化（Remoting传输、Xml文件）
    /// </summary>
    [Serializable]
    public abstract class Model
    {
    }
}
