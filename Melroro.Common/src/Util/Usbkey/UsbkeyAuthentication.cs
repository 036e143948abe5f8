/*
 * Checks a certificate read from a USB key against a root certificate file and returns a name
 * taken from it, using CbtpaWin32 native calls. VerifyUsbkeyAndGetSubjectCN reads the key's
 * certificate and verifies its signature with the root's public key. It then matches the root's
 * subject with the key certificate's issuer and requires the key certificate's validity window to
 * lie inside the root's, throwing a BusinessException at the first failure. The private helpers
 * report failure by returning false rather than throwing, and each one reopens and rereads the
 * root file, up to 4096 bytes.
 */
using System;
using System.Text;

using System.IO;

using Melroro.Common.Util;
using Melroro.Common.Exceptions;

namespace Melroro.Common.Util.Usbkey
{
	/// <summary>
	/// 功能：与Usbkey动态链接库的导入类
	/// </summary>
	public class UsbkeyAuthentication
	{
		/// <summary>
		/// certlen starts at 1024 although the buffer holds 4096 bytes; ReadCertFromKey takes it by
		/// ref, and its value after the call is what later steps use as the certificate length.
		/// </summary>
		public static string VerifyUsbkeyAndGetSubjectCN(string rootcert)
		{
			//证书的byte[]
			byte[] cert = new byte[4096];
			//证书的长度
			uint certlen = 1024;

			//从Usbkey中读出证书
			uint retValue = CbtpaWin32.ReadCertFromKey(cert, ref certlen);

			// Any nonzero native return is reported as a missing or wrong key; the native codes
			// are not told apart.
			if (retValue != 0)
			{
				throw new BusinessException("您没有插入USBKEY或插入的USBKEY错误，请检查USBKEY是否正确!");
			}

			//验证Usbkey中证书的合法性，即证书是否是根证书派生的
			if (!VerifyCurrentCertByFromRootcert(rootcert, cert, certlen))
			{
				throw new BusinessException("插入的Usbkey中的证书不是系统根证书派生，请检查USBKEY是否正确!");
			}

			//获取Usbkey中证书的过期时间，并判断是否过期
			if (!IsExpired(rootcert, cert, certlen))
			{
				throw new BusinessException("插入的Usbkey中的证书已过期，请检查USBKEY是否正确!");
			}

			//如果以上检验都通过，则返回证书的主题(用以检验是否当前机器已经登录过该Usbkey)
			return GetCertSubjectCN(cert, certlen);
		}

		/// <summary>
		/// 验证当前证书currentCert是否是用户rootcert签发的，即根证书rootcert中的公钥能够解密出currentCert证书的签名
		/// </summary>
		private static bool VerifyCurrentCertByFromRootcert(string rootcert, string currentCert)
		{
			//验证根证书是否存在
			if (!File.Exists(rootcert))
			{
				return false;
			}

			//验证当前证书是否存在
			if (!File.Exists(currentCert))
			{
				return false;
			}

			//从根证书文件中获取根证书
			FileStream fsRootcert = File.Open(rootcert, FileMode.Open);
			// Only the first 4096 bytes of the root file are read, and rootcertLen, the count
			// actually read, is what the native calls receive.
			byte[] rootcertByte = new byte[4096];
			int rootcertLen = fsRootcert.Read(rootcertByte, 0, rootcertByte.Length);
			fsRootcert.Close();

			//从根证书中获取公钥
			uint bEncodeType = 0;
			byte[] bPubKey = new byte[1024];
			uint bPubKeyLen = 1024;
			int retValue = 0;

			retValue = CbtpaWin32.GetCertPubKey(rootcertByte, Convert.ToUInt32(rootcertLen), bEncodeType, bPubKey, ref bPubKeyLen);
			if (retValue != 0)
			{
				//从根证书获取公钥失败
				return false;
			}
			byte[] bstrCertPubKey = new byte[(int)bPubKeyLen];
			Array.Copy(bPubKey, bstrCertPubKey, bPubKeyLen);

			//从当前证书文件中获取当前证书
			FileStream fsCurCert = File.Open(currentCert, FileMode.Open);
			// Unlike the overload below, the current certificate also comes from a file, read in
			// the same 4096-byte way as the root.
			byte[] curCertByte = new byte[4096];
			int curCertLen = fsCurCert.Read(curCertByte, 0, curCertByte.Length);
			fsCurCert.Close();

			//使用根证书中的公钥来解密当前证书，然后验证是否是当前证书和根证书中的公钥的闭包
			int lRet = CbtpaWin32.VerifyCertSignature(curCertByte, Convert.ToUInt32(curCertLen), bEncodeType,
						bstrCertPubKey, bPubKeyLen, bEncodeType);
			if (lRet != 0)
			{
				//验证当前证书签名失败
				return false;
			}

			byte[] bstrSubject = new byte[1024];
			uint bstrSubjectLen = 1024;
			uint usageIndifier = 0;
			UInt64 pSN = 0;

			//获取根证书和当前证书是否使用了相同的带外算法，由于都是通过根证书派生的到的当前证书，所以使用的算法是相同的
			CbtpaWin32.ParseCertDetail(rootcertByte, Convert.ToUInt32(rootcertLen), bEncodeType, null, null, null,
					ref pSN, bstrSubject, ref bstrSubjectLen, null,
					ref usageIndifier, null, null);
			byte[] bstrIssuer = new byte[1024];
			uint bstrIssuerLen = 1024;

			CbtpaWin32.ParseCertDetail(curCertByte, Convert.ToUInt32(curCertLen), bEncodeType, null, null, null,
							ref pSN, null, ref usageIndifier, bstrIssuer,
							ref bstrIssuerLen, null, null);


			if (CompareArray(bstrIssuer, bstrSubjectLen, bstrSubject, bstrIssuerLen))
			{
				//验证成功
				return true;
			}

			//当前颁布用户主题名称不匹配
			return false;
		}

