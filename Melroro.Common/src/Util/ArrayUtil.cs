using System;
using System.Collections;
using System.Collections.Generic;

using Melroro.Common.Exceptions;

namespace Melroro.Common.Util
{
	/// <summary>
	/// 类 名 称：ArrayUtil
	/// 类 描 述：数组工具类，提供ＩＬｉｓｔ接口中的一些默认方法实现，非Ｉｌｉｓｔ、Ｉｃｏｌｌｅｃｔｉｏｎ接口中的方法不能使用
	///           某些未做说明的方法也可使用 IEnumerator、IEnumerable、IComparer、IEqualityComparer、IDictionary等接口中
	///           的方法,尤其是泛型版本的
	/// 版    本：1.0.0.0
	/// 创建时间：2007-3-15
	/// 版本历史：..1.0.0.0
	/// </summary>
	public class ArrayUtil
	{
		/// <summary>
		/// 判断两个字节数组是否相同
		/// </summary>
		/// <param name="arrayA"></param>
		/// <param name="arrayB"></param>
		/// <returns></returns>
		public static bool EqualBytes(byte[] arrayA, byte[] arrayB)
		{
			// Two null arrays count as different, not equal.
			if (arrayA == null || arrayB == null) return false;
			if (arrayA.Length != arrayB.Length) return false;
			for (int i = 0; i < arrayA.Length; i++)
			{

				if (arrayA[i] != arrayB[i]) return false;
			}
			return true;
		}


		/// <summary>
		/// 按照随机因子将数组排序
		/// </summary>
		/// <param name="list"></param>
		/// <param name="seed"></param>
		/// <returns></returns>
		public static IList<T> RandomList<T>(IList<T> list, int seed)
		{
			// The same seed gives the same order for the same input.
			Random random = new Random(seed);
			return RandomList<T>(list, random);
		}
		/// <summary>
		/// 按照传入的 随机对象 对数组进行 随机排序
		/// </summary>
		/// <param name="list"></param>
		/// <param name="random"></param>
		/// <returns></returns>
		public static IList<T> RandomList<T>(IList<T> list, Random random)
		{
			IList<T> destList = new List<T>();
			// Null or empty input yields a new empty list, never null.
			if (IsNullOrEmpty(list))
				return destList;
			// The caller's list is copied, so it is left untouched.
			List<T> tempList = new List<T>(list);
			while (tempList.Count > 0)
			{
				// Each pick is drawn from what remains. With 3 items left and Next() returning 10,
				// index 1 is taken.
				int i = random.Next() % tempList.Count;
				destList.Add(tempList[i]);
				tempList.RemoveAt(i);
			}
			return destList;
		}

		#region 列表及数组类操作
		/// <summary>
		/// 判断 IColleciton 是否为空或有元素
		/// </summary>
		/// <param name="collection"></param>
		/// <returns></returns>
		public static bool IsNullOrEmpty(ICollection collection)
		{
			// Null and zero count are both treated as empty.
			if (collection == null || collection.Count <= 0) return true;
			return false;
		}

		/// <summary>
		/// 判断 ICollection<T> 是否为空或有元素
		/// </summary>
		/// <param name="T"></param>
		/// <param name="collection"></param>
		/// <returns></returns>
		public static bool IsNullOrEmpty<T>(ICollection<T> collection)
		{
			if (collection == null || collection.Count <= 0) return true;
			return false;
		}

		/// <summary>
		/// 列表是否为空（List同时是ICollection和ICollection&lt;T&gt;，以此消除二者的歧义）
		/// </summary>
		public static bool IsNullOrEmpty<T>(List<T> list)
		{
			// The cast selects the generic overload. Without it, a List call matches both
			// ICollection overloads and will not compile.
			return IsNullOrEmpty((ICollection<T>)list);
		}

		/// <summary>
		/// 判断此 对象 是否为 列表的 最后一个索引
		/// </summary>
		/// <param name="list"></param>
		/// <param name="obj"></param>
		/// <returns></returns>
		public static bool IsLast(IList list, object obj)
		{
			if (IsNullOrEmpty(list)) return false;
			// IndexOf finds the first match, so a value present at both ends is not last. A
			// missing value gives -1+1=0, which never equals a non-zero count.
			if (list.IndexOf(obj) + 1 == list.Count)
				return true;
			return false;
		}
		/// <summary>
		/// 判断此 对象 是否为 列表的 第一个索引
		/// </summary>
		/// <param name="list"></param>
		/// <param name="obj"></param>
		/// <returns></returns>
		public static bool IsFirst(IList list, object obj)
		{
			if (IsNullOrEmpty(list)) return false;
			// Only the first occurrence counts; a missing value (-1) gives false.
			if (list.IndexOf(obj) == 0)
				return true;
			return false;
		}
		/// <summary>
		/// 判断此 对象 是否为 列表的 最后一个索引
		/// </summary>
		/// <param name="T"></param>
		/// <param name="list"></param>
		/// <param name="obj"></param>
		/// <returns></returns>
		public static bool IsLast<T>(IList<T> list, T obj)
		{
			if (IsNullOrEmpty(list)) return false;
			if (list.IndexOf(obj) + 1 == list.Count)
				return true;
			return false;
		}
		/// <summary>
		/// 判断此 对象 是否为 列表的 第一个索引
		/// </summary>
		/// <param name="T"></param>
		/// <param name="list"></param>
		/// <param name="obj"></param>
		/// <returns></returns>
		public static bool IsFirst<T>(IList<T> list, T obj)
		{
			if (IsNullOrEmpty(list)) return false;
			if (list.IndexOf(obj) == 0)
				return true;
			return false;
		}
		#endregion
	}

}
