/*
 * Orders standingItem values for sorting, by name when SortColumn is 0 and by standing for any
 * other column, reversed for descending order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;

namespace EveMeep3Main
{
    public class StandingComparer : IComparer<standingItem>
    {
        private int ColumnToSort;
        private SortOrder OrderOfSort;
        private CaseInsensitiveComparer ObjectCompare;
        public StandingComparer()
        {
            OrderOfSort = SortOrder.None;
            ObjectCompare = new CaseInsensitiveComparer(Application.CurrentCulture);
        }
        public int Compare(standingItem x, standingItem y)
        {
            int compareResult;
            // Names use string.CompareTo, which follows the current culture; standings compare the
            // doubles numerically.
            if (ColumnToSort == 0)
            {
                compareResult = x.name.CompareTo(y.name);
            }
            else
            {
                compareResult = x.standing.CompareTo(y.standing);
            }
            // Ascending and None both keep the natural order; only Descending negates it.
            if (OrderOfSort == SortOrder.Descending)
                return (-compareResult);
            else
                return (compareResult);
        }

        public int SortColumn
        {
            set
            {
                ColumnToSort = value;
            }
            get
            {
                return ColumnToSort;
            }
        }
        public SortOrder Order
        {
            set
            {
                OrderOfSort = value;
            }
            get
            {
                return OrderOfSort;
            }
        }
    }
}
