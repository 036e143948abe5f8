/*
 * Encrypts and decrypts files and strings by calling native cipher, digest and compression
 * routines through NativeMethod. Every operation turns the password into a key by hashing its
 * UTF-8 bytes natively and cutting the digest to the algorithm's key length, and passes the
 * instance field mIV as the IV. The compressed file path first loads the whole input into memory
 * with CompressProcess, which writes an 8-byte original-length header before the compressed bytes,
 * then streams that buffer through Encrypt_Init, Encrypt_Update in 16 KiB chunks, and
 * Encrypt_Final. Decryption runs the same three steps into memory and hands the result to
 * DecompressStream. The NoCompress variants stream file to file, and strings use one-shot
 * Encrypt/Decrypt with Base64 text, so each encrypt method must be paired with its own decrypt
 * counterpart.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.Zip;
using Melroro.Common.Exceptions;

namespace Melroro.Common.Util.Crypto
{
    /// <summary>
    /// 支持文件（压缩或不压缩）以及字符串的加（解）密，加解密通过nativeAPI实现。
    /// </summary>
    public class Crypto : IDisposable
    {
        #region 继承于IDispose的Dispose方法
        /// <summary>
        /// Nothing is released here: the instance holds only managed byte arrays, so disposing just
        /// suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
        #endregion

        #region 单例创建对象
        /// <summary>
        /// Shared instance created when the type is first used; as a public non-readonly field it
        /// can be reassigned by any caller.
        /// </summary>
        public static Crypto cryptoInstance = new Crypto();
        #endregion

        #region 压缩编码枚举
        /// <summary>
        /// 压缩编码枚举
        /// </summary>
        public enum CompressType
        {
            /// <summary>
            /// Selects the branch in CompressProcess; any other value makes CompressProcess return
            /// an empty stream.
            /// </summary>
            Compress = 1,
            Decompress = 2
        }
        #endregion

        #region 文件加解密方法
        /// <summary>
        /// 属性变量
        /// </summary>
        private byte[] mIV = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 
                                          0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 
                                          0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 
                                          0x00, 0x00 };
        /// <summary>
        /// UTF-8 is used both for string plaintext and for the password bytes that are hashed into
        /// a key.
        /// </summary>
        private static System.Text.Encoding defaultEncoding = System.Text.Encoding.UTF8;
        /// <summary>
        /// Slack added to output buffers so native output longer than the input still fits, e.g. a
        /// 16384-byte chunk gets a 16448-byte output buffer.
        /// </summary>
        private static int defaultBufferSize = 64;
        /// <summary>
        /// Chunk size for the streaming Update loops: each Read asks for at most 16384 bytes.
        /// </summary>
        private static int BufferSize = 1024 * 16;
        private byte[] seed = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                                           0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,
                                           0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00,
                                           0x00,0x00 };
        /// <summary>
        /// 加密文件(压缩流文件)
        /// </summary>
        /// <param name="alg"></param>
        /// <param name="mode"></param>
        /// <param name="inFilePath"></param>
        /// <param name="outFilePath"></param>
        /// <param name="password"></param>
        private void EncryptionFile(SymmetricAlgorithm alg, SymmetricAlgorithmMode mode, string inFilePath, string outFilePath, string password)
        {
            //验证输入
            if (inFilePath == string.Empty || inFilePath.Length == 0)
            {
                // The path is checked before the output directory is prepared or any file is
                // opened.
                throw new Exceptions.BusinessException("明文文件路径为空值!");
            }
            if (password == string.Empty || password.Length == 0)
            {
                // An empty password is rejected here, before ComputeMessageData would reject it
                // with a less specific message.
                throw new Exceptions.BusinessException("加密密码为空值!");
            }

            //初始化变量
            CIPHER_CTX ctx = new CIPHER_CTX();
            //加密后文件
            Util.PathUtil.CheckPathDirectory(outFilePath);

            // CompressProcess reads the whole input file into memory and returns it rewound to
            // position 0; the cast relies on it returning a MemoryStream. FileMode.Create
            // truncates any existing output file before encryption starts.
            using (MemoryStream memoryStream = (MemoryStream)CompressProcess(inFilePath, CompressType.Compress))
                using (Stream outFile = new FileStream(outFilePath, FileMode.Create, FileAccess.Write))
                {
                    // For AES-128 the key is the first 16 bytes of the password's SHA-1 digest, so
                    // the same password always yields the same key.
                    byte[] tempKey = GetKeyByAlgorithmAndPassword(alg, password);
                    //对所需数据流单个文件进行加密
                    int temp = NativeMethod.Encrypt_Init(ref ctx, tempKey, mIV, (byte)alg, (byte)mode);
                    // The native functions signal success with 0; ctx must be initialised here
                    // before any Update call uses it.
                    if (temp != 0)
                    {
                        throw new BusinessException("数据加密初始化失败,请检查加密密钥和加密文件是否正确!");
                    }

                    if (memoryStream.Length < 1)
                    {
                        throw new BusinessException("密文文件内容为空!");
                    }
                    //注意是十六进制
                    long compareLength = 0x00;
                    //读取数据流

                    byte[] inBytes = new byte[BufferSize];

                    //加密后的数据流
                    byte[] outBytes = new byte[BufferSize + defaultBufferSize];
                    //加密后的长度
                    UInt32 outLength = 0;

                    int readSize = 0;

                    int enTemp = 0;

                    // Runs until the byte count read equals the stream length, e.g. a 40000-byte
                    // stream is processed as chunks of 16384, 16384 and 7232 bytes.
                    while (compareLength < memoryStream.Length)
                    {
                        readSize = memoryStream.Read(inBytes, 0, inBytes.Length);
                        compareLength += readSize;
                        // Only readSize bytes of inBytes are passed, so stale bytes from a larger
                        // earlier chunk are never encrypted.
                        enTemp = NativeMethod.Encrypt_Update(ref ctx, inBytes, Convert.ToUInt32(readSize),
                            outBytes, ref outLength);
                        if (enTemp != 0)
                        {
                            throw new Exceptions.BusinessException("数据加密更新失败，请检查加密密钥和加密文件是否正确!");
                        }
                        // outLength reports how many bytes the native call placed in outBytes, and
                        // only that prefix is written.
                        outFile.Write(outBytes, 0, Convert.ToInt32(outLength));
                    }

                    // Final must follow the last Update on the same ctx; it writes the remaining
                    // output into the reused outBytes buffer.
                    int finalTemp = NativeMethod.Encrypt_Final(ref ctx, outBytes, ref outLength);
                    if (finalTemp != 0)
                    {
                        throw new Exceptions.BusinessException("加密出错，请检查加密密钥和加密文件是否正确!");
                    }
                    // Without this write the tail produced by Final would be missing from the
                    // output file.
                    outFile.Write(outBytes, 0, Convert.ToInt32(outLength));
                }
        }

        /// <summary>
        /// 使用默认AES128加密算法，CBC模式,对文件进行压缩加密（用户可以调用这个方法进行加密）
        /// </summary>
        public void EncryptFile(string inFile, string outFile, string password)
        {
            // Output carries the length header and compressed bytes inside the ciphertext, so it
            // must be read back with DecryptFile, not DecryptFileNoCompress.
            EncryptionFile(SymmetricAlgorithm.SYM_ALG_AES_128, SymmetricAlgorithmMode.MODE_CBC, inFile, outFile, password);
        }

        /// <summary>
        /// 加密文件(非压缩文件)
        /// </summary>
        /// <param name="alg"></param>
        /// <param name="mode"></param>
        /// <param name="inFilePath"></param>
        /// <param name="outFilePath"></param>
        /// <param name="password"></param>
        private void EncryptionFileNoCompress(SymmetricAlgorithm alg, SymmetricAlgorithmMode mode, string inFilePath, string outFilePath, string password)
        {
            //验证输入
            if (inFilePath == string.Empty || inFilePath.Length == 0)
            {
                // Same validation order as EncryptionFile: input checks first, then the output
                // directory, then the streams.
                throw new Exceptions.BusinessException("明文文件路径为空值!");
            }
            if (password == string.Empty || password.Length == 0)
            {
                throw new Exceptions.BusinessException("加密密码为空值!");
            }

            //初始化变量
            CIPHER_CTX ctx = new CIPHER_CTX();
            //加密后文件
            Util.PathUtil.CheckPathDirectory(outFilePath);
            // FileStream with only FileMode.Open requests read/write access, so the input file
            // must be openable for writing here.
            using (Stream inFile = new FileStream(inFilePath, FileMode.Open))
            using (Stream outFile = new FileStream(outFilePath, FileMode.Create, FileAccess.Write))
            {
                // Key derivation is identical to the compressed path, so both variants share keys
                // for a given password and algorithm.
                byte[] tempKey = GetKeyByAlgorithmAndPassword(alg, password);
                //对所需数据流单个文件进行加密
                int temp = NativeMethod.Encrypt_Init(ref ctx, tempKey, mIV, (byte)alg, (byte)mode);
                if (temp != 0)
                {
                    throw new BusinessException("数据加密初始化失败,请检查加密密钥和加密文件是否正确!");
                }

                // The length check runs after Encrypt_Init, so an empty input file still passes
                // key setup before being rejected.
                if (inFile.Length < 1)
                {
                    throw new BusinessException("密文文件内容为空!");
                }
                //注意是十六进制
                long compareLength = 0x00;
                //读取数据流

                byte[] inBytes = new byte[BufferSize];

                //加密后的数据流
                byte[] outBytes = new byte[BufferSize + defaultBufferSize];
                //加密后的长度
                UInt32 outLength = 0;

                int readSize = 0;

                int enTemp = 0;

                // Reads straight from the file, so memory use stays at the two chunk buffers
                // regardless of file size.
                while (compareLength < inFile.Length)
                {
                    readSize = inFile.Read(inBytes, 0, inBytes.Length);
                    compareLength += readSize;
                    enTemp = NativeMethod.Encrypt_Update(ref ctx, inBytes, Convert.ToUInt32(readSize),
                        outBytes, ref outLength);
                    if (enTemp != 0)
                    {
                        throw new Exceptions.BusinessException("数据加密更新失败，请检查加密密钥和加密文件是否正确!");
                    }
                    outFile.Write(outBytes, 0, Convert.ToInt32(outLength));
                }

                // Flushes the last output block after all chunks have gone through Update.
                int finalTemp = NativeMethod.Encrypt_Final(ref ctx, outBytes, ref outLength);
                if (finalTemp != 0)
                {
                    throw new Exceptions.BusinessException("加密出错，请检查加密密钥和加密文件是否正确!");
                }
                outFile.Write(outBytes, 0, Convert.ToInt32(outLength));
            }
        }

        /// <summary>
        /// 使用默认AES128加密算法，CBC模式,对文件进行非压缩加密（用户可以调用这个方法进行加密）
        /// </summary>
        public void EncryptFileNoCompress(string inFile, string outFile,string password)
        {
            // Pairs with DecryptFileNoCompress; the ciphertext holds the raw file bytes with no
            // length header.
            EncryptionFileNoCompress(SymmetricAlgorithm.SYM_ALG_AES_128, SymmetricAlgorithmMode.MODE_CBC, inFile, outFile, password);
        }

        /// <summary>
        /// 解密非压缩文件
        /// </summary>
        /// <param name="alg"></param>
        /// <param name="mode"></param>
        /// <param name="inFilePath"></param>
        /// <param name="outFilePath"></param>
        /// <param name="password"></param>
        private void DecryptionFileNoCompress(SymmetricAlgorithm alg, SymmetricAlgorithmMode mode, string inFilePath, string outFilePath, string password)
        {
            //验证输入
            if (inFilePath == string.Empty || inFilePath.Length == 0)
            {
                // Decryption checks mirror encryption: empty input path, then empty password.
                throw new Exceptions.BusinessException("密文文件路径为空值!");
            }
            if (password == string.Empty || password.Length == 0)
            {
                throw new Exceptions.BusinessException("解密密码为空值!");
            }

            //明文文件路径校验
            Util.PathUtil.CheckPathDirectory(outFilePath);


            // Input is opened read-only here, unlike the encrypt-side NoCompress method.
            using (Stream inFile = new FileStream(inFilePath, FileMode.Open, FileAccess.Read))
            using (Stream outFile = new FileStream(outFilePath, FileMode.Create, FileAccess.Write))
            {
                //初始化变量
                CIPHER_CTX ctx = new CIPHER_CTX();

                // Must derive the same key as the encrypt side, so algorithm and password must
                // match those used to encrypt.
                byte[] tempKey = GetKeyByAlgorithmAndPassword(alg, password);

                //初始化要解密的环境
                int temp = NativeMethod.Decrypt_Init(ref ctx, tempKey, mIV, (byte)alg, (byte)mode);
                // Decrypt_Init takes the same key, mIV, algorithm and mode bytes as Encrypt_Init
                // did.
                if (temp != 0)
                {
                    throw new BusinessException("数据解密初始化失败，请检查解密密钥和密文文件是否正确!");
                }
                if (inFile.Length < 1)
                {
                    throw new BusinessException("密文文件内容为空！");
                }
                //注意是十六进制
                long compareLength = 0x00;
                //读取数据流
                byte[] inBytes = new byte[BufferSize];
                //解密后的数据流
                byte[] outBytes = new byte[BufferSize + defaultBufferSize];

                UInt32 outLength = 0;
                int readSize = 0;
                int temp2 = 0;
                // Same chunked loop as encryption; each chunk's plaintext output goes straight to
                // the output file.
                while (compareLength < inFile.Length)
                {
                    readSize = inFile.Read(inBytes, 0, inBytes.Length);
                    compareLength += readSize;
                    temp2 = NativeMethod.Decrypt_Update(ref ctx, inBytes, Convert.ToUInt32(readSize),
                        outBytes, ref outLength);
                    if (temp2 != 0)
                    {
                        throw new Exceptions.BusinessException("数据解密更新失败，请检查解密密钥和密文文件是否正确!");
                    }
                    outFile.Write(outBytes, 0, Convert.ToInt32(outLength));
                }

                // Final returns the last plaintext bytes held in ctx; a nonzero status aborts with
                // the output file already partly written.
                int finalTemp = NativeMethod.Decrypt_Final(ref ctx, outBytes, ref outLength);
                if (finalTemp != 0)
                {
                    throw new Exceptions.BusinessException("数据解密失败，请检查解密密钥和密文文件是否正确!");
                }
                outFile.Write(outBytes, 0, Convert.ToInt32(outLength));
            }
        }

        /// <summary>
        /// 直接传入参数，解密非压缩文件
        /// </summary>
        public void DecryptFileNoCompress(string inFile, string outFile, string password)
        {
            // Fixes AES-128 in CBC mode, matching EncryptFileNoCompress.
            DecryptionFileNoCompress(SymmetricAlgorithm.SYM_ALG_AES_128, SymmetricAlgorithmMode.MODE_CBC, inFile, outFile, password);
        }


        /// <summary>
        /// 解密文件(压缩流文件)
        /// </summary>
        /// <param name="alg"></param>
        /// <param name="mode"></param>
        /// <param name="inFilePath"></param>
        /// <param name="outFilePath"></param>
        /// <param name="password"></param>
        private void DecryptionFile(SymmetricAlgorithm alg, SymmetricAlgorithmMode mode, string inFilePath, string outFilePath, string password)
        {
            //验证输入
            if (inFilePath == string.Empty || inFilePath.Length == 0)
            {
                // Validates before the output directory is checked, so bad arguments leave the
                // file system untouched.
                throw new Exceptions.BusinessException("密文文件路径为空值!");
            }
            if (password == string.Empty || password.Length == 0)
            {
                throw new Exceptions.BusinessException("解密密码为空值!");
            }

            Util.PathUtil.CheckPathDirectory(outFilePath);

            // Delegates decryption and decompression to the Stream-returning overload, then only
            // copies its bytes to disk.
            using (MemoryStream memoryStream = (MemoryStream)DecryptionFile(alg, mode, inFilePath, password))
                using (Stream outFile = new FileStream(outFilePath, FileMode.Create, FileAccess.Write))
                {
                    // ToArray copies the whole buffer, and Convert.ToInt32 limits the written
                    // length to the Int32 range.
                    outFile.Write(memoryStream.ToArray(), 0, Convert.ToInt32(memoryStream.Length));
                }
        }

        /// <summary>
        /// Decrypts the whole file into a MemoryStream, rewinds it and passes it to
        /// DecompressStream, which strips the 8-byte length header written by CompressProcess and
        /// inflates the rest into a new stream that the caller owns.
        /// </summary>
        private Stream DecryptionFile(SymmetricAlgorithm alg, SymmetricAlgorithmMode mode, string inFilePath, string password)
        {
            //验证输入
            if (inFilePath == string.Empty || inFilePath.Length == 0)
            {
                throw new Exceptions.BusinessException("密文文件路径为空值!");
            }
            if (password == string.Empty || password.Length == 0)
            {
                throw new Exceptions.BusinessException("解密密码为空值!");
            }


            // Receives decrypted but still compressed bytes; it is created before the input file
            // is opened.
            MemoryStream memoryStream = new MemoryStream();
            using (Stream inFile = new FileStream(inFilePath, FileMode.Open, FileAccess.Read))
            {
                //初始化变量
                CIPHER_CTX ctx = new CIPHER_CTX();

                byte[] tempKey = GetKeyByAlgorithmAndPassword(alg, password);

                //初始化要解密的环境
                int temp = NativeMethod.Decrypt_Init(ref ctx, tempKey, mIV, (byte)alg, (byte)mode);
                if (temp != 0)
                {
                    throw new BusinessException("数据解密初始化失败，请检查解密密钥和密文文件是否正确!");
                }
                if (inFile.Length < 1)
                {
                    throw new BusinessException("密文文件内容为空！");
                }
                //注意是十六进制
                long compareLength = 0x00;
                //读取数据流
                byte[] inBytes = new byte[BufferSize];
                //解密后的数据流
                byte[] outBytes = new byte[BufferSize + defaultBufferSize];

                UInt32 outLength = 0;
                int readSize = 0;
                int temp2 = 0;
                // Each chunk's decrypted bytes are appended to memory instead of a file.
                while (compareLength < inFile.Length)
                {
                    readSize = inFile.Read(inBytes, 0, inBytes.Length);
                    compareLength += readSize;
                    temp2 = NativeMethod.Decrypt_Update(ref ctx, inBytes, Convert.ToUInt32(readSize),
                        outBytes, ref outLength);
                    if (temp2 != 0)
                    {
                        throw new Exceptions.BusinessException("数据解密更新失败，请检查解密密钥和密文文件是否正确!");
                    }
                    memoryStream.Write(outBytes, 0, Convert.ToInt32(outLength));
                }

                int finalTemp = NativeMethod.Decrypt_Final(ref ctx, outBytes, ref outLength);
                if (finalTemp != 0)
                {
                    throw new Exceptions.BusinessException("数据解密失败，请检查解密密钥和密文文件是否正确!");
                }
                // Appends Final's tail so the buffer holds the complete header plus compressed
                // data.
                memoryStream.Write(outBytes, 0, Convert.ToInt32(outLength));
                // DecompressStream reads the header from the current position, so the stream must
                // be rewound first.
                memoryStream.Position = 0;
                // Returns the decompressed stream, positioned at 0, not the decrypted buffer.
                return DecompressStream(memoryStream);
            }
        }

        /// <summary>
        /// 使用默认AES128加密算法，CBC模式对压缩文件进行解密流（用户可以调用这个方法进行解密）
        /// </summary>
        public void DecryptFile(string inFile, string outFile, string password)
        {
            // Writes the decompressed plaintext to outFile; the input must come from EncryptFile.
            DecryptionFile(SymmetricAlgorithm.SYM_ALG_AES_128,
                                    SymmetricAlgorithmMode.MODE_CBC,
                                    inFile,
                                    outFile,
                                    password);
        }

        /// <summary>
        /// 使用默认AES128加密算法，CBC模式对压缩文件进行解密（用户可以调用这个方法进行解密）
        /// </summary>
        public Stream DecryptFile(string inFile, string password)
        {
            // Returns the decompressed plaintext in memory at position 0; the caller is
            // responsible for disposing it.
            return DecryptionFile(SymmetricAlgorithm.SYM_ALG_AES_128,
                                    SymmetricAlgorithmMode.MODE_CBC,
                                    inFile,
                                    password);
        }

        #endregion

        #region 字符串加密/解密
        /// <summary>
        /// 使用默认AES128加密算法，CBC模式对加密的字符串加密（用户可以调用这个方法进行加密）
        /// </summary>
        public string EncryptStringToBase64String(string value, string password)
        {
            // Null or empty input returns an empty string without checking the password.
            return Encryption(SymmetricAlgorithm.SYM_ALG_AES_128,
                                    SymmetricAlgorithmMode.MODE_CBC,
                                    value,
                                    password);
        }

        /// <summary>
        /// 使用默认AES128加密算法，CBC模式对加密的字符串解密（用户可以调用这个方法进行解密）
        /// </summary>
        public string DecryptStringFromBase64String(string value, string password)
        {
            // Input must be Base64 produced by EncryptStringToBase64String with the same password.
            return Decryption(SymmetricAlgorithm.SYM_ALG_AES_128,
                                    SymmetricAlgorithmMode.MODE_CBC,
                                    value,
                                    password);
        }

        /// <summary>
        /// 对要加密的字符串进行加密处理
        /// </summary>
        private string Encryption(SymmetricAlgorithm alg, SymmetricAlgorithmMode mode, string plainText, string password)
        {
            string encryptString = string.Empty;

            //验证输入
            if (String.IsNullOrEmpty(plainText))
            {
                //如果String字符串为空，则返回为空值
                return string.Empty;
            }
            // The password is checked only after the empty-plaintext shortcut has been passed.
            if (string.IsNullOrEmpty(password))
            {
                throw new Exceptions.BusinessException("加密密码为空值!");
            }

            //开始加密   
            byte[] tempKey = GetKeyByAlgorithmAndPassword(alg, password);
            //对字符串进行加密  
            byte[] inBytes = defaultEncoding.GetBytes(plainText);

            // Buffer is the UTF-8 length plus 64 bytes, e.g. 10 plaintext bytes get a 74-byte
            // buffer; outLength reports how much of it the native call filled.
            byte[] outBytes = new byte[inBytes.Length + defaultBufferSize];
            UInt32 outLength = 0;
            // One-shot native call combining init, update and final for the whole message.
            int temp = NativeMethod.Encrypt((byte)alg, tempKey, (byte)mode, mIV, inBytes,
                Convert.ToUInt32(inBytes.Length), outBytes, ref outLength);

            if (temp != 0)
            {
                throw new Exceptions.BusinessException("加密固定长度消息出错，请检查加密密钥和加密文件是否正确！");
            }
            // Copies only the produced prefix so trailing unused buffer bytes are not encoded.
            byte[] cipherBytes = new byte[(Int64)outLength];
            Array.Copy(outBytes, cipherBytes, (Int64)outLength);
            // Base64 makes the binary ciphertext safe to carry as text.
            return Convert.ToBase64String(cipherBytes);
        }

        /// <summary>
        /// 对加密的字符串进行解密处理
        /// </summary>
        private string Decryption(SymmetricAlgorithm alg, SymmetricAlgorithmMode mode, string ciperText, string password)
        {
            string decryptString = string.Empty;
            //验证输入
            if (String.IsNullOrEmpty(ciperText))
            {
                //如果String字符串为空，则返回为空值
                return String.Empty;
            }
            // Empty ciphertext returns early, so the password is validated only for non-empty
            // input.
            if (string.IsNullOrEmpty(password))
            {
                throw new Exceptions.BusinessException("解密密码为空值!");
            }


            //开始解密   
            byte[] tempKey = GetKeyByAlgorithmAndPassword(alg, password);

            //对加密的密文开始解密操作
            byte[] cipherBytes = Convert.FromBase64String(ciperText);
            // Output buffer has the ciphertext's length; outLength says how many bytes of it are
            // plaintext.
            byte[] outBytes = new byte[cipherBytes.Length];
            UInt32 outLength = 0;
            // Same one-shot pattern as Encryption, using the same key derivation and mIV.
            int temp = NativeMethod.Decrypt((byte)alg, tempKey, (byte)mode, mIV, cipherBytes,
                Convert.ToUInt32(cipherBytes.Length), outBytes, ref outLength);
            if (temp != 0)
            {
                throw new Exceptions.BusinessException("数据解密失败，请检查解密密钥和密文文件是否正确！");
            }

            // Trims the buffer to the plaintext length before decoding.
            byte[] Bytes = new byte[(Int64)outLength];
            Array.Copy(outBytes, Bytes, (Int64)outLength);
            // UTF-8 decoding matches the encoding used in Encryption.
            decryptString = defaultEncoding.GetString(Bytes);
            return decryptString;
        }
        #endregion

        #region 其他方法
        /// <summary>
        /// 依据算法类型以及密码，返回加密关键密钥（utf8编码）
        /// </summary>
        /// <param name="alg"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        private byte[] GetKeyByAlgorithmAndPassword(SymmetricAlgorithm alg, string password)
        {
            // Stays null for any algorithm without a case below, and null is returned as the key.
            byte[] encryptKey = null;
            switch (alg)
            {
                case SymmetricAlgorithm.SYM_ALG_AES_128:
                    // The SHA-1 digest is 20 bytes; only its first 16 become the AES-128 key.
                    byte[] tempKeyIn = ComputeMessageData(HashAlgorithm.HASH_ALG_SHA1, password);
                    encryptKey = new byte[16];
                    Array.Copy(tempKeyIn, encryptKey, encryptKey.Length);
                    break;
                case SymmetricAlgorithm.SYM_ALG_DES:
                    // DES takes the first 8 bytes of the SHA-1 digest.
                    byte[] tempKeyDES = ComputeMessageData(HashAlgorithm.HASH_ALG_SHA1, password);
                    encryptKey = new byte[8];
                    Array.Copy(tempKeyDES, encryptKey, encryptKey.Length);
                    break;
                case SymmetricAlgorithm.SYM_ALG_3DES:
                    // This case also takes the first 8 bytes of the SHA-1 digest.
                    byte[] tempKeyDES3 = ComputeMessageData(HashAlgorithm.HASH_ALG_SHA1, password);
                    encryptKey = new byte[8];
                    Array.Copy(tempKeyDES3, encryptKey, encryptKey.Length);
                    break;
                case SymmetricAlgorithm.SYM_ALG_AES_192:
                    // SHA-256 yields 32 bytes; the first 24 form the AES-192 key.
                    byte[] tempKeyAES192 = ComputeMessageData(HashAlgorithm.HASH_ALG_SHA256, password);
                    encryptKey = new byte[24];
                    Array.Copy(tempKeyAES192, encryptKey, encryptKey.Length);
                    break;
                case SymmetricAlgorithm.SYM_ALG_AES_256:
                    // All 32 SHA-256 bytes are used for AES-256.
                    byte[] tempKeyAES256 = ComputeMessageData(HashAlgorithm.HASH_ALG_SHA256, password);
                    encryptKey = new byte[32];
                    Array.Copy(tempKeyAES256, encryptKey, encryptKey.Length);
                    break;
                case SymmetricAlgorithm.SYM_ALG_IDEA:
                    // IDEA takes the first 16 bytes of the SHA-1 digest.
                    byte[] tempKeyIDEA = ComputeMessageData(HashAlgorithm.HASH_ALG_SHA1, password);
                    encryptKey = new byte[16];
                    Array.Copy(tempKeyIDEA, encryptKey, encryptKey.Length);
                    break;
            }

            return encryptKey;
        }

        /// <summary>
        /// nativeBaseAPI中的函数进行二次封装，返回固定长度的摘要。
        /// </summary>
        /// <param name="alg"></param>
        /// <param name="hashText"></param>
        /// <returns></returns>
        private byte[] ComputeMessageData(HashAlgorithm alg, string hashText)
        {
            byte[] hashOut = null;

            // 64 bytes holds digests of up to 512 bits; hashLength reports the actual size.
            byte[] outBytes = new byte[64];

            //验证输入
            if (String.IsNullOrEmpty(hashText))
            {
                // Also reached with an empty password, since the password is what callers pass in
                // as hashText.
                throw new BusinessException("文件为空值!");
            }

            // Hashes the UTF-8 bytes, so identical passwords always give identical digests.
            byte[] encryptCode = defaultEncoding.GetBytes(hashText);
            UInt32 hashLength = 0;
            int temp = NativeMethod.GenerateMessageData((byte)alg, encryptCode, Convert.ToUInt32(encryptCode.Length),
                outBytes, ref hashLength);

            if (temp != 0)
            {
                throw new BusinessException("计算固定长度消息出错，请检查加解密的文件是否正确！");
            }
            // Copies only hashLength bytes, e.g. 20 for SHA-1 and 32 for SHA-256.
            hashOut = new byte[Convert.ToInt32(hashLength)];
            Array.Copy(outBytes, hashOut, Convert.ToInt32(hashLength));
            return hashOut;
        }

        #endregion

        /// <summary>
        /// 对压缩流的文件进行解压缩
        /// </summary>
        /// <param name="inFileStream"></param>
        /// <returns></returns>
        public System.IO.Stream DecompressStream(Stream inFileStream)
        {
            // Only a null stream is rejected; the stream is expected to be positioned at the start
            // of the header.
            if (inFileStream == null)
            {
                throw new Exception("解压文件传入参数为空!");
            }
            MemoryStream memoryStream = new MemoryStream();
            // Set by c_uncompress to the number of bytes it inflated.
            UInt32 lenCompress = 0x00;
            try
            {
                // The 8-byte header is the original length written by BitConverter.GetBytes in
                // CompressProcess, read back with the same machine byte order.
                byte[] lenContent = new byte[8];
                inFileStream.Read(lenContent, 0, 8);
                long contentLength = BitConverter.ToInt64(lenContent, 0);

                // The output buffer is sized exactly to the recorded original length.
                byte[] outBytes = new byte[contentLength];
                // Everything after the header is compressed data; this uses the full stream
                // length, so it assumes reading began at position 0.
                long totalLength = inFileStream.Length - 8;
                byte[] inBytes = new byte[totalLength];
                inFileStream.Read(inBytes, 0, Convert.ToInt32(totalLength));
                // Nonzero status aborts with the native error code in the message.
                int status = NativeMethod.c_uncompress(inBytes, Convert.ToUInt32(inBytes.Length), outBytes, ref lenCompress);
                if (status != 0)
                {
                    throw new Exception("解压缩过程出错.错误编码:" + status.ToString());
                }
                memoryStream.Write(outBytes, 0, Convert.ToInt32(lenCompress));
                // Rewound so callers can read the plaintext from the start.
                memoryStream.Position = 0;

            }
            catch (Exception e)
            {
                // Rethrows whatever failed, including the status exception above.
                throw e;
            }

            return memoryStream;
        }

        /// <summary>
        /// 对输入文件进行压缩或解压，返回一个内存流，用户直接可以使用该流进行操作。
        /// type:压缩/解压
        /// inFilePath:输入文件名
        /// return：返回一个内存流
        /// </summary>
        public Stream CompressProcess(string inFilePath, CompressType type)
        {
            // Rejects an empty path before the memory stream is created or the file is opened.
            if (inFilePath == string.Empty || inFilePath.Length == 0)
            {
                throw new BusinessException("输入文件路径为空");
            }
            MemoryStream memoryStream = new MemoryStream();
            // Declared outside try so the finally block can close it after any failure.
            FileStream inFile = null;
            // Receives the compressed or decompressed byte count from the native call.
            UInt32 lenCompress = 0x00;
            try
            {
                inFile = new FileStream(inFilePath, FileMode.Open, FileAccess.Read);
                if (type == CompressType.Compress)
                {
                    //先进行压缩
                    long inBufferLen = inFile.Length;
                    // Records the original file length as 8 bytes ahead of the compressed data so
                    // decompression can size its buffer.
                    byte[] inBufferLenInBytes = BitConverter.GetBytes(inBufferLen);
                    memoryStream.Write(inBufferLenInBytes, 0, 8);
                    // The whole file is read into memory at once; Convert.ToInt32 limits this to
                    // files within the Int32 range.
                    byte[] inBytes = new byte[inBufferLen];
                    inFile.Read(inBytes, 0, Convert.ToInt32(inBufferLen));
                    // Output buffer is twice the input plus 64 bytes, e.g. a 1000-byte file gets a
                    // 2064-byte buffer.
                    byte[] outBytes = new byte[inBufferLen * 2 + defaultBufferSize];
                    int status = NativeMethod.c_compress(inBytes, Convert.ToUInt32(inBufferLen), outBytes, ref lenCompress);
                    if (status != 0)
                    {
                        throw new Exception("压缩过程出错.错误编码:" + status.ToString());
                    }
                    // Keeps only the lenCompress bytes actually produced.
                    byte[] writeBytes = new Byte[Convert.ToInt32(lenCompress)];
                    Array.Copy(outBytes, writeBytes, Convert.ToInt32(lenCompress));
                    memoryStream.Write(writeBytes, 0, writeBytes.Length);
                    // Rewound so EncryptionFile reads from the header onward.
                    memoryStream.Position = 0;
                }
                else if (type == CompressType.Decompress)
                {
                    // Decompress branch reads a file in the same header-plus-data layout that the
                    // Compress branch produces.
                    byte[] lenContent = new byte[8];
                    inFile.Read(lenContent, 0, 8);
                    long contentLength = BitConverter.ToInt64(lenContent, 0);
                    // Output buffer is twice the recorded original length.
                    byte[] outBytes = new byte[contentLength * 2];

                    long totalLength = inFile.Length - 8;
                    byte[] inBytes = new byte[totalLength];
                    inFile.Read(inBytes, 0, Convert.ToInt32(totalLength));
                    // Inflates everything after the 8-byte header.
                    int status = NativeMethod.c_uncompress(inBytes, Convert.ToUInt32(totalLength), outBytes, ref lenCompress);
                    if (status != 0)
                    {
                        throw new Exception("解压缩过程出错.错误编码:" + status.ToString());
                    }
                    memoryStream.Write(outBytes, 0, Convert.ToInt32(lenCompress));
                    memoryStream.Position = 0;
                }
            }
            catch (Exception e)
            {
                // Rethrows so callers see the failure after the finally block has closed the file.
                throw e;
            }
            finally
            {
                // Runs on success and failure alike so the input file handle is released.
                if (inFile != null) inFile.Close();
            }
            // Returned open at position 0; the caller owns and disposes it.
            return memoryStream;
        }
    }
}
