using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Melroro.Windows.Forms
{
    /// <summary>
    /// 可按列排序的绑定列表；可为列指定排序时比较所用的类型
    /// </summary>
    public class SortableBindingList<T> : BindingList<T>
    {
        private readonly Dictionary<string, Type> sortTypes = new Dictionary<string, Type>();
        private bool isSorted;
        private ListSortDirection sortDirection;
        private PropertyDescriptor sortProperty;

        public SortableBindingList(IList<T> list)
            : base(list)
        {
        }

        public static SortableBindingList<T> GetSortableBindingListFromList(List<T> list)
        {
            return new SortableBindingList<T>(new List<T>(list));
        }

        /// <summary>
        /// 指定列排序时比较所用的类型（如数字文本按数字排序）
        /// </summary>
        public void SetSortTypeForColumn(string columnName, Type sortType)
        {
            sortTypes[columnName] = sortType;
        }

        protected override bool SupportsSortingCore => true;

        protected override bool IsSortedCore => isSorted;

        protected override ListSortDirection SortDirectionCore => sortDirection;

        protected override PropertyDescriptor SortPropertyCore => sortProperty;

        protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
        {
            List<T> items = new List<T>(Items);
            Type sortType;
            sortTypes.TryGetValue(prop.Name, out sortType);
            Comparison<T> compare = (a, b) => Compare(Key(prop.GetValue(a), sortType), Key(prop.GetValue(b), sortType));
            items.Sort(direction == ListSortDirection.Ascending ? compare : (a, b) => compare(b, a));
            for (int i = 0; i < items.Count; i++)
            {
                Items[i] = items[i];
            }
            sortProperty = prop;
            sortDirection = direction;
            isSorted = true;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            isSorted = false;
            sortProperty = null;
        }

        private static object Key(object value, Type sortType)
        {
            if (value == null || sortType == null)
            {
                return value;
            }
            try
            {
                return Convert.ChangeType(value, sortType);
            }
            catch (Exception)
            {
                return value;
            }
        }

        private static int Compare(object a, object b)
        {
            if (a == null) return b == null ? 0 : -1;
            if (b == null) return 1;
            IComparable comparable = a as IComparable;
            if (comparable != null && a.GetType() == b.GetType())
            {
                return comparable.CompareTo(b);
            }
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
        }
    }
}
