/*
 * An XML-serializable list of check items, each written as a repeated CheckItem element directly
 * under the root. AddItem appends an item and ignores null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Melroro.Common.Util.Files;

namespace Melroro.BusinessCommon.Models.Files.CheckList
{
    /// <remarks/>
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(IsNullable = false)]
    [Serializable()]
    public class CheckList : FileBase
    {
        List<CheckItem> checkItems;

        [XmlElement("CheckItem")]
        public List<CheckItem> CheckItems
        {
            get
            {
                return checkItems;
            }
            set
            {
                checkItems = value;
            }
        }

        public void AddItem(CheckItem item)
        {
            if (item == null)
            {
                return;
            }
            // The list is created on first use, so an instance whose list is still null can still
            // take items.
            if (checkItems == null)
            {
                checkItems = new List<CheckItem>();
            }
            checkItems.Add(item);
        }

    }
}
