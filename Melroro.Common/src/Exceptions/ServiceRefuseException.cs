/*
 * An exception that carries a single message string. It keeps the string in a private field,
 * returns it from Message and serializes it under the key "Message". ServiceRefuseSilentException
 * derives from it.
 */
using System;
using System.Text;

namespace Melroro.Common.Exceptions
{
    [Serializable]
    public class ServiceRefuseException : Exception, System.Runtime.Serialization.ISerializable
    {
        private string message;

        public override string Message
        {
            get
            {
                return message;
            }
        }

        /// <summary>
        /// Leaves the private field null, so Message returns null.
        /// </summary>
        public ServiceRefuseException(): base()
        {
        }

        /// <summary>
        /// Restores only the message GetObjectData wrote. The base is built without a message, so
        /// Message depends entirely on this field.
        /// </summary>
        public ServiceRefuseException(System.Runtime.Serialization.SerializationInfo si, System.Runtime.Serialization.StreamingContext context)
        {
            this.message = si.GetString("Message");
        }

        public ServiceRefuseException(string message)
            : base(message)
        {
            this.message = message;
        }

        public ServiceRefuseException(string message, Exception innerException)
            : base(message, innerException)
        {
            this.message = message;
        }

        void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("Message", this.message);
        }

    }
}
