/*
 * Holds the program's price data in memory as one DataSet of five typed tables: raw orders, the
 * time each type and region was last downloaded, daily history, the ordered default selections,
 * and the per-source price rows. Each table derives from a shared generic base that adds its
 * columns and hands out rows of its own row class. Each row class reads and writes its columns
 * through the DataRow indexer with a cast. Only PricesTable sets a primary key and column
 * defaults, so it is the only table here that can look a row up by key.
 */
using System;
using System.Data;

namespace Pricing
{
    /// <summary>
    /// Market orders, their download times, daily price history, the default price selections and
    /// the price rows per type, region and data source. Written by hand: only the tables, columns
    /// and members the program uses. Prices.LoadPrices and Prices.SavePrices keep it between runs.
    /// </summary>
    public class PricesDataSet : DataSet
    {
        /// <summary>
        /// Each table property is set once in the constructor and is the same object that sits in
        /// Tables, so code that reaches a table through either path sees the same rows.
        /// </summary>
        public OrdersDataTable Orders { get; private set; }
        public OrdersCacheTimeDataTable OrdersCacheTime { get; private set; }
        public PriceHistoryDataTable PriceHistory { get; private set; }
        public ItemTypeDefaultsDataTable ItemTypeDefaults { get; private set; }
        public PricesTableDataTable PricesTable { get; private set; }

        public PricesDataSet()
        {
            // DataSetName becomes the root element name when the set is written as XML.
            DataSetName = "PricesDataSet";
            Orders = new OrdersDataTable();
            OrdersCacheTime = new OrdersCacheTimeDataTable();
            PriceHistory = new PriceHistoryDataTable();
            ItemTypeDefaults = new ItemTypeDefaultsDataTable();
            PricesTable = new PricesTableDataTable();
            // AddRange fixes the order of the tables in Tables; two tables with the same name
            // would make it throw DuplicateNameException.
            Tables.AddRange(new DataTable[] { Orders, OrdersCacheTime, PriceHistory, ItemTypeDefaults, PricesTable });
        }

        /// <summary>
        /// The columns of these tables, and new rows.
        /// </summary>
        public abstract class PricesDataTable<TRow> : Core.Database.TypedTable<TRow> where TRow : DataRow
        {
            /// <summary>
            /// The create delegate turns a DataRowBuilder into the typed row; it is passed to the
            /// base class unchanged.
            /// </summary>
            protected PricesDataTable(string name, Func<DataRowBuilder, TRow> create)
                : base(name, create)
            {
            }

            /// <summary>
            /// Date columns are kept in UTC unless the mode says otherwise; a defaultValue is given to
            /// the columns a new row may leave unset.
            /// </summary>
            protected void AddColumn(string name, Type type, object defaultValue = null, DataSetDateTime mode = DataSetDateTime.Utc)
            {
                // Columns.Add throws DuplicateNameException if a column of that name already
                // exists, so each name may be added only once per table.
                DataColumn column = Columns.Add(name, type);
                // Without a default, a new row holds DBNull in the column, and the row class's
                // cast getter throws InvalidCastException until a value is set; a null
                // defaultValue therefore means no default, not a null default.
                if (defaultValue != null) column.DefaultValue = defaultValue;
                // The mode is applied only to DateTime columns; with Utc, a Local DateTime is
                // converted to UTC when it is stored.
                if (type == typeof(DateTime)) column.DateTimeMode = mode;
            }

            protected TRow NewTypedRow()
            {
                // The cast holds only if NewRow builds rows of TRow; a plain DataRow would make it
                // throw InvalidCastException.
                return (TRow)NewRow();
            }
        }

        public class OrdersDataTable : PricesDataTable<OrdersRow>
        {
            public OrdersDataTable()
                : base("Orders", b => new OrdersRow(b))
            {
                // Orders has no key and no defaults, so every column of a new row starts as
                // DBNull.
                AddColumn("orderID", typeof(long));
                AddColumn("typeID", typeof(int));
                AddColumn("regionID", typeof(long));
                AddColumn("stationID", typeof(long));
                AddColumn("systemID", typeof(long));
                AddColumn("bid", typeof(bool));
                AddColumn("price", typeof(decimal));
                AddColumn("volEntered", typeof(int));
                AddColumn("volRemaining", typeof(int));
                AddColumn("range", typeof(int));
                AddColumn("issued", typeof(DateTime));
                AddColumn("duration", typeof(int));
            }

            public void RemoveOrdersRow(OrdersRow row)
            {
                // Rows.Remove takes the row out at once, like Delete followed by AcceptChanges, so
                // no Deleted row is left behind for GetChanges to report.
                Rows.Remove(row);
            }
        }

        public class OrdersCacheTimeDataTable : PricesDataTable<OrdersCacheTimeRow>
        {
            public OrdersCacheTimeDataTable()
                : base("OrdersCacheTime", b => new OrdersCacheTimeRow(b))
            {
                // There is no key on typeID and regionID, so the table itself does not stop two
                // rows for the same pair.
                AddColumn("typeID", typeof(int));
                AddColumn("regionID", typeof(long));
                AddColumn("lastUpdated", typeof(DateTime));
            }
        }

