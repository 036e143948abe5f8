/*
 * Turns a RegularType value into a regex pattern by casting it to int and looking that number up
 * in a static table filled by RegularExpress's static constructor.
 */
using System.Collections.Generic;

namespace Melroro.Common.Util
{
	public class RegularUtil
	{
		public static string GetRegularExpress(RegularType regularType)
		{
			int type = (int)regularType;
			// Throws KeyNotFoundException for any number outside the keys 0 to 11 added below.
			string express=RegularExpress.list[type];
			return express;

		}
	}

	/// <summary>
	/// 正则验证的字符串
	/// </summary>
	public class RegularExpress
	{
		/// <summary>
		/// 所有
		/// </summary>
		private const string All = "^.*$";
		/// <summary>
		/// 手机号
		/// </summary>
		private const string Mobilephone = @"^1(3|5)[0-9]{9}$";
		/// <summary>
		/// 邮箱
		/// </summary>
		private const string Mail = @"^\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$";
		/// <summary>
		/// IP地址
		/// </summary>
		private const string Ip = @"(\d){1,3}\.(\d){1,3}\.(\d){1,3}\.(\d){1,3}";
		/// <summary>
		/// 电话号码
		/// </summary>
		private const string Telephone = @"^(\(\d{3,4}\)|\d{3,4}-|\s)?\d{8}$";
		/// <summary>
		/// 邮编
		/// </summary>
		private const string Postalcode = @"^[1-9]{1}(\d){5}$";
		/// <summary>
		/// 身份证
		/// </summary>
		private const string Identification = @"^(\d{18}|\d{15})$";
		/// <summary>
		/// 整数
		/// </summary>
		private const string Int = @"^\d+$";
		/// <summary>
		/// 浮点数
		/// </summary>
		private const string Float = @"^(-?\d*)\.?(\d+)?$";

		/// <summary>
		/// Keyed by the int value of RegularType. Several keys share one pattern; for example, 0, 9
		/// and 11 all map to ^.*$, which accepts any text without a line break.
		/// </summary>
		internal static Dictionary<int, string> list;
		static RegularExpress()
		{
			list = new Dictionary<int, string>();
			list.Add(0, All);
			list.Add(1, Mobilephone);
			list.Add(2, Mail);
			list.Add(3, Ip);
			list.Add(4, Telephone);
			list.Add(5, Postalcode);
			list.Add(6, Identification);
			list.Add(7, Int);
			list.Add(8, Float);
			list.Add(9, All);
			// Digits only, and the empty string also matches.
			list.Add(10, @"^\d*$");
			list.Add(11, All);
		}
	}
}
