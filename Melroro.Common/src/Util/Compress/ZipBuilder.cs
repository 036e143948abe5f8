/*
 * Wraps SharpZipLib so that each instance either writes a zip to a file or reads one from a file
 * or a byte array, chosen by the constructor. Only the stream for that mode is created; the other
 * stays null. Reading goes forward only: every extract method pulls entries from the one shared
 * input stream. A later call on the same instance therefore continues where the previous one
 * stopped. GetContent finishes a written archive and reads it back, and Dispose closes whichever
 * stream exists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;
using Common.Logging;

using Melroro.Common.Exceptions;

namespace Melroro.Common.Util.Compress
{
	public class ZipBuilder : IDisposable
	{
		private static readonly ILog Log = LogManager.GetLogger(typeof(ZipBuilder));

		private const int compressionLevel = 3;

		private Crc32 crc;

		/// <summary>
		/// Reassigned by every GetNextEntry call in the extract loops.
		/// </summary>
		private ZipEntry entry;
		private ZipOutputStream outStream;
		/// <summary>
		/// Kept so GetContent can rewind to the start and read the finished archive.
		/// </summary>
		private Stream outBaseStream;

		private ZipInputStream inStream;

		/// <summary>
		/// 构造写入压缩流
		/// </summary>
		/// <param name="fileName"></param>
		/// <param name="isRead"></param>
		public ZipBuilder(string fileName, bool isRead)
		{
			Stream stream;
			if (isRead)
			{
				// A missing archive becomes a BusinessException instead of FileStream's own
				// exception.
				if (!File.Exists(fileName))
					throw new BusinessException("压缩包文件" + fileName + "不存在");
				stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
				InitInZipStream(stream);
			}
			else
			{
				// Creates the parent directory first, since File.Create fails when it is missing.
				PathUtil.CheckPathDirectory(fileName);
				stream = File.Create(fileName);
				InitOutZipStream(stream);
			}
		}

		/// <summary>
		/// 构造解压缩流
		/// </summary>
		/// <param name="content"></param>
		public ZipBuilder(byte[] content)
		{
			MemoryStream memoryStream = new MemoryStream(content);
			InitInZipStream(memoryStream);
		}

		private void InitOutZipStream(Stream zipStream)
		{
			outBaseStream = zipStream;
			outStream = new ZipOutputStream(zipStream);
		}

		private void InitInZipStream(Stream zipStream)
		{
			inStream = new ZipInputStream(zipStream);
		}

		/// <summary>
		/// 增加包内文件
		/// </summary>
		/// <param name="filePathName"></param>
		/// <param name="zipPath"></param>
		public void AddZipFile(string filePathName, string zipPath)
		{
			using (Stream fileStream = new FileStream(filePathName, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				// Reads the whole file into memory so its CRC can be computed and set on the entry
				// before PutNextEntry writes the entry header.
				byte[] buffer = new byte[fileStream.Length];
				fileStream.Read(buffer, 0, buffer.Length);

				crc = new Crc32();

				ZipEntry entry = new ZipEntry(zipPath);
				//设置包内文件CRC
				crc.Update(buffer);
				entry.Crc = crc.Value;

				outStream.PutNextEntry(entry);
				outStream.Write(buffer, 0, buffer.Length);
			}
		}

		/// <summary>
		/// 解压缩压缩包中指定文件到指定路径
		/// </summary>
		/// <param name="zipPath"></param>
		/// <param name="filePathName"></param>
		public void ExtractZipFile(string zipPath, string filePathName)
		{
			while ((entry = inStream.GetNextEntry()) != null)
			{
				// Stops at the first exact, case-sensitive name match; if no entry matches, the
				// input ends up at the archive's end and nothing is written.
				if (entry.Name == zipPath)
				{
					using (Stream stream = new FileStream(filePathName, FileMode.Create))
					{
						int size = 2048;
						byte[] data = new byte[2048];
						while (true)
						{
							// Read returns 0 at the end of the current entry, which ends the copy
							// for that entry only.
							size = inStream.Read(data, 0, data.Length);
							if (size > 0)
							{
								stream.Write(data, 0, size);
							}
							else
							{
								break;
							}
						}
					}

					break;
				}
			}
		}

		/// <summary>
		/// 解压缩压缩包中所有文件到指定目录
		/// </summary>
		/// <param name="saveDictionary">保存路径</param>
		public void ExtractZipFiles(string saveDictionary)
		{
			if (!Directory.Exists(PathUtil.GetFullPath(saveDictionary)))
			{
				Directory.CreateDirectory(PathUtil.GetFullPath(saveDictionary));
			}
			while ((entry = inStream.GetNextEntry()) != null)
			{
				int size = 2048;
				byte[] data = new byte[2048];

				// Rejects entries that escape the target folder. The combined path is normalised
				// and must still start with the folder plus a trailing separator. For example,
				// base C:\out\ and entry ..\x.txt give C:\x.txt, which throws.
				string baseDirectory = PathUtil.CheckDirectory(PathUtil.GetFullPath(saveDictionary)).Replace('\\', Path.DirectorySeparatorChar);
				string entryName = Path.GetFullPath((PathUtil.GetFullPath(saveDictionary) + @"\" + entry.Name).Replace('\\', Path.DirectorySeparatorChar));
				if (!entryName.StartsWith(baseDirectory, StringComparison.OrdinalIgnoreCase))
				{
					throw new BusinessException("压缩包内文件" + entry.Name + "的路径超出解压目录");
				}
				//建立文件目录
				if (!Directory.Exists(Path.GetDirectoryName(entryName)))
				{
					Directory.CreateDirectory(Path.GetDirectoryName(entryName));
				}

				FileUtil.ChangeFileAttributesToWritable(entryName);

				//建立下载文件
				if (!entry.IsDirectory)
					using (Stream stream = new FileStream(entryName, FileMode.Create))
					{
						while (true)
						{
							size = inStream.Read(data, 0, data.Length);
							if (size > 0)
							{
								stream.Write(data, 0, size);
							}
							else
							{
								break;
							}
						}
					}


			}
		}

		/// <summary>
		/// 根据指定的map,进行文件保存
		/// </summary>
		/// <param name="fileMap">key是包内文件，value是相对目录，在此另外的根目录下保存文件</param>
		public void ExtractZipFiles(Dictionary<string, string> fileMap)
		{
			while ((entry = inStream.GetNextEntry()) != null)
			{
				// Writes only the entries named in the map, each to its mapped path resolved by
				// PathUtil.GetFullPath; other entries are skipped.
				if (fileMap.ContainsKey(entry.Name))
				{
					string path = fileMap[entry.Name];
					string entryName = PathUtil.GetFullPath(path);
					//建立文件目录
					if (!Directory.Exists(Path.GetDirectoryName(entryName)))
					{
						Directory.CreateDirectory(Path.GetDirectoryName(entryName));
					}

					FileUtil.ChangeFileAttributesToWritable(entryName);

					//建立下载文件
					if (!entry.IsDirectory)
						using (Stream stream = new FileStream(entryName, FileMode.Create))
						{
							int size = 2048;
							byte[] data = new byte[2048];
							while (true)
							{
								size = inStream.Read(data, 0, data.Length);
								if (size > 0)
								{
									stream.Write(data, 0, size);
								}
								else
								{
									break;
								}
							}
						}
				}
			}
		}



		/// <summary>
		/// 推送压缩流到 括流中，和末尾的填充
		/// </summary>
		public void StartZipFile()
		{
			// Only flushes; the central directory is written by Finish in GetContent or by Close
			// in Dispose.
			if (outStream != null)
			{
				outStream.Flush();
			}
		}

		/// <summary>
		/// 获取压缩流中字节
		/// </summary>
		/// <returns></returns>
		public byte[] GetContent()
		{
			if (outStream != null)
			{
				// Finish writes the central directory without closing the base stream, so the
				// stream can be rewound and read in full.
				outStream.Finish();
				byte[] buffer = new byte[outBaseStream.Length];
				outBaseStream.Position = 0;
				outBaseStream.Read(buffer, 0, buffer.Length);
				return buffer;
			}
			return null;
		}

		/// <summary>
		/// 释放资源
		/// </summary>
		public void Dispose()
		{
			if (outStream != null)
			{
				outStream.Close();
			}
			if (inStream != null)
			{
				inStream.Close();
			}
		}
	}
}