		/// <summary>
		/// 验证当前证书是否是用户rootcert签发的
		/// 即使用根证书rootcert中的公钥能够解密出当前证书的签名
		/// </summary>
		/// <param name="rootcert"></param>
		/// <param name="currentcertByte"></param>
		/// <param name="currlen"></param>
		/// <returns></returns>
		private static bool VerifyCurrentCertByFromRootcert(string rootcert, byte[] currentcertByte, uint currlen)
		{
			//验证根证书是否存在
			if (!File.Exists(rootcert))
			{
				return false;
			}

			//从根证书文件中获取根证书
			FileStream fsRootcert = File.Open(rootcert, FileMode.Open);
			byte[] rootcertByte = new byte[4096];
			int rootcertLen = fsRootcert.Read(rootcertByte, 0, rootcertByte.Length);
			fsRootcert.Close();

			//从根证书中获取公钥
			uint bEncodeType = 0;
			byte[] bPubKey = new byte[1024];
			uint bPubKeyLen = 1024;
			int retValue = 0;

			retValue = CbtpaWin32.GetCertPubKey(rootcertByte, Convert.ToUInt32(rootcertLen), bEncodeType, bPubKey, ref bPubKeyLen);
			if (retValue != 0)
			{
				//从根证书获取公钥失败
				return false;
			}
			// Copies only bPubKeyLen bytes, the key length the native call reported, so
			// VerifyCertSignature gets the key without the unused tail of the 1024-byte buffer.
			byte[] bstrCertPubKey = new byte[(int)bPubKeyLen];
			Array.Copy(bPubKey, bstrCertPubKey, bPubKeyLen);

			// A nonzero result means the root's public key did not verify the current
			// certificate's signature.
			int lRet = CbtpaWin32.VerifyCertSignature(currentcertByte, Convert.ToUInt32(currlen), bEncodeType,
						bstrCertPubKey, bPubKeyLen, bEncodeType);
			if (lRet != 0)
			{
				//验证当前证书签名失败
				return false;
			}

			byte[] bstrSubject = new byte[1024];
			uint bstrSubjectLen = 1024;
			uint usageIndifier = 0;
			UInt64 pSN = 0;

			//获取根证书和当前证书是否使用了相同的带外算法，由于都是通过根证书派生的到的当前证书，所以使用的算法是相同的
			CbtpaWin32.ParseCertDetail(rootcertByte, Convert.ToUInt32(rootcertLen), bEncodeType, null, null, null,
					ref pSN, bstrSubject, ref bstrSubjectLen, null,
					ref usageIndifier, null, null);
			byte[] bstrIssuer = new byte[1024];
			uint bstrIssuerLen = 1024;

			CbtpaWin32.ParseCertDetail(currentcertByte, Convert.ToUInt32(currlen), bEncodeType, null, null, null,
							ref pSN, null, ref usageIndifier, bstrIssuer,
							ref bstrIssuerLen, null, null);


			// The last check compares the issuer bytes read from the current certificate with the
			// subject bytes read from the root; both buffers start zero-filled at 1024 bytes.
			if (CompareArray(bstrIssuer, bstrSubjectLen, bstrSubject, bstrIssuerLen))
			{
				//验证成功
				return true;
			}

			//当前颁布用户主题名称不匹配
			return false;
		}

