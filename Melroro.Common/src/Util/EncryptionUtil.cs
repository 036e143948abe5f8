/*
 * Static helpers that turn strings, byte arrays and files into SHA-1 or MD5 digests, derive a
 * short decimal key from a SHA-1 digest, and pass file and string encryption on to the shared
 * Crypto.Crypto.cryptoInstance. Every path argument is resolved through PathUtil.GetFullPath
 * before use. The MD5 helpers answer null content or a missing file with an empty string. The
 * encryption wrappers do nothing, or return an empty string, when no crypto instance is available,
 * except the stream-returning DecryptFile, which throws. PackUtil uses MD5Byte to sign archives
 * and FileBase uses Hash for its check code.
 */
using System;
using System.Text;
using System.IO;
using System.Xml.Serialization;

using System.Security.Cryptography;

using Melroro.Common.Exceptions;

namespace Melroro.Common.Util
{
    public class EncryptionUtil
    {

        
        /// <summary>
        /// 获取加密的口号码
        /// </summary>
        /// <param name="plainText">明文</param>
        /// <param name="length">位数</param>
        /// <returns>长度为Value的解密口号</returns>
        public static string LicenseKey(string plainText, int length)
        {
            if (length <= 0 || length > 10)
            {
                throw new BusinessException("授权码的长度必须为1至10的值!");
            }

            if (String.IsNullOrEmpty(plainText))
            {
                throw new BusinessException("加密原文字符串为空!");
            }

            // The same text always yields the same key, since SHA-1 over the UTF-8 bytes is
            // deterministic; changing the encoding or the algorithm changes every key issued so
            // far.
            byte[] buffer = Encoding.UTF8.GetBytes(plainText); ;
            HashAlgorithm hashAlgorithm = HashAlgorithm.Create("SHA1");
            
            Byte[] dataHashed = hashAlgorithm.ComputeHash(buffer);

            if (dataHashed.Length < length)
            {
                throw new BusinessException("获取授权码失败，无法获取正确长度为" + length + "的授权码！");
            }
            
            StringBuilder sb = new StringBuilder();

            // Digits are taken every space bytes across the 20-byte SHA-1 digest, each byte
            // reduced mod 10. For length 10, space is 2 and bytes 0, 2, ..., 18 give ten digits;
            // for length 4, space is 5 and bytes 0, 5, 10, 15 give four. A byte of 0xAB (171)
            // contributes the digit 1.
            int space = dataHashed.Length / length;

            for (int i = 0; i < dataHashed.Length; i += space)
            {
                //当循环的值大于了长度时，取最后一个（兜底）
                int val;

                if (i >= dataHashed.Length)
                {
                    val = (int)(dataHashed[dataHashed.Length - 1]);
                }
                else
                {
                    val = (int)(dataHashed[i]);
                }

                sb.Append(val % 10);
            }

            return sb.ToString();
        }

        /// <summary>
        /// 返回指定字符串的SHA-1摘要
        /// </summary>
        /// <param name="plainText"></param>
        /// <returns></returns>
        public static string Hash(string plainText)
        {
            // Returns 40 uppercase hex characters: BitConverter gives pairs joined by dashes, such
            // as A1-B2, and removing the dashes leaves the bare digits. A null plainText makes
            // Encoding.UTF8.GetBytes throw ArgumentNullException.
            byte[] buffer = Encoding.UTF8.GetBytes(plainText); ;
            HashAlgorithm hashAlgorithm = HashAlgorithm.Create("SHA1");

            Byte[] dataHashed = hashAlgorithm.ComputeHash(buffer);

            string hashedText = BitConverter.ToString(dataHashed).Replace("-","");

            return hashedText;
        }

        /// <summary>
        /// 就是把在内存中的内容进行加密
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static string MD5(byte[] content)
        {
            // Null content returns an empty string instead of throwing; otherwise the result is 32
            // uppercase hex characters for the 16-byte MD5 digest.
            if(content==null)
            {
                return "";
            }

            MD5 md5 = new MD5CryptoServiceProvider();

            byte[] result = md5.ComputeHash(content);

            string md5Text = BitConverter.ToString(result).Replace("-", "");

            return md5Text;
        }

        /// <summary>
        /// 就是把在内存中的内容进行加密
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static string MD5ToBase64(byte[] content)
        {
            if (content == null)
            {
                return "";
            }

            MD5 md5 = new MD5CryptoServiceProvider();

            byte[] result = md5.ComputeHash(content);

            // Base64 of the 16-byte digest is always 24 characters ending in two '=' padding
            // characters.
            return Convert.ToBase64String(result);
        }

