using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

namespace EveMeep3Main
{
    /// <summary>
    /// Sorts a ListView by the text of one column, read as a number, a date or a string.
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        private int m_sortColumn = 0;
        private SortOrder m_order = SortOrder.None;
        private TypeCode m_useType = TypeCode.String;

        /// <summary>
        /// The sorter sets itself as the list's ListViewItemSorter; the pages read it back from there.
        /// </summary>
        public ListViewColumnSorter(ListView lv)
        {
            lv.ListViewItemSorter = this;
        }

        public int SortColumn
        {
            get { return m_sortColumn; }
            set { m_sortColumn = value; }
        }

        public SortOrder Order
        {
            get { return m_order; }
            set { m_order = value; }
        }

        /// <summary>
        /// Double, DateTime or String; any other value compares as String.
        /// </summary>
        public TypeCode UseType
        {
            get { return m_useType; }
            set { m_useType = value; }
        }

        public int Compare(object x, object y)
        {
            if (m_order == SortOrder.None) return 0;
            string a = ColumnText(x as ListViewItem);
            string b = ColumnText(y as ListViewItem);
            int result;
            switch (m_useType)
            {
                case TypeCode.Double:
                    result = CompareNumbers(a, b);
                    break;
                case TypeCode.DateTime:
                    result = CompareDates(a, b);
                    break;
                default:
                    result = string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);
                    break;
            }
            return m_order == SortOrder.Descending ? -result : result;
        }

        private string ColumnText(ListViewItem item)
        {
            if (item == null || m_sortColumn < 0 || m_sortColumn >= item.SubItems.Count) return "";
            return item.SubItems[m_sortColumn].Text ?? "";
        }

        /// <summary>
        /// Group separators are stripped first, so "1,234.50" reads as 1234.5. Text that is no
        /// number sorts before every number.
        /// </summary>
        private static int CompareNumbers(string a, string b)
        {
            double da, db;
            bool okA = ParseNumber(a, out da);
            bool okB = ParseNumber(b, out db);
            if (okA && okB) return da.CompareTo(db);
            if (okA != okB) return okA ? 1 : -1;
            return string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);
        }

        private static bool ParseNumber(string s, out double value)
        {
            NumberFormatInfo nfi = CultureInfo.CurrentCulture.NumberFormat;
            string plain = s.Replace(nfi.NumberGroupSeparator, "").Trim();
            return double.TryParse(plain, NumberStyles.Float, nfi, out value);
        }

        /// <summary>
        /// Text that is no date sorts before every date.
        /// </summary>
        private static int CompareDates(string a, string b)
        {
            DateTime da, db;
            bool okA = DateTime.TryParse(a, out da);
            bool okB = DateTime.TryParse(b, out db);
            if (okA && okB) return da.CompareTo(db);
            if (okA != okB) return okA ? 1 : -1;
            return string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
