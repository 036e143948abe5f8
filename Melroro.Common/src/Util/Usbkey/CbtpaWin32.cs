/*
 * Declares P/Invoke signatures only: CryptoAPI context handling from advapi32.dll, plus the RSA,
 * certificate and USB key functions of crypto.dll, CertAPI.dll and GetCertFormKey.dll. Output byte
 * arrays must be allocated by the caller, because the marshaller hands them to native code as
 * pointers.
 */
using System;
using System.Runtime.InteropServices;

namespace Melroro.Common.Util.Usbkey
{
	/// <summary>
	/// 类 名 称：CbtpaWin32
	/// 类 描 述：加密锁程序接口
	/// 版    本：1.0.0.0
	/// 创建时间：2007-3-27
	/// 标    记：2007-3-27:修改加密锁接口以便直接使用CA验证
	/// 版本历史：..1.0.0.0
	/// </summary>
	public class CbtpaWin32
	{
		#region API
		/// <summary>
		/// CharSet.Auto lets this bind to the Unicode CryptAcquireContextW export on NT-based
		/// Windows. After a false result, Marshal.GetLastWin32Error gives the error code.
		/// </summary>
		[DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Auto)]
		public static extern bool CryptAcquireContext(ref IntPtr phProv, string szContainer, string szProvider, uint dwProvType, uint dwFlags);

		[DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Auto)]
		public static extern bool CryptReleaseContext(ref IntPtr phProv, uint dwFlags);

		[DllImport("crypto.dll", SetLastError = true, CharSet = CharSet.Auto)]
		public static extern int Get_RSA_PublicKey(byte[] private_key_buf, uint private_key_buf_len, byte[] public_key_buf, ref uint public_key_buf_len);

		[DllImport("crypto.dll", SetLastError = true, CharSet = CharSet.Auto)]
		public static extern int RSA_Sign(
			byte[] private_key_buf, uint private_key_buf_len,
			byte[] msg_hash, uint msg_hash_len,
			byte[] sig, uint sig_len,
			byte[] padding_scheme);

		[DllImport("crypto.dll", SetLastError = true, CharSet = CharSet.Auto)]
		public static extern int RSA_Verify(
			byte[] public_key_buf, uint public_buf_key_len,
			byte[] msg_hash, uint msg_hash_len,
			byte[] sig, uint sig_len,
			byte padding_scheme);

		[DllImport("CertAPI.dll", SetLastError = true, CharSet = CharSet.Auto)]
		public static extern int ParseCertDetail(byte[] cert, uint cert_len, uint format,
												 byte[] subjectCN, byte[] issuerCN,
												 byte[] serial, ref ulong serialI64,
												 byte[] subjectnm, ref uint subjectnm_len,
												 byte[] issuernm, ref uint issuernm_len,
												 byte[] validfrom, byte[] validto);

		/// <summary>
		/// LPArray passes each array as a pointer to its first element; pubkey_len goes by
		/// reference, so the native side can report a length back.
		/// </summary>
		[DllImport("CertAPI.dll", SetLastError = true, CharSet = CharSet.Auto)]
		public static extern int GetCertPubKey([MarshalAs(UnmanagedType.LPArray)]
												byte[] cert, uint cert_len, uint format,
												[MarshalAs(UnmanagedType.LPArray)]byte[] pubkey, ref uint pubkey_len);

		[DllImport("CertAPI.dll", SetLastError = true, CharSet = CharSet.Auto)]
		public static extern int VerifyCertSignature(byte[] cert, uint cert_len, uint cert_format,
													 byte[] pubkey, uint pubkey_len, uint pubkey_format);

		[DllImport("GetCertFormKey.dll", SetLastError = true, CharSet = CharSet.Auto)]
		public static extern uint ReadCertFromKey(byte[] pbCert, ref uint pdwCertLen);

		/// <summary>
		/// Ansi marshals the PIN as a null-terminated single-byte string.
		/// </summary>
		[DllImport("GetCertFormKey.dll", SetLastError = true, CharSet = CharSet.Ansi)]
		public static extern uint RSASignVerify(string userpin);

		[DllImport("GetCertFormKey.dll", SetLastError = true, CharSet = CharSet.Ansi)]
		public static extern uint UserpinVerify(string userpin);

		#endregion
	}
}
