/*
 * Presents the owning ALListBox's OldItems list as a typed collection of AlListBoxItem. It stores
 * no items itself, so every read and write goes through Owner to OldItems and shows in the owner
 * at once. The typed public members do the work, and the explicit IList and ICollection members
 * check or convert the object argument before calling them. Add and Insert and their object forms
 * reject null or wrongly typed items, while lookups, removals and the indexer pass values straight
 * through.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace TorbeRo.DalriNor.ALListBox
{
    /// <summary>
    /// ListBindable(false) tells designers not to offer this list as a data-binding source.
    /// </summary>
    [ListBindable(false)]
    public class AlListBoxItemCollection : IList
    {
        /// <summary>
        /// Set once by the constructor, and every member reaches OldItems through it, so a null
        /// owner makes each later call throw NullReferenceException.
        /// </summary>
        private ALListBox _owner;

        public AlListBoxItemCollection(ALListBox owner)
        {
            _owner = owner;
        }

        internal ALListBox Owner
        {
            get
            {
                return _owner;
            }
        }

        public AlListBoxItem this[int index]
        {
            get
            {
                // The as cast gives null, not an exception, when the stored element is not an
                // AlListBoxItem.
                return this.Owner.OldItems[index] as AlListBoxItem;
            }
            set
            {
                this.Owner.OldItems[index] = value;
            }
        }
        public int Count
        {
            get
            {
                return this.Owner.OldItems.Count;
            }
        }
        public bool IsReadOnly
        {
            get
            {
                return this.Owner.OldItems.IsReadOnly;
            }
        }
        public int Add(AlListBoxItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            // The returned index is whatever OldItems.Add reports for the new element.
            return this.Owner.OldItems.Add(item);
        }
        public void AddRange(AlListBoxItemCollection value)
        {
            // Items go in one at a time through Add, so a null element throws
            // ArgumentNullException after the earlier ones are already in the list.
            foreach (AlListBoxItem item in value)
            {
                this.Add(item);
            }
        }
        public void AddRange(AlListBoxItem[] items)
        {
            // The whole array goes to OldItems.AddRange in one call, without the per-item null
            // check that Add makes.
            this.Owner.OldItems.AddRange(items);
        }
        public void Clear()
        {
            this.Owner.OldItems.Clear();
        }
        public bool Contains(AlListBoxItem item)
        {
            return this.Owner.OldItems.Contains(item);
        }
        public void CopyTo(AlListBoxItem[] destination, int arrayIndex)
        {
            this.Owner.OldItems.CopyTo(destination, arrayIndex);
        }
        public int IndexOf(AlListBoxItem item)
        {
            return this.Owner.OldItems.IndexOf(item);
        }
        public void Insert(int index, AlListBoxItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            this.Owner.OldItems.Insert(index, item);
        }
        public void Remove(AlListBoxItem item)
        {
            this.Owner.OldItems.Remove(item);
        }
        public void RemoveAt(int index)
        {
            this.Owner.OldItems.RemoveAt(index);
        }
        public IEnumerator GetEnumerator()
        {
            return this.Owner.OldItems.GetEnumerator();
        }
        int IList.Add(object value)
        {
            // Any other type, null included, fails the is test and throws ArgumentException before
            // the typed Add is reached.
            if (value is AlListBoxItem == false)
            {
                throw new ArgumentException();
            }
            return this.Add(value as AlListBoxItem);
        }
        void IList.Clear()
        {
            this.Clear();
        }
        bool IList.Contains(object value)
        {
            // A non-matching argument becomes null through as, so the lookup is done for null
            // instead.
            return this.Contains(value as AlListBoxItem);
        }
        int IList.IndexOf(object value)
        {
            return this.IndexOf(value as AlListBoxItem);
        }
        void IList.Insert(int index, object value)
        {
            if (value is AlListBoxItem == false)
            {
                throw new ArgumentException();
            }
            this.Insert(index, value as AlListBoxItem);
        }
        bool IList.IsFixedSize
        {
            get { return false; }
        }
        bool IList.IsReadOnly
        {
            get { return this.IsReadOnly; }
        }
        void IList.Remove(object value)
        {
            this.Remove(value as AlListBoxItem);
        }
        void IList.RemoveAt(int index)
        {
            this.RemoveAt(index);
        }
        object IList.this[int index]
        {
            get
            {
                return this[index];
            }
            set
            {
                if (value is AlListBoxItem == false)
                {
                    throw new ArgumentException();
                }
                this[index] = value as AlListBoxItem;
            }
        }
        void ICollection.CopyTo(Array array, int index)
        {
            // The cast throws InvalidCastException when array is not an AlListBoxItem array.
            this.CopyTo((AlListBoxItem[])array, index);
        }
        int ICollection.Count
        {
            get { return this.Count; }
        }
        bool ICollection.IsSynchronized
        {
            get { return false; }
        }
        object ICollection.SyncRoot
        {
            // The collection itself is the lock object, and IsSynchronized reports false, so
            // callers sharing it across threads must lock on it themselves.
            get { return this; }
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
