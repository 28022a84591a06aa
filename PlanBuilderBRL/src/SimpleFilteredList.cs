/*
 * Keeps two lists in step. Inserts, removals and clears made through the binding list also change
 * UnfilteredList. Setting Filter rebuilds the visible items from UnfilteredList, and m_Filtering
 * keeps the overrides from touching it during that rebuild.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace PlanBuilderBRL
{
    /// <summary>
    /// A binding list that a BindingSource can filter. UnfilteredList keeps every item; the list
    /// itself shows the items that match Filter, written as "property = 'value'" (see
    /// ConvertUtil.QuoteIt). An empty or null Filter shows every item.
    /// </summary>
    public class SimpleFilteredList<T> : BindingList<T>, IBindingListView
    {
        private readonly List<T> m_UnfilteredList = new List<T>();
        private string m_Filter = null;
        /// <summary>
        /// Set only inside the Filter setter.
        /// </summary>
        private bool m_Filtering = false;

        public List<T> UnfilteredList
        {
            get { return m_UnfilteredList; }
        }

        public string Filter
        {
            get { return m_Filter; }
            set
            {
                m_Filter = value;
                m_Filtering = true;
                // Change events are held back during the rebuild, and ResetBindings then raises a
                // single reset. Matches are appended in UnfilteredList order.
                RaiseListChangedEvents = false;
                base.ClearItems();
                foreach (T item in m_UnfilteredList.Where(Matches))
                {
                    base.InsertItem(Count, item);
                }
                RaiseListChangedEvents = true;
                m_Filtering = false;
                ResetBindings();
            }
        }

        private bool Matches(T item)
        {
            if (string.IsNullOrEmpty(m_Filter))
            {
                return true;
            }
            // Example: "Name = 'Bob'" gives the property Name, found ignoring case, and the value
            // Bob after spaces and quotes are trimmed. A filter with no '=' or an unknown property
            // matches nothing.
            string[] parts = m_Filter.Split(new[] { '=' }, 2);
            PropertyDescriptor property = TypeDescriptor.GetProperties(typeof(T)).Find(parts[0].Trim(), true);
            if (property == null || parts.Length < 2)
            {
                return false;
            }
            object value = property.GetValue(item);
            // The comparison is ordinal and case-sensitive; a null property value becomes an empty
            // string.
            return string.Equals(Convert.ToString(value), parts[1].Trim().Trim('\''));
        }

        protected override void InsertItem(int index, T item)
        {
            if (!m_Filtering)
            {
                // A new item is appended to UnfilteredList whatever its visible index. It stays
                // visible even if it fails Filter, until Filter is set again.
                m_UnfilteredList.Add(item);
            }
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            if (!m_Filtering)
            {
                // Removes the first equal item from UnfilteredList.
                m_UnfilteredList.Remove(this[index]);
            }
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            if (!m_Filtering)
            {
                // Clearing outside a rebuild drops hidden items too.
                m_UnfilteredList.Clear();
            }
            base.ClearItems();
        }

        public void RemoveFilter()
        {
            Filter = null;
        }

        public bool SupportsFiltering
        {
            get { return true; }
        }

        public bool SupportsAdvancedSorting
        {
            get { return false; }
        }

        public ListSortDescriptionCollection SortDescriptions
        {
            get { return null; }
        }

        public void ApplySort(ListSortDescriptionCollection sorts)
        {
            throw new NotSupportedException();
        }
    }
}
