/*
 * Holds the message in its own field, so Message returns exactly the text given to a constructor,
 * or null after the parameterless one. Only that text is written to and read back from
 * serialization data, under the key "Message".
 */
using System;
using System.Text;
using System.Runtime.Serialization;

namespace Melroro.Common.Exceptions
{
	/// <summary>
	/// 类 名 称：Exceptions.BusinessException
	/// 版    本：1.0.0.0
	/// 创建时间：2007-03-08
	/// 文件描述: 业务异常，在需求家对的业务意外处理中起了作用，经常做为外界展示异常使用
	/// 版本历史：1.0.0.0
	/// </summary>
	[Serializable]
	public class BusinessException : Exception, ISerializable
	{
		private string message;

		public override string Message
		{
			get
			{
				return message;
			}
		}

		public BusinessException()
			: base()
		{
		}

		public BusinessException(SerializationInfo si, StreamingContext context)
		{
			// Reads back the entry GetObjectData writes, so both sides must keep the same key.
			this.message = si.GetString("Message");
		}


		public BusinessException(string message)
			: base(message)
		{
			this.message = message;
		}

		public BusinessException(string message, Exception innerException)
			: base(message, innerException)
		{
			this.message = message;
		}


		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Message", message);
		}
	}
}
