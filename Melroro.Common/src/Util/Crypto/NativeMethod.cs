/*
 * Declares P/Invoke entry points in a native crypto.dll and a native deflate.dll. The crypto.dll
 * entries cover one-shot symmetric encryption and decryption, random bytes, message digests, and
 * Init/Update/Final sequences for cipher and digest. The deflate.dll entries cover compression and
 * decompression. Every function returns an int status. Byte arrays go across as pointers to their
 * data, so callers supply output buffers. Output lengths are passed by ref so the native side can
 * write a count back. The sequence functions all take one context struct by ref, so a caller must
 * keep a single variable of that struct and pass it to each call of the sequence.
 */
using System;
using System.Runtime.InteropServices;

namespace Melroro.Common.Util.Crypto
{
    /// <summary>
    /// All members are static extern declarations, and the class holds no state.
    /// </summary>
    public class NativeMethod
    {
        /// <summary>
        /// symmetricAlg and mode are one-byte codes interpreted by the native library. The result
        /// goes into the caller's cipher array, and cipherLength is passed by ref for the native
        /// side to update.
        /// </summary>
        [DllImportAttribute("crypto.dll", EntryPoint = "Encrypt", CharSet = CharSet.Auto)]
        public static extern int Encrypt(byte symmetricAlg,
            [MarshalAs(UnmanagedType.LPArray)]byte[] key, byte mode,
            [MarshalAs(UnmanagedType.LPArray)]byte[] iv,
            [MarshalAs(UnmanagedType.LPArray)]byte[] plain, UInt32 plainLength,
            [MarshalAs(UnmanagedType.LPArray)]byte[] cipher, ref UInt32 cipherLength);


        /// <summary>
        /// Mirrors Encrypt: cipher is the input with its length by value, and plain is the output
        /// buffer with its length by ref.
        /// </summary>
        [DllImportAttribute("crypto.dll", EntryPoint = "Decrypt", CharSet = CharSet.Auto)]
        public static extern int Decrypt(byte symmetricAlg,
            [MarshalAs(UnmanagedType.LPArray)]byte[] key, byte mode,
            [MarshalAs(UnmanagedType.LPArray)]byte[] iv,
            [MarshalAs(UnmanagedType.LPArray)]byte[] cipher, UInt32 cipherLength,
            [MarshalAs(UnmanagedType.LPArray)]byte[] plain, ref UInt32 plainLength);

        //产生随机数
        [DllImport("crypto.dll", EntryPoint = "Generate_Random_Bytes", CharSet = CharSet.Auto)]
        public static extern int GenerateRandomBytes([MarshalAs(UnmanagedType.LPArray)]byte[] seed, UInt32 seed_len,
            [MarshalAs(UnmanagedType.LPArray)]byte[] random_bytes, UInt32 random_bytes_len);

        //生成摘要
        [DllImport("crypto.dll", EntryPoint = "Generate_MD", CharSet = CharSet.Auto)]
        public static extern int GenerateMessageData(byte hashAlgorithm,
            [MarshalAs(UnmanagedType.LPArray)]byte[] msg, UInt32 msg_len,
            [MarshalAs(UnmanagedType.LPArray)]byte[] hash, ref UInt32 hash_len);


        //加密
        [DllImport("crypto.dll", EntryPoint = "Encrypt_Init", CharSet = CharSet.Auto)]
        public static extern int Encrypt_Init(ref CIPHER_CTX ctx, [MarshalAs(UnmanagedType.LPArray)]byte[] key,
           [MarshalAs(UnmanagedType.LPArray)]byte[] IV, byte symmetricAlg, byte mode);//初始化

        /// <summary>
        /// Takes the same ctx that Encrypt_Init filled. Each call feeds plainLength bytes of plain
        /// and writes output into ciper, reporting its length through ciperLength.
        /// </summary>
        [DllImport("crypto.dll", EntryPoint = "Encrypt_Update", CharSet = CharSet.Auto)]
        public static extern int Encrypt_Update(ref CIPHER_CTX ctx, [MarshalAs(UnmanagedType.LPArray)]byte[] plain, UInt32 plainLength,
            [MarshalAs(UnmanagedType.LPArray)]byte[] ciper, ref UInt32 ciperLength);//加密输入数据

