/*
 * Converts objects to XML files and back with XmlSerializer, resolving relative paths against the
 * executable's folder through PathUtil.GetFullPath. Loading is lenient: a missing file or any
 * deserialization error gives null, and the error is only logged. Saving throws FileException for
 * a null object or path, and logs and wraps any write failure. The writer is flushed to disk with
 * the Win32 FlushFileBuffers before closing. The generic Load<T> overloads cast with as, so a
 * result of another type also comes back as null.
 */
using System;

using System.Xml;
using System.Xml.Serialization;
using System.IO;

using System.Runtime.InteropServices;

using Common.Logging;

using Melroro.Common.Exceptions;

namespace Melroro.Common.Util.Xml
{
	/// <summary>
	/// 类 名 称：Xml.ObjectXmlUtil
	/// 版    本：1.0.0.0
	/// 文件描述: 对象和Xml互转工具类，帮助一切序列华对象保存到Xml文件
	/// 版本历史：1.0.0.0
	/// </summary>
	public static class ObjectXmlUtil
	{
		private static readonly ILog Log = LogManager.GetLogger(typeof(ObjectXmlUtil));

		/// <summary>
		/// Makes Windows write the file's cached data to the device; StreamWriter.Flush only passes
		/// data to the operating system.
		/// </summary>
		[DllImport("kernel32.dll")]
		public static extern bool FlushFileBuffers(IntPtr hFile);

		private static TextReader CreateTextReader(string path)
		{
			TextReader reader = new StreamReader(path);
			return reader;
		}

		private static StreamWriter CreateTextWriter(string path)
		{
			return new StreamWriter(path);
		}

		private static XmlSerializer CreateXmlSerializer(Type objectType, Type[] extraTypes)
		{
			XmlSerializer xmlSerializer = null;
			// Extra types tell the serializer about derived types that may appear in the object
			// graph; null picks the single-type constructor.
			if (extraTypes == null)
			{
				xmlSerializer = new XmlSerializer(objectType);
			}
			else
			{
				xmlSerializer = new XmlSerializer(objectType, extraTypes);
			}

			return xmlSerializer;
		}

		/// <summary>
		/// 泛型方式获取反序列化对象
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="path"></param>
		/// <param name="extraTypes"></param>
		/// <returns></returns>
		public static T Load<T>(string path, Type[] extraTypes) where T : class
		{
			T t = default(T);

			t = Load(path, typeof(T), extraTypes) as T;
			return t;
		}

		/// <summary>
		/// 泛型方式获取反序列化对象
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="path"></param>
		/// <returns></returns>
		public static T Load<T>(string path) where T : class
		{
			return Load<T>(path, null);
		}

		#region 载入--文件

		/// <summary>
		/// 从文件--载入
		/// </summary>
		/// <param name="path">总文件名（非相对路径）</param>
		/// <param name="objectType">对象类型</param>
		/// <returns></returns>
		public static object Load(string path, Type objectType, Type[] extraTypes)
		{
			string fileName = PathUtil.GetFullPath(path);

			// GetFullPath returns an empty string for null or empty input, which this check turns
			// into FileException.
			if (string.IsNullOrEmpty(fileName))
			{
				throw new FileException("传入路径为空，请检查！");
			}
			object ret = null;

			try
			{
				if (File.Exists(fileName))
				{
					using (TextReader textReader = CreateTextReader(fileName))
					{
						XmlSerializer xmlSerializer = CreateXmlSerializer(objectType, extraTypes);
						ret = xmlSerializer.Deserialize(textReader);
					}
				}
			}
			catch (Exception ex)
			{
				Log.Error(ex);
			}

			return ret;
		}

		/// <summary>
		/// 从文件--载入
		/// </summary>
		/// <param name="path">总文件名（非相对路径）</param>
		/// <param name="objectType">对象类型</param>
		/// <returns></returns>
		public static object Load(string path, Type objectType)
		{
			return Load(path, objectType, null);
		}

		#endregion 载入--文件

		#region 载入--流
		/// <summary>
		/// 从流--载入
		/// </summary>
		/// <param name="stream">总文件名（非相对路径）</param>
		/// <param name="objectType">对象类型</param>
		/// <returns></returns>
		public static object Load(Stream stream, Type objectType)
		{
			if (stream == null)
			{
				throw new FileException("当前流对象为空！");
			}

			object xmlObj = null;

			try
			{
				// Needs a seekable stream; otherwise this throws, the error is logged and null is
				// returned.
				stream.Position = 0;
				// Disposing the StreamReader also closes the caller's stream.
				using (TextReader textReader = new StreamReader(stream))
				{
					XmlSerializer xmlSerializer = CreateXmlSerializer(objectType, null);
					xmlObj = xmlSerializer.Deserialize(textReader);
				}
			}
			catch (Exception ex)
			{
				Log.Error(ex);
			}

			return xmlObj;
		}
		#endregion 载入--流

		#region 保存--文件
		/// <summary>
		/// 保存--文件
		/// </summary>
		/// <param name="path">总文件名（非相对路径）</param>
		/// <param name="serializableObject"></param>
		/// <param name="extraTypes"></param>
		public static void Save(object serializableObject, string path, Type[] extraTypes)
		{
			string fileName = PathUtil.GetFullPath(path);

			if (serializableObject == null)
			{
				throw new FileException("传入保存的对象为空，请检查！");
			}

			if (string.IsNullOrEmpty(fileName))
			{
				throw new FileException("传入路径为空，请检查！");
			}

			// Creates the target's parent folder so CreateTextWriter can open the file.
			PathUtil.CheckPathDirectory(fileName);

			Type objectType = serializableObject.GetType();
			StreamWriter streamWriter = null;
			try
			{
				streamWriter = CreateTextWriter(fileName);
				XmlSerializer xs = CreateXmlSerializer(objectType, extraTypes);
				xs.Serialize(streamWriter, serializableObject);
			}
			catch (Exception ex)
			{
				Log.Error(ex);
				// The original exception is kept as the inner exception after being logged.
				throw new FileException("保存文件失败。", false, ex);
			}
			finally
			{
				if (streamWriter != null)
				{
					streamWriter.Flush();
					// The cast holds because CreateTextWriter always builds the writer from a
					// path, which gives a FileStream. This runs in finally, so partial output is
					// flushed too.
					FlushFileBuffers(((FileStream)streamWriter.BaseStream).Handle);
					streamWriter.Close();
				}
			}
		}

		/// <summary>
		/// 保存--文件
		/// </summary>
		/// <param name="path">总文件名（非相对路径）</param>
		/// <param name="serializableObject"></param>
		public static void Save(object serializableObject, string path)
		{
			Save(serializableObject, path, null);
		}
		#endregion 保存--文件
	}
}
