/*
 * Adds single-property sorting to BindingList. ApplySortCore sorts the underlying list in place
 * and records the property and direction, and the Core overrides report that state back to
 * BindingList. After sorting, a Reset event makes listeners reload every row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace PlanBuilderBRL
{
    public class SortableBindingList<T> : System.ComponentModel.BindingList<T>
    {
      protected bool m_IsSorted = false;
      protected PropertyDescriptor m_SortProperty;
      protected ListSortDirection m_SortDirection;

      protected override void ApplySortCore(PropertyDescriptor property,
                                      ListSortDirection direction)
      {
         List<T> items = this.Items as List<T>;

         // Nulls sort first when ascending and last when descending. For example, with x null and
         // y "b" ascending, "b".CompareTo(null) returns 1, which times -1 gives -1, so x comes
         // first; two nulls compare equal.
         Comparison<T> pc = delegate(T x, T y)
         {
            return (property.GetValue(x) != null 
                  ? ((IComparable)property.GetValue(x)).CompareTo(property.GetValue(y)) 
                  * (direction == ListSortDirection.Descending ? -1 : 1)
                  : (property.GetValue(y) != null
                        ? ((IComparable)property.GetValue(y)).CompareTo(property.GetValue(x))
                              * (direction == ListSortDirection.Descending ? 1 : -1)
                        : 0));
         };

         // Property types without IComparable keep their current order, but the sort is still
         // recorded and reported below.
         if (property.PropertyType.GetInterface("IComparable") != null)
         {
            items.Sort(pc);
         }

         this.m_IsSorted = true;
         this.m_SortProperty = property;
         this.m_SortDirection = direction;
         // A bound grid shows the new order only once it is told the list was reset.
         this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
      }

      /// <summary>
      /// Only clears the flag; the items keep the order from the last sort.
      /// </summary>
      protected override void RemoveSortCore()
      {
         this.m_IsSorted = false;
      }

      protected override bool SupportsSortingCore
      {
         get
         {
            return true;
         }
      }

      protected override bool IsSortedCore
      {
         get
         {
            return this.m_IsSorted;
         }
      }

      protected override ListSortDirection SortDirectionCore
      {
         get
         {
            return this.m_SortDirection;
         }
      }

      protected override PropertyDescriptor SortPropertyCore
      {
         get
         {
            return this.m_SortProperty;
         }
      }
    }
}