        public class PriceHistoryDataTable : PricesDataTable<PriceHistoryRow>
        {
            public PriceHistoryDataTable()
                : base("PriceHistory", b => new PriceHistoryRow(b))
            {
                AddColumn("typeID", typeof(int));
                AddColumn("regionID", typeof(long));
                // A calendar day of the market, not an instant: no time zone conversion.
                AddColumn("date", typeof(DateTime), null, DataSetDateTime.Unspecified);
                AddColumn("average", typeof(decimal));
                AddColumn("maximum", typeof(decimal));
                AddColumn("minimum", typeof(decimal));
                // movement is a long, unlike the int volumes in Orders.
                AddColumn("movement", typeof(long));
            }
        }

        public class ItemTypeDefaultsDataTable : PricesDataTable<ItemTypeDefaultsRow>
        {
            public ItemTypeDefaultsDataTable()
                : base("ItemTypeDefaults", b => new ItemTypeDefaultsRow(b))
            {
                // There is no key here either: nothing keeps priorities unique for a type, and two
                // rows may share one.
                AddColumn("typeID", typeof(int));
                AddColumn("priority", typeof(int));
                AddColumn("name", typeof(string));
                AddColumn("regionID", typeof(long));
                AddColumn("pricingType", typeof(int));
            }

            public ItemTypeDefaultsRow NewItemTypeDefaultsRow()
            {
                // The row is detached: it has this table's columns but is in no table until
                // AddItemTypeDefaultsRow adds it.
                return NewTypedRow();
            }

            public void AddItemTypeDefaultsRow(ItemTypeDefaultsRow row)
            {
                // Adding a row that already belongs to a table throws ArgumentException.
                Rows.Add(row);
            }

            public void RemoveItemTypeDefaultsRow(ItemTypeDefaultsRow row)
            {
                Rows.Remove(row);
            }
        }

        public class PricesTableDataTable : PricesDataTable<PricesTableRow>
        {
            public PricesTableDataTable()
                : base("PricesTable", b => new PricesTableRow(b))
            {
                // These column names are capitalized, unlike those in the other four tables.
                AddColumn("TypeID", typeof(int));
                AddColumn("RegionID", typeof(long));
                AddColumn("DataSourceID", typeof(int));
                // The ten price columns default to 0m, so a new row reads 0 for any price it was
                // not given, while LastUpdated stays DBNull and its getter throws until it is set.
                foreach (string name in new[] { "BuyMean", "BuyHigh", "BuyLow", "BuyMedian", "BuyLast",
                                                "SellMean", "SellHigh", "SellLow", "SellMedian", "BuildCost" })
                    AddColumn(name, typeof(decimal), 0m);
                AddColumn("LastUpdated", typeof(DateTime));
                // Key order is DataSourceID, RegionID, TypeID. Setting the key makes the three
                // columns unique together and non-null, so a second row with, say, (1, 1, 34)
                // throws ConstraintException on Add, and a row missing any of the three throws
                // NoNullAllowedException.
                PrimaryKey = new[] { Columns["DataSourceID"], Columns["RegionID"], Columns["TypeID"] };
            }

            public PricesTableRow FindByDataSourceIDRegionIDTypeID(int DataSourceID, long RegionID, int TypeID)
            {
                // Values must come in key order; for example, (0, 2, 34) finds the manual Contract
                // row for type 34, and the method gives null when there is no such row.
                return (PricesTableRow)Rows.Find(new object[] { DataSourceID, RegionID, TypeID });
            }

            public PricesTableRow NewPricesTableRow()
            {
                return NewTypedRow();
            }

            public void AddPricesTableRow(PricesTableRow row)
            {
                // Set the three key columns before this call, because the key checks run when the
                // row is added.
                Rows.Add(row);
            }
        }

        // Row classes: one typed property per column, named as the column.
        public class OrdersRow : DataRow
        {
            /// <summary>
            /// The DataRowBuilder is supplied by the table when it makes the row, through the
            /// table's create delegate.
            /// </summary>
            internal OrdersRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// Each getter casts the stored object to the column type, so reading a column that
            /// still holds DBNull throws InvalidCastException.
            /// </summary>
            public long orderID { get { return (long)this["orderID"]; } set { this["orderID"] = value; } }
            public int typeID { get { return (int)this["typeID"]; } set { this["typeID"] = value; } }
            public long regionID { get { return (long)this["regionID"]; } set { this["regionID"] = value; } }
            public long stationID { get { return (long)this["stationID"]; } set { this["stationID"] = value; } }
            public long systemID { get { return (long)this["systemID"]; } set { this["systemID"] = value; } }
            /// <summary>
            /// True for a sell order (the reverse of the game's bid flag).
            /// </summary>
            public bool bid { get { return (bool)this["bid"]; } set { this["bid"] = value; } }
            public decimal price { get { return (decimal)this["price"]; } set { this["price"] = value; } }
            public int volEntered { get { return (int)this["volEntered"]; } set { this["volEntered"] = value; } }
            public int volRemaining { get { return (int)this["volRemaining"]; } set { this["volRemaining"] = value; } }
            public int range { get { return (int)this["range"]; } set { this["range"] = value; } }
            public DateTime issued { get { return (DateTime)this["issued"]; } set { this["issued"] = value; } }
            public int duration { get { return (int)this["duration"]; } set { this["duration"] = value; } }
            /// <summary>
            /// These three are the only Orders columns the row class can test for DBNull; check one
            /// before reading its property, or the cast throws.
            /// </summary>
            public bool IsregionIDNull() { return IsNull("regionID"); }
            public bool IsstationIDNull() { return IsNull("stationID"); }
            public bool IssystemIDNull() { return IsNull("systemID"); }
        }

