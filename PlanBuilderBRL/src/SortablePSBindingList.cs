/*
 * Sorts like SortableBindingList, except that when both compared values parse as whole numbers
 * they are ordered numerically rather than as text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace PlanBuilderBRL
{
    public class SortablePSBindingList<T> : SortableBindingList<T>
    {
      protected override void ApplySortCore(PropertyDescriptor property,
                                      ListSortDirection direction)
      {
         // Captured and overwritten by the comparison delegate on each call; they are read only
         // after both parses in that same call succeed.
         Int32 test1 = 0;
         Int32 test2 = 0;

         List<T> items = this.Items as List<T>;

         Comparison<T> pc = delegate(T x, T y)
         {
            Boolean isInt32 = false;

            // The String casts throw for properties that are not strings; the empty catch swallows
            // that and leaves isInt32 false, so the general comparison runs instead.
            try
            {
               if ((property.GetValue(x) != null) && (property.GetValue(y) != null))
               {
                  if (Int32.TryParse((String)property.GetValue(x), out test1) &&
                      Int32.TryParse((String)property.GetValue(y), out test2))
                  {
                     isInt32 = true;
                  }
               }
            }
            catch
            {
            }

            // For example, "10" against "9" ascending gives 10.CompareTo(9) = 1, so "9" sorts
            // first; if either value is null or not a number, such as "10a", the comparison below
            // is used.
            if (isInt32)
            {
               //
               // Compare the test1 and test2 values
               //
               return (test1.CompareTo(test2) * (direction == ListSortDirection.Descending ? -1 : 1));
            }
            else
            {
               return (property.GetValue(x) != null
                     ? ((IComparable)property.GetValue(x)).CompareTo(property.GetValue(y))
                     * (direction == ListSortDirection.Descending ? -1 : 1)
                     : (property.GetValue(y) != null
                           ? ((IComparable)property.GetValue(y)).CompareTo(property.GetValue(x))
                                 * (direction == ListSortDirection.Descending ? 1 : -1)
                           : 0));
            }
         };

         if (property.PropertyType.GetInterface("IComparable") != null)
         {
            items.Sort(pc);
         }

         this.m_IsSorted = true;
         this.m_SortProperty = property;
         this.m_SortDirection = direction;
         this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
      }
    }
}
