/*
 * Builds zip archives from a file, a directory tree or a path map through ZipBuilder, and guards
 * them with a header written in front of the archive bytes: a 4-byte length, the 16-byte MD5 of
 * the archive, then the archive itself. Pack and the map overload add that header through Sign.
 * UnPack strips and checks it with Verify and extracts from the remaining bytes in memory, while
 * UnPackNoVerify hands the file to ZipBuilder as it is. Paths go through PathUtil.GetFullPath, and
 * missing inputs or a bad header raise BusinessException.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Melroro.Common.Exceptions;
using Melroro.Common.Util;
using Melroro.Common.Util.Compress;

namespace Melroro.Common.Util
{
    /// <summary>
    /// 压缩目录或文件
    /// </summary>
    public class PackUtil
    {
        /// <summary>
        /// 压缩目录或者文件到文件中
        /// </summary>
        /// <param name="originalPath">原始路径。可以是目录，可以是文件，是绝对路径</param>
        /// <param name="outputFileName">输出文件的全路径</param>
        public static void Pack(string originalPath,string outputFileName)
        {
            //压缩目录或文件
            PackNoSign(originalPath, outputFileName);

            //验证压缩后的文件
            Sign(outputFileName);
        }

        /// <summary>
        /// 压缩目录或者文件到文件中
        /// </summary>
        /// <param name="originalPath">原始路径。可以是目录，可以是文件，是绝对路径</param>
        /// <param name="outputFileName">输出文件的全路径</param>
        public static void PackNoSign(string originalPath,string outputFileName)
        {
            string fullPath = PathUtil.GetFullPath(originalPath);
            string outPath = PathUtil.GetFullPath(outputFileName);

            ZipBuilder zipBuilder = null;

            //如果目录或者文件不存在，则报错
            if (!Directory.Exists(fullPath)
                &&!File.Exists(fullPath))
            {
                throw new BusinessException("压缩过程中未找到指定的"+originalPath+"路径的文件或文件夹！");
            }

            try
            {
                // The builder is created before the directory check below, so if CheckOutputPath
                // throws, the catch still disposes it.
                zipBuilder = new ZipBuilder(outPath, false);

                if(Directory.Exists(fullPath))
                {
                    //判断是否对输出的文件压缩,如果是则不进行处理
                    CheckOutputPath(fullPath, outputFileName);
                    
                    //不包含目录则将文件直接压缩到包内
                    string tempFile;

                    // Top-level files go in under their bare names, and each subdirectory goes
                    // through RecursionPackFile, keeping its path relative to fullPath;
                    // directories that hold no files add no entries.
                    foreach (string file in Directory.GetFiles(fullPath))
                    {
                        tempFile = Path.GetFileName(file);
                        zipBuilder.AddZipFile(PathUtil.GetFullPath(fullPath + "\\" + tempFile), tempFile);
                    }

                    //递归所有的目录
                    foreach (string dictionary in Directory.GetDirectories(fullPath))
                    {
                        RecursionPackFile(zipBuilder, dictionary, fullPath);
                    }
                }
                else if(File.Exists(fullPath))
                {
                    zipBuilder.AddZipFile(fullPath, Path.GetFileName(fullPath));
                }

                zipBuilder.StartZipFile();

                zipBuilder.Dispose();
            }
            catch
            {
                if(zipBuilder!=null)
                {
                    zipBuilder.Dispose();
                }

                // Rethrows the original exception; unlike the map overload, any partly written
                // output file is left on disk.
                throw;
            }
        }

        /// <summary>
        /// 把指定的文件Map进行压缩
        /// </summary>
        /// <param name="fileMap">文件和输出的路径映射，key为文件或文件夹的全路径，value为压缩后的zip包内路径</param>
        /// <param name="outputFileName">要输出的文件路径</param>
        public static void Pack(Dictionary<string,string> fileMap,string outputFileName)
        {
            ZipBuilder zipBuilder = null;
            string outputFilePathTemp = PathUtil.GetFullPath(outputFileName);

            try
            {
                zipBuilder = new ZipBuilder(outputFileName, false);

                // Keys are source paths and values are their names inside the archive; a key that
                // is neither an existing file nor an existing directory is skipped without error.
                foreach (string orignalPath in fileMap.Keys)
                {
                    string fullPath = PathUtil.GetFullPath(orignalPath);

                    if (File.Exists(fullPath))
                    {
                        zipBuilder.AddZipFile(fullPath, fileMap[orignalPath]);
                    }
                    else if (Directory.Exists(fullPath))
                    {
                        //判断是否是输出文件压缩到该文件中,如果是则不进行处理
                        CheckOutputPath(fullPath, outputFileName);

                        PathUtil.CheckDirectory(fullPath);

                        //如果是目录，则递归zip包内路径并添加
                        RecursionPackToZipPath(zipBuilder, fullPath, fileMap[orignalPath]);
                    }    
                }

                zipBuilder.StartZipFile();
                zipBuilder.Dispose();
                
                // Sign reads the whole output back and rewrites it with the header, so it runs
                // only after StartZipFile and Dispose have finished with the archive; a failure
                // inside Sign also lands in the catch below.
                Sign(outputFilePathTemp);
            }
            catch
            {
                if(zipBuilder!=null)
                {
                    zipBuilder.Dispose();
                }

                // Any failure, including one in Sign, deletes the output, so no half-built or
                // unsigned package is left behind.
                if(File.Exists(outputFilePathTemp))
                {
                    //删除对应的文件
                    File.Delete(outputFilePathTemp);
                }

                throw;
            }

            
        }

        /// <summary>
        /// 解压缩包到指定的目录
        /// </summary>
        /// <param name="originalPackFile">原始的包文件的全路径</param>
        /// <param name="outputDictionary">解压缩后输出的父目录（如果不存在则创建）</param>
        public static void UnPack(string originalPackFile, string outputDictionary)
        {
            string originalPack = PathUtil.GetFullPath(originalPackFile);

            
            if (!File.Exists(originalPack))
            {
                throw new BusinessException("解压过程未找到指定路径" + originalPack + "的文件");
            }

            string outputDictionaryFull = PathUtil.GetFullPath(outputDictionary);

            ZipBuilder zipBuilder = null;

            try
            {
                //校验
                byte[] content = Verify(originalPack);

                // The archive is read from the verified bytes in memory, not reopened from disk,
                // so what gets extracted is exactly what passed the MD5 check.
                zipBuilder = new ZipBuilder(content);
                zipBuilder.ExtractZipFiles(outputDictionaryFull);
            }
            finally
            {
                if(zipBuilder!=null)
                {
                    zipBuilder.Dispose();
                }
            }
        }

        /// <summary>
        /// 解压缩包到指定的目录
        /// </summary>
        /// <param name="originalPackFile">原始的包文件的全路径</param>
        /// <param name="outputDictionary">解压缩后输出的父目录（如果不存在则创建）</param>
        public static void UnPackNoVerify(string originalPackFile, string outputDictionary)
        {
            string originalPack = PathUtil.GetFullPath(originalPackFile);

            if (!File.Exists(originalPack))
            {
                throw new BusinessException("解压过程未找到指定路径" + originalPack + "的文件");
            }

            string outputDictionaryFull = PathUtil.GetFullPath(outputDictionary);

            ZipBuilder zipBuilder = null;

            try
            {
                // No Verify call here: the file on disk, including any header it has, is passed to
                // the path-based constructor.
                zipBuilder = new ZipBuilder(originalPackFile,true);
                zipBuilder.ExtractZipFiles(outputDictionaryFull);
            }
            finally
            {
                if (zipBuilder != null)
                {
                    zipBuilder.Dispose();
                }
            }
        }

        /// <summary>
        /// 将压缩包解压到目录或文件
        /// </summary>
        /// <param name="originalPackFile">原始文件的路径（包含文件名）</param>
        /// <param name="fileMap"> 文件和输出的路径映射，key为文件或文件夹的全路径，value为压缩包内的路径</param>
        public static void UnPack(string originalPackFile, Dictionary<string, string> fileMap)
        {
            string originalPack = PathUtil.GetFullPath(originalPackFile);

            if (!File.Exists(originalPack))
            {
                throw new BusinessException("解压过程未找到指定路径" + originalPack + "的文件");
            }

            ZipBuilder zipBuilder = null;

            try
            {
                //校验
                byte[] content = Verify(originalPack);

                zipBuilder = new ZipBuilder(content);
                zipBuilder.ExtractZipFiles(fileMap);
            }
            finally
            {
                if(zipBuilder!=null)
                {
                    zipBuilder.Dispose();
                }
            }
        }

        

        /// <summary>
        /// 递归目录下所有的文件
        /// </summary>
        /// <param name="zipBuilder"></param>
        /// <param name="dictionaryPath"></param>
        private static void RecursionPackFile(ZipBuilder zipBuilder,string dictionaryPath,string rootPath)
        {
            // relativePath is computed once per directory from rootPath; each file gets it, after
            // PathUtil.CheckDirectory, as a prefix joined directly to its file name.
            string relativePath = PathUtil.GetRelativePath(rootPath, dictionaryPath);
            
            //不包含目录则将文件压缩到包内
            foreach (string file in Directory.GetFiles(dictionaryPath))
            {
                relativePath = PathUtil.CheckDirectory(relativePath);

                zipBuilder.AddZipFile(file, relativePath + System.IO.Path.GetFileName(file));
            }

            //递归所有的目录
            foreach (string dictionary in Directory.GetDirectories(dictionaryPath))
            {
                // rootPath is passed down unchanged, so deeper entries stay relative to the packed
                // root rather than to their parent.
                RecursionPackFile(zipBuilder, dictionary, rootPath);
            }
        }

        /// <summary>
        /// 将目录包含的对应文件压缩到包内的包目录下
        /// </summary>
        /// <param name="zipBuilder">压缩器</param>
        /// <param name="dictionaryPath">原始的文件对应的目录</param>
        /// <param name="zipPath">压缩后包内的目录</param>
        private static void RecursionPackToZipPath(ZipBuilder zipBuilder, string dictionaryPath, string zipPath)
        {
            string tempPath = zipPath;
            tempPath = PathUtil.CheckDirectory(tempPath);

            //不包含目录则将文件压缩到包内
            foreach (string file in Directory.GetFiles(dictionaryPath))
            {
                zipBuilder.AddZipFile(file, tempPath + System.IO.Path.GetFileName(file));
            }

            //递归所有的目录
            foreach (string dictionary in Directory.GetDirectories(dictionaryPath))
            {
                // Each level appends the subdirectory's name to the in-archive path, so at the top
                // zipPath takes the place of the source directory's own name while nested names
                // are kept.
                RecursionPackToZipPath(zipBuilder, dictionary, tempPath + System.IO.Path.GetFileName(dictionary));
            }
        }
        
        /// <summary>
        /// 把文件签名写到文件头部
        /// 签名方式：MD5值的字节数组的长度（4字节）+ MD5的字节数组 + 文件的源内容
        /// </summary>
        /// <param name="packFile"></param>
        private static void Sign(string packFile)
        {
            using(Stream outStream = new FileStream(packFile, FileMode.OpenOrCreate))
            {
                // The whole archive is loaded into memory before hashing, so memory use grows with
                // the package size.
                byte[] content = new byte[outStream.Length];
                outStream.Read(content, 0, content.Length);

                byte[] value = EncryptionUtil.MD5Byte(content);

                // Rewriting from position 0 is enough: the new data is the old content plus 20
                // bytes, so it covers every old byte and leaves no stale tail. Example: a
                // 1000-byte archive becomes 1020 bytes, made of a 4-byte length of 16, the 16-byte
                // digest, then the 1000 original bytes.
                outStream.Position = 0;
                // BitConverter uses the machine's byte order, and Verify reads the length back
                // with the same converter.
                byte[] lengthByte = BitConverter.GetBytes(value.Length);
                outStream.Write(lengthByte, 0, lengthByte.Length);
                outStream.Write(value, 0, value.Length);

                outStream.Write(content, 0, content.Length);
            }
        }

        /// <summary>
        /// 校验文件是否完整，并得到原文件
        /// </summary>
        /// <param name="packFile">压缩并附加头部信息的包</param>
        public static byte[] Verify(string packFile)
        {
            using (Stream inStream = new FileStream(packFile, FileMode.Open,FileAccess.Read,FileShare.Read))
            {
                //得到MD5的长度
                byte[] lengthByte = new byte[4];
                inStream.Read(lengthByte,0,lengthByte.Length);

                int length = BitConverter.ToInt32(lengthByte, 0);

                // 16 is the MD5 digest size and the only length Sign ever writes, so any other
                // value means the file lacks that header.
                if(length!=16)
                {
                    throw new BusinessException("您所选择的数据包不是合法的数据包！");
                }

                //获取原始的MD5值
                byte[] md5Original = new byte[length];
                inStream.Read(md5Original, 0, length);

                //获取原始的文件内容
                byte[] content = new byte[inStream.Length - length-4];
                // Content is everything after the 20-byte header: a 1020-byte file gives 1000
                // bytes.
                inStream.Read(content, 0, content.Length);

                //对原始的文件内容做MD5
                byte[] md5Con = EncryptionUtil.MD5Byte(content);

                // The bytes after the header are returned only when their MD5 equals the stored
                // one; otherwise a BusinessException naming the file is thrown.
                if(ArrayUtil.EqualBytes(md5Original,md5Con))
                {
                    return content;
                }
                else
                {
                    throw new BusinessException("压缩包文件" + packFile + "校验失败！文件可能损坏");
                }
            }
        }

        /// <summary>
        /// 检查输出路径是否与原始路径在同一目录中，如果在则返回异常
        /// </summary>
        /// <param name="originalPath"></param>
        /// <param name="outputFilePath"></param>
        public static void CheckOutputPath(string originalPath,string outputFilePath)
        {
            // Only a directory can contain the output file, so a file source is accepted without
            // further checks.
            if (!Directory.Exists(originalPath))
            {
                return;
            }

            // Refuses to write the package inside the tree being packed, where the output would
            // otherwise sit among the files being collected.
            if(PathUtil.IsDicrectoryContainFile(originalPath, outputFilePath))
            {
                throw new BusinessException("输出文件目录与原目录在同一文件夹中，请重新选择输出路径！");
            }
            
        }
    }
}