        /// <summary>
        /// 获取base64位的md5值
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static string MD5ToBase64(string filePath)
        {
            string fullPath = PathUtil.GetFullPath(filePath);
            string md5;

            //判断文件是否存在，不存在则返回空字符串
            if (File.Exists(fullPath))
            {
                // FileShare.Read lets other readers keep the file open while it is hashed;
                // ComputeHash reads the stream to its end and the using block closes it.
                using (Stream fileStream = new FileStream(fullPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    MD5 md5Result = new MD5CryptoServiceProvider();

                    byte[] result = md5Result.ComputeHash(fileStream);

                    md5 = Convert.ToBase64String(result);
                }
            }
            else
            {
                return "";
            }
            
            return md5;
        }

        /// <summary>
        /// 对文件加密MD5加密
        /// 这个是16进制的格式
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static string MD5(string filePath)
        {
            // Hex counterpart of the path-based MD5ToBase64, with the same path resolution,
            // sharing mode and empty-string result for a missing file.
            string fullPath = PathUtil.GetFullPath(filePath);

            //判断文件是否存在，不存在则返回空字符串
            if (File.Exists(fullPath))
            {
                using (Stream fileStream = new FileStream(fullPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    MD5 md5Result = new MD5CryptoServiceProvider();

                    byte[] result = md5Result.ComputeHash(fileStream);

                    string md5 = BitConverter.ToString(result).Replace("-", "");

                    return md5;
                }
            }

            return "";
        }

        /// <summary>
        /// MD5加密，返回字节数组
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static byte[] MD5Byte(byte[] content)
        {
            // Unlike MD5, there is no null check, so null content reaches ComputeHash, which
            // throws ArgumentNullException. The result is always 16 bytes, which PackUtil.Verify
            // relies on when it checks the header length.
            MD5 md5 = new MD5CryptoServiceProvider();

            byte[] result = md5.ComputeHash(content);

            return result;
        }

        #region 获取加密器的方法
        /// <summary>
        /// 无压缩加密文件
        /// </summary>
        /// <param name="inFile"></param>
        /// <param name="outFile"></param>
        /// <param name="password"></param>
        public static void EncryptFileNoCompress(string inFile, string outFile, string password)
        {
            string fullInFile = PathUtil.GetFullPath(inFile);
            string fullOutFile = PathUtil.GetFullPath(outFile);

            // Crypto.Crypto.cryptoInstance is read on every call; when it is null the request is
            // dropped with no error and this method writes no output file.
            Crypto.Crypto cry = Crypto.Crypto.cryptoInstance;

            if (cry != null)
            {
                cry.EncryptFileNoCompress(fullInFile, fullOutFile, password);
            }
        }

        /// <summary>
        /// 无压缩解密文件
        /// </summary>
        /// <param name="inFile"></param>
        /// <param name="outFile"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static void DecryptFileNoCompress(string inFile, string outFile, string password)
        {
            string fullInFile = PathUtil.GetFullPath(inFile);
            string fullOutFile = PathUtil.GetFullPath(outFile);

            // Same null handling as the encrypt wrapper: with no instance nothing is decrypted and
            // no exception is raised.
            Crypto.Crypto cry = Crypto.Crypto.cryptoInstance;

            if (cry != null)
            {
                cry.DecryptFileNoCompress(fullInFile, fullOutFile, password);
            }
        }

        /// <summary>
        /// 压缩后加密文件
        /// </summary>
        /// <param name="inFile"></param>
        /// <param name="outFile"></param>
        /// <param name="password"></param>
        public static void EncryptFile(string inFile, string outFile, string password)
        {
            string fullInFile = PathUtil.GetFullPath(inFile);
            string fullOutFile = PathUtil.GetFullPath(outFile);

            Crypto.Crypto cry = Crypto.Crypto.cryptoInstance;

            if (cry != null)
            {
                cry.EncryptFile(fullInFile, fullOutFile, password);
            }
        }

        /// <summary>
        /// 解密，解压缩文件
        /// </summary>
        /// <param name="inFile"></param>
        /// <param name="outFile"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static void DecryptFile(string inFile, string outFile, string password)
        {
            string fullInFile = PathUtil.GetFullPath(inFile);
            string fullOutFile = PathUtil.GetFullPath(outFile);

            Crypto.Crypto cry = Crypto.Crypto.cryptoInstance;

            if (cry != null)
            {
                cry.DecryptFile(fullInFile, fullOutFile, password);
            }
        }

        /// <summary>
        /// 解密文件，返回直接在内存中的内容
        /// 
        /// 返回后记住关闭流
        /// </summary>
        /// <param name="inFile"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static Stream DecryptFile(string inFile, string password)
        {
            string fullInFile = PathUtil.GetFullPath(inFile);

            Crypto.Crypto cry = Crypto.Crypto.cryptoInstance;

            if(cry!=null)
            {
                return cry.DecryptFile(fullInFile, password);
            }
            
            // Unlike the void overloads, a missing crypto instance is an error here, because there
            // is no stream to hand back.
            throw new BusinessException("无法获取解密对象进行解密!");
        }

        /// <summary>
        /// 加密字符串
        /// </summary>
        /// <param name="value"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static string EncryptStringToBase64String(string value, string password)
        {
            Crypto.Crypto cry = Crypto.Crypto.cryptoInstance;

            if (cry != null)
            {
                return cry.EncryptStringToBase64String(value, password);
            }

            // Returned when no crypto instance exists; the decrypt wrapper below does the same.
            return "";
        }
        
        /// <summary>
        /// 从Base64的原文字符串解密字符
        /// </summary>
        /// <param name="value"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static string DecryptStringFromBase64String(string value, string password)
        {
            Crypto.Crypto cry = Crypto.Crypto.cryptoInstance;

            if (cry != null)
            {
                return cry.DecryptStringFromBase64String(value, password);
            }

            return "";
        }
        #endregion
    }
}