		/// <summary>
		/// 获取证书主题中的用户名称
		/// </summary>
		private static string GetCertSubjectCN(byte[] currcert, uint currcertlen)
		{
			uint bEncodeType = 0;
			byte[] bUserEmail = new byte[1024];
			uint bEmailLen = 0;
			uint bUserIDLen = 0;
			UInt64 pSN = 0;

			CbtpaWin32.ParseCertDetail(currcert, currcertlen, bEncodeType, bUserEmail, null, null,
								ref pSN, null, ref bUserIDLen, null,
								ref bEmailLen, null, null);
			// Encoding.Default is the system ANSI code page; the 1024-byte buffer is zero-filled,
			// so the text is cut at the first NUL to drop the unused tail.
			string userEmail = System.Text.Encoding.Default.GetString(bUserEmail);
			return userEmail.Split('\0')[0];

		}

		/// <summary>
		/// 验证当前时间是否在根证书有效期和当前证书有效期内
		/// </summary>
		private static bool IsExpired(string rootcert, byte[] currentcertByte, uint currlen)
		{
			//验证根证书是否存在
			if (!File.Exists(rootcert))
			{
				return false;
			}

			//从根证书文件中获取根证书
			FileStream fsRootcert = File.Open(rootcert, FileMode.Open);
			byte[] rootcertByte = new byte[4096];
			int rootcertLen = fsRootcert.Read(rootcertByte, 0, rootcertByte.Length);
			fsRootcert.Close();

			//从根证书中获取有效期
			uint bEncodeType = 0;
			byte[] bSubject = new byte[1024];
			uint subjectLen = 1024;
			uint bUsageIdentifier = 0;
			UInt64 pSN = 0;
			byte[] bValidFrom = new byte[1024];
			byte[] bValidto = new byte[1024];

			// The root's validity dates land in bValidFrom and bValidto and the current
			// certificate's in bValidFrom2 and bValidto2, each as text in a zero-filled 1024-byte
			// buffer.
			CbtpaWin32.ParseCertDetail(rootcertByte, Convert.ToUInt32(rootcertLen), bEncodeType, null, null, null,
						ref pSN, bSubject, ref subjectLen, null,
						ref bUsageIdentifier, bValidFrom, bValidto);

			byte[] bSubject2 = new byte[1024];
			uint subjectLen2 = 1024;
			byte[] bValidFrom2 = new byte[1024];
			byte[] bValidto2 = new byte[1024];

			CbtpaWin32.ParseCertDetail(currentcertByte, Convert.ToUInt32(currlen), bEncodeType, null, null, null,
								ref pSN, null, ref bUsageIdentifier, bSubject2,
								ref subjectLen2, bValidFrom2, bValidto2);

			//验证当前时间是否在签名证书的有效期和根证书的有效期以内
			if (IsOverTime(bValidFrom, bValidto, bValidFrom2, bValidto2))
			{
				// True only when IsOverTime finds the current certificate's window inside the
				// root's.
				return true;
			}
			return false;
		}

		/// <summary>
		/// 比较ar数组和br数组是否开始位置和结束位置相同
		/// </summary>
		/// <param name="ar"></param>
		/// <param name="arlen"></param>
		/// <param name="br"></param>
		/// <param name="brlen"></param>
		/// <returns></returns>
		private static bool CompareArray(byte[] ar, uint arlen, byte[] br, uint brlen)
		{
			string strar = string.Empty;
			string strbr = string.Empty;
			// Each byte becomes its decimal text with no separator, so bytes 65 and 66 give
			// "6566"; the two strings are then compared for equality.
			for (int i = 0; i < arlen; i++)
			{
				strar += ar[i].ToString();
			}
			for (int j = 0; j < brlen; j++)
			{
				strbr += br[j].ToString();
			}
			if (strar.Equals(strbr))
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// 判每证书RootCert与TsrRootCert是否有效
		/// </summary>
		/// <returns>true 有效 false 无效</returns>
		private static bool IsOverTime(byte[] rootValidFrom, byte[] rootValidTo,
						byte[] currValidFrom, byte[] currValidTo)
		{
			//证书开始的有效期及结束的有效期
			string str_start = Encoding.UTF8.GetString(rootValidFrom);
			string str_end = Encoding.UTF8.GetString(rootValidTo);

			//客户端证书的有效期
			string str_fromtime = Encoding.UTF8.GetString(currValidFrom);
			string str_totime = Encoding.UTF8.GetString(currValidTo);

			//如果在这个范围，则返回真
			if (DateTime.Parse(str_fromtime) >= DateTime.Parse(str_start) && (DateTime.Parse(str_totime) <= DateTime.Parse(str_end)))
			{
				return true;
			}
			return false;
		}
	}
}
