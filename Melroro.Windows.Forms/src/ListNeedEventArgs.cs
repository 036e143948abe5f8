/*
 * Collects items supplied by event handlers for an optional text; handlers fill the list through
 * Add or AddRange, and HaveItems reports whether any arrived.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Melroro.Windows.Forms
{
    public class ListNeedEventArgs : EventArgs
    {
        ArrayList list;
        string text;

        /// <summary>
        /// Read-only; both constructors create an empty list, so it is never null and Clear empties
        /// it in place.
        /// </summary>
        public ArrayList List
        {
            get{return list;}
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        public ListNeedEventArgs()
        {
            list = new ArrayList();
        }

        public ListNeedEventArgs(string text)
        {
            list = new ArrayList();
            this.text = text;
        }

        public void Add(object item)
        {
            list.Add(item);
        }

        public void AddRange(ICollection c)
        {
            list.AddRange(c);
        }

        public bool HaveItems()
        {
            if (list.Count > 0)
                return true;
            else
                return false;
}

        public void Clear()
        {
            list.Clear();
        }
    }
}