        public class OrdersCacheTimeRow : DataRow
        {
            internal OrdersCacheTimeRow(DataRowBuilder rb) : base(rb) { }
            public int typeID { get { return (int)this["typeID"]; } set { this["typeID"] = value; } }
            public long regionID { get { return (long)this["regionID"]; } set { this["regionID"] = value; } }
            public DateTime lastUpdated { get { return (DateTime)this["lastUpdated"]; } set { this["lastUpdated"] = value; } }
        }

        public class PriceHistoryRow : DataRow
        {
            internal PriceHistoryRow(DataRowBuilder rb) : base(rb) { }
            public int typeID { get { return (int)this["typeID"]; } set { this["typeID"] = value; } }
            public long regionID { get { return (long)this["regionID"]; } set { this["regionID"] = value; } }
            public DateTime date { get { return (DateTime)this["date"]; } set { this["date"] = value; } }
            public decimal average { get { return (decimal)this["average"]; } set { this["average"] = value; } }
            public decimal maximum { get { return (decimal)this["maximum"]; } set { this["maximum"] = value; } }
            public decimal minimum { get { return (decimal)this["minimum"]; } set { this["minimum"] = value; } }
            public long movement { get { return (long)this["movement"]; } set { this["movement"] = value; } }
        }

        public class ItemTypeDefaultsRow : DataRow
        {
            internal ItemTypeDefaultsRow(DataRowBuilder rb) : base(rb) { }
            public int typeID { get { return (int)this["typeID"]; } set { this["typeID"] = value; } }
            /// <summary>
            /// 0 comes first in the list and wins.
            /// </summary>
            public int priority { get { return (int)this["priority"]; } set { this["priority"] = value; } }
            /// <summary>
            /// name reads with as, so an unset name gives null instead of throwing, unlike every
            /// other getter in these row classes.
            /// </summary>
            public string name { get { return this["name"] as string; } set { this["name"] = value; } }
            /// <summary>
            /// 0 stands for the current default region.
            /// </summary>
            public long regionID { get { return (long)this["regionID"]; } set { this["regionID"] = value; } }
            /// <summary>
            /// A PricingType value.
            /// </summary>
            public int pricingType { get { return (int)this["pricingType"]; } set { this["pricingType"] = value; } }
        }

        public class PricesTableRow : DataRow
        {
            internal PricesTableRow(DataRowBuilder rb) : base(rb) { }
            public int TypeID { get { return (int)this["TypeID"]; } set { this["TypeID"] = value; } }
            /// <summary>
            /// 1 is the whole universe, 2 the manual (Contract) prices.
            /// </summary>
            public long RegionID { get { return (long)this["RegionID"]; } set { this["RegionID"] = value; } }
            /// <summary>
            /// 0 for a manual row, 1 for a row computed from downloaded orders.
            /// </summary>
            public int DataSourceID { get { return (int)this["DataSourceID"]; } set { this["DataSourceID"] = value; } }
            public decimal BuyMean { get { return (decimal)this["BuyMean"]; } set { this["BuyMean"] = value; } }
            public decimal BuyHigh { get { return (decimal)this["BuyHigh"]; } set { this["BuyHigh"] = value; } }
            public decimal BuyLow { get { return (decimal)this["BuyLow"]; } set { this["BuyLow"] = value; } }
            public decimal BuyMedian { get { return (decimal)this["BuyMedian"]; } set { this["BuyMedian"] = value; } }
            public decimal BuyLast { get { return (decimal)this["BuyLast"]; } set { this["BuyLast"] = value; } }
            public decimal SellMean { get { return (decimal)this["SellMean"]; } set { this["SellMean"] = value; } }
            public decimal SellHigh { get { return (decimal)this["SellHigh"]; } set { this["SellHigh"] = value; } }
            public decimal SellLow { get { return (decimal)this["SellLow"]; } set { this["SellLow"] = value; } }
            public decimal SellMedian { get { return (decimal)this["SellMedian"]; } set { this["SellMedian"] = value; } }
            public decimal BuildCost { get { return (decimal)this["BuildCost"]; } set { this["BuildCost"] = value; } }
            /// <summary>
            /// LastUpdated has no default, so it must be set on each new row before it is read.
            /// </summary>
            public DateTime LastUpdated { get { return (DateTime)this["LastUpdated"]; } set { this["LastUpdated"] = value; } }
        }
    }
}
