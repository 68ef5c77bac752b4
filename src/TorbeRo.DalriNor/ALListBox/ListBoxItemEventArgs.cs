/*
 * Carries the zero-based index of a clicked row from the list boxes' ItemClick event to its
 * handlers.
 */
using System;

namespace TorbeRo.DalriNor.ALListBox
{
    public class ListBoxItemEventArgs : EventArgs
    {
        /// <summary>
        /// Holds a row index, not the item itself; handlers look the item up through Items.
        /// </summary>
        private int _listBoxItem;
        public ListBoxItemEventArgs(int listBoxItem)
        {
            this._listBoxItem = listBoxItem;
        }
        /// <summary>
        /// 被设置为选中或取消选中的项目。
        /// </summary>
        public int ListBoxItem
        {
            get
            {
                return this._listBoxItem;
            }
        }
    }
}
