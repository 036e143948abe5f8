/*
 * Declares byte-backed algorithm and mode codes and two context structs whose fields are laid out
 * for marshalling to native code, with raw IntPtr slots for state held on the native side.
 */
using System;
using System.Runtime.InteropServices;

namespace Melroro.Common.Util.Crypto
{
    public struct CIPHER_CTX
    {
        public byte symmetricAlgorithm;
        public byte symmetricAlgorithmMode;
        public byte keyLength;
        public byte IVLength;

        /// <summary>
        /// Marshalled inline as a fixed 64-byte block, and IVLength is a separate field, so the
        /// block size does not follow the real IV length.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[] IV;

        public IntPtr data;
    }

    /// <summary>
    /// 摘要，这是一个结构体，摘要长度记录在hashLength
    /// </summary>
    public struct MD_CTX
    {
        public byte hashAlgorithm;
        public Int32 hashLength;
        public IntPtr data;
    }

    /// <summary>
    /// 摘要信息获取算法 
    /// 
    /// 1)MD2
    /// 2)MD5
    /// 3)SHA1
    /// 4)SHA-256
    /// 5)SHA-512
    ///  
    /// 详见http://www.ietf.org/rfc/rfc1319.txt
    /// </summary>
    public enum HashAlgorithm : byte
    {
        /// <summary>
        /// Numbering starts at 1, so default(HashAlgorithm), value 0, matches no named member; the
        /// same holds for the two enums below.
        /// </summary>
        HASH_ALG_MD2 = (byte)1,
        HASH_ALG_MD5,
        HASH_ALG_SHA,
        HASH_ALG_SHA1,
        HASH_ALG_SHA256,
        HASH_ALG_SHA512
    }

    /// <summary>
    /// 对称加密算法
    /// 
    /// 详见http://www.ietf.org/rfc/rfc3852.txt
    /// </summary>
    public enum SymmetricAlgorithm : byte
    {
        SYM_ALG_DES = (byte)1,
        SYM_ALG_3DES,
        SYM_ALG_IDEA,
        SYM_ALG_AES_128,
        SYM_ALG_AES_192,
        SYM_ALG_AES_256
    }

    /// <summary>
    /// 对称加密的模式
    /// 
    /// 加密支持ECB、CBC、OFB和CFB这4种模式。
    /// 详见http://www.ietf.org/rfc/rfc3851.txt
    /// </summary>
    public enum SymmetricAlgorithmMode : byte
    {
        MODE_ECB = (byte)1,
        MODE_CBC,
        MODE_OFB,
        MODE_CFB
    }
}
