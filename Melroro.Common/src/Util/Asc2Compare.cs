/*
 * Orders any two objects by an ordinal, character-code comparison of their ToString results, so
 * "B" sorts before "a". A null argument throws.
 */
using System.Collections.Generic;
using System.Collections;

namespace Melroro.Common.Util
{
    /// <summary>
    /// Asc2排序
    /// </summary>
    public class Asc2Compare : IComparer
    {

        #region IComparer 成员

        public int Compare(object x, object y)
        {
            string compareA = x.ToString();
            string compareB = y.ToString();
            return string.CompareOrdinal(compareA, compareB);
        }

        #endregion
    }
}
