/*
 * Presents the owning SubListBox's OldItems list as a typed collection of SubListBoxItem. It keeps
 * no storage of its own: each member forwards through Owner to OldItems, so changes made here are
 * the owner's changes. The typed public members carry the logic, and the explicit IList and
 * ICollection members type-check or convert object arguments before calling them. Only Add, Insert
 * and the object indexer setter refuse null or wrongly typed values.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace TorbeRo.DalriNor.ALListBox
{
    /// <summary>
    /// Serializable marks the type for runtime serialization, which covers the _owner field too;
    /// ListBindable(false) keeps the list from being offered as a binding source.
    /// </summary>
    [Serializable]
    [ListBindable(false)]
    public class SubListBoxItemCollection : IList
    {
        /// <summary>
        /// Every member dereferences this owner, so the collection is only usable while a non-null
        /// SubListBox was passed to the constructor.
        /// </summary>
        private SubListBox _owner;

        public SubListBoxItemCollection(SubListBox owner)
        {
            _owner = owner;
        }

        internal SubListBox Owner
        {
            get
            {
                return _owner;
            }
        }

        public SubListBoxItem this[int index]
        {
            get
            {
                // Yields null rather than throwing when the stored element is not a
                // SubListBoxItem.
                return this.Owner.OldItems[index] as SubListBoxItem;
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
        public int Add(SubListBoxItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            return this.Owner.OldItems.Add(item);
        }
        /// <summary>
        /// The source is an AlListBoxItemCollection, and foreach casts each of its elements to
        /// SubListBoxItem, so an element of another type throws InvalidCastException while earlier
        /// ones stay added.
        /// </summary>
        public void AddRange(AlListBoxItemCollection value)
        {
            foreach (SubListBoxItem item in value)
            {
                this.Add(item);
            }
        }
        public void AddRange(SubListBoxItem[] items)
        {
            // Passes the array to OldItems.AddRange whole, skipping the per-item null check of
            // Add.
            this.Owner.OldItems.AddRange(items);
        }
        public void Clear()
        {
            this.Owner.OldItems.Clear();
        }
        public bool Contains(SubListBoxItem item)
        {
            return this.Owner.OldItems.Contains(item);
        }
        public void CopyTo(SubListBoxItem[] destination, int arrayIndex)
        {
            this.Owner.OldItems.CopyTo(destination, arrayIndex);
        }
        public int IndexOf(SubListBoxItem item)
        {
            return this.Owner.OldItems.IndexOf(item);
        }
        public void Insert(int index, SubListBoxItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            this.Owner.OldItems.Insert(index, item);
        }
        public void Remove(SubListBoxItem item)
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
            // Null and other types fail the is test, so ArgumentException is thrown before the
            // typed Add runs.
            if (value is SubListBoxItem == false)
            {
                throw new ArgumentException();
            }
            return this.Add(value as SubListBoxItem);
        }
        void IList.Clear()
        {
            this.Clear();
        }
        bool IList.Contains(object value)
        {
            return this.Contains(value as SubListBoxItem);
        }
        int IList.IndexOf(object value)
        {
            // A value of another type turns into null through as, and the search is then made for
            // null.
            return this.IndexOf(value as SubListBoxItem);
        }
        void IList.Insert(int index, object value)
        {
            if (value is SubListBoxItem == false)
            {
                throw new ArgumentException();
            }
            this.Insert(index, value as SubListBoxItem);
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
            this.Remove(value as SubListBoxItem);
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
                // Same check as IList.Add; the typed indexer setter itself accepts any
                // SubListBoxItem, null included.
                if (value is SubListBoxItem == false)
                {
                    throw new ArgumentException();
                }
                this[index] = value as SubListBoxItem;
            }
        }
        void ICollection.CopyTo(Array array, int index)
        {
            // Throws InvalidCastException unless array is a SubListBoxItem array.
            this.CopyTo((SubListBoxItem[])array, index);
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
            // Locking on the collection is left to callers, as IsSynchronized reports false.
            get { return this; }
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
