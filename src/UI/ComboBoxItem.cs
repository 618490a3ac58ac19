/*
 * ComboBoxItem is the entry type shown in the boxes: display text, an image and the IdInAll index
 * into the category tables. ComboCollection wraps a ComboBox.ObjectCollection assigned through
 * ItemsBase and forwards its members to it, so ItemsBase must be set before any call. Add, Insert
 * and Remove raise UpdateItems afterwards, while Clear and the indexer setter do not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaLix.UI
{
    [Serializable]
    public class ComboBoxItem
    {
        public string Value { get; set; }
        public Image Image { get; set; }
        public int IdInAll { get; set; }

        /// <summary>
        /// Chains to the two-argument constructor with empty text and id -1, which in turn supplies
        /// a 1x1 bitmap.
        /// </summary>
        public ComboBoxItem()
            : this(string.Empty, -1)
        {
        }

        /// <summary>
        /// Creates a new 1x1 bitmap, so items built this way always have a non-null Image.
        /// </summary>
        public ComboBoxItem(string value, int categoryIdIndex)
            : this(value, categoryIdIndex, new Bitmap(1, 1))
        {
        }

        public ComboBoxItem(string value, int categoryIdIndex, Image image)
        {
            this.Value = value;
            this.Image = image;
            IdInAll = categoryIdIndex;
        }
    }

    public class ComboCollection<TComboBoxItem> : CollectionBase
    {
        public ComboBox.ObjectCollection ItemsBase { get; set; }

        /// <summary>
        /// Raised only when at least one handler is attached, after Add, Insert or Remove changes
        /// ItemsBase.
        /// </summary>
        public event EventHandler<EventArgs> UpdateItems;  

        public ComboBoxItem this[int index]
        {
            get { return (ComboBoxItem)ItemsBase[index]; }
            set { ItemsBase[index] = value; }
        }

        public int Add(ComboBoxItem value)
        {
            int result = ItemsBase.Add(value);
            if (UpdateItems != null)
                UpdateItems(this, EventArgs.Empty);
            return result;
        }

        public int IndexOf(ComboBoxItem value)
        {
            return ItemsBase.IndexOf(value);
        }

        public void Insert(int index, ComboBoxItem value)
        {
            ItemsBase.Insert(index, value);
            if (UpdateItems != null)
                UpdateItems(this, EventArgs.Empty);
        }

        public void Remove(ComboBoxItem value)
        {
            ItemsBase.Remove(value);
            if (UpdateItems != null)
                UpdateItems(this, EventArgs.Empty);
        }

        public bool Contains(ComboBoxItem value)
        {
            return ItemsBase.Contains(value);
        }

        /// <summary>
        /// Matches Value exactly and returns the index of the first match; First throws
        /// InvalidOperationException when no item matches, and Cast throws if any item is not a
        /// ComboBoxItem.
        /// </summary>
        public int FindText(string search)
        {
            ComboBoxItem result = (from c in ItemsBase.Cast<ComboBoxItem>()
                                   where c.Value.ToString() == search
                                   select c).First();
            return ItemsBase.IndexOf(result);
        }

        /// <summary>
        /// Clears ItemsBase without raising UpdateItems.
        /// </summary>
        public void Clear()
        {
            ItemsBase.Clear();
        }
    }
}