        /// <summary>
        /// Ends the encryption sequence on the same ctx, writing into ciper and reporting the
        /// length by ref.
        /// </summary>
        [DllImport("crypto.dll", EntryPoint = "Encrypt_Final", CharSet = CharSet.Auto)]
        public static extern int Encrypt_Final(ref CIPHER_CTX ctx, [MarshalAs(UnmanagedType.LPArray)]byte[] ciper, ref UInt32 ciperLength);//加密输出


        //解密
        [DllImport("crypto.dll", EntryPoint = "Decrypt_Init", CharSet = CharSet.Auto)]
        public static extern int Decrypt_Init(ref CIPHER_CTX ctx, [MarshalAs(UnmanagedType.LPArray)]byte[] key,
            [MarshalAs(UnmanagedType.LPArray)]byte[] IV, byte symmetricAlg, byte mode);//初始化

        /// <summary>
        /// Decryption counterpart of Encrypt_Update on the ctx prepared by Decrypt_Init.
        /// </summary>
        [DllImport("crypto.dll", EntryPoint = "Decrypt_Update", CharSet = CharSet.Auto)]
        public static extern int Decrypt_Update(ref CIPHER_CTX ctx, [MarshalAs(UnmanagedType.LPArray)]byte[] ciper, UInt32 ciperLength,
            [MarshalAs(UnmanagedType.LPArray)]byte[]plain, ref UInt32 plainLength);//解密输入数据

        /// <summary>
        /// Ends the decryption sequence on the same ctx, writing into plain and reporting its
        /// length by ref.
        /// </summary>
        [DllImport("crypto.dll", EntryPoint = "Decrypt_Final", CharSet = CharSet.Auto)]
        public static extern int Decrypt_Final(ref CIPHER_CTX ctx,[MarshalAs(UnmanagedType.LPArray)]byte[]plain, ref UInt32 plainLength);//解密输出


        //摘要
        [DllImport("crypto.dll", EntryPoint = "MD_Init", CharSet = CharSet.Auto)]
        public static extern int MD_Init(ref MD_CTX ctx, byte hashAlg);

        /// <summary>
        /// Feeds message bytes into the digest context. This call produces no output; the hash
        /// comes only from MD_Final.
        /// </summary>
        [DllImport("crypto.dll", EntryPoint = "MD_Update", CharSet = CharSet.Auto)]
        public static extern int MD_Update(ref MD_CTX ctx, [MarshalAs(UnmanagedType.LPArray)]byte[] message, UInt32 messageLength);

        /// <summary>
        /// Writes the digest of everything fed through MD_Update into hash, with its length by ref.
        /// </summary>
        [DllImport("crypto.dll", EntryPoint = "MD_Final", CharSet = CharSet.Auto)]
        public static extern int MD_Final(ref MD_CTX ctx, [MarshalAs(UnmanagedType.LPArray)]byte[] hash, ref UInt32 hashLength);





        /// <summary>
        /// Compresses srcLen bytes of src into the caller's dest buffer, with dstLen passed by ref.
        /// </summary>
        [DllImport("deflate.dll", EntryPoint = "c_compress", CharSet = CharSet.Auto)]
        public static extern int c_compress([MarshalAs(UnmanagedType.LPArray)]byte[] src, UInt32 srcLen, [MarshalAs(UnmanagedType.LPArray)]byte[] dest, ref UInt32 dstLen);

        /// <summary>
        /// Reverse of c_compress: src holds compressed data, and the expanded bytes go into dest.
        /// </summary>
        [DllImport("deflate.dll", EntryPoint = "c_uncompress", CharSet = CharSet.Auto)]
        public static extern int c_uncompress([MarshalAs(UnmanagedType.LPArray)]byte[] src, UInt32 srcLen, [MarshalAs(UnmanagedType.LPArray)] byte[] dest, ref UInt32 dstLen);

    }
}
