/*
 * Exception raised by the object container for bad definitions, unknown names, failed creation or
 * unwritable properties; the serialization constructor lets it be serialized by Remoting.
 */
using System;
using System.Runtime.Serialization;

namespace Melroro.Framework.Core.Exceptions
{
    /// <summary>
    /// 对象定义有误，或没有该名称的对象
    /// </summary>
    [Serializable]
    public class ObjectDefinitionException : Exception
    {
        public ObjectDefinitionException(string message)
            : base(message)
        {
        }

        public ObjectDefinitionException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected ObjectDefinitionException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
