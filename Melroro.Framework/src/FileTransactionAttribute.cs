using System;

namespace Melroro.Framework
{
    /// <summary>
    /// 标记一个方法对数据文件的修改是一个整体（文件的写入与备份由FileManager完成）
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class FileTransactionAttribute : Attribute
    {
    }
}
