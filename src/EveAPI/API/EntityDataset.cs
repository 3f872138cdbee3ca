/*
 * Holds what the game's API returned for one character or corporation in six typed tables. Each
 * table is an ApiTable, and through it a TypedTable, so every row comes out as its own row class.
 * A table's constructor declares its columns as name-and-type pairs through AddColumns. Four of
 * the tables also set a one-column primary key, and Assets and MemberTracking offer a FindBy
 * lookup on it. The journal's Where and RowList together make a filter followed by a descending
 * sort end in a ready list. Rows are read through typed properties, and three Is...Null methods
 * guard the columns that can be empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace EveAPI.API
{
    /// <summary>
    /// What the game's API says about one character or corporation. Written by hand: only the
    /// tables, columns and finders the program uses. Columns are filled from the API row attributes
    /// of the same name; accountKey of the journal, regionID and expired of the orders are derived.
    /// </summary>
    public class EntityDataset : DataSet
    {
        public WalletDataTable Wallet { get; private set; }
        public WalletJournalDataTable WalletJournal { get; private set; }
        public CriusIndustryDataTable CriusIndustry { get; private set; }
        public OrdersDataTable Orders { get; private set; }
        public AssetsDataTable Assets { get; private set; }
        public MemberTrackingDataTable MemberTracking { get; private set; }

        public EntityDataset()
        {
            DataSetName = "EntityDataset";
            Wallet = new WalletDataTable();
            WalletJournal = new WalletJournalDataTable();
            CriusIndustry = new CriusIndustryDataTable();
            Orders = new OrdersDataTable();
            Assets = new AssetsDataTable();
            MemberTracking = new MemberTrackingDataTable();
            Tables.AddRange(new DataTable[] { Wallet, WalletJournal, CriusIndustry, Orders, Assets, MemberTracking });
        }

        public class WalletDataTable : ApiTable<WalletRow>
        {
            public WalletDataTable()
                : base("Wallet", b => new WalletRow(b))
            {
                // No primary key, so rows are reached only by index or enumeration, and two rows
                // may share an accountKey.
                AddColumns("accountKey", typeof(int), "balance", typeof(decimal), "description", typeof(string));
            }
        }

        public class WalletJournalDataTable : ApiTable<WalletJournalRow>
        {
            public WalletJournalDataTable()
                : base("WalletJournal", b => new WalletJournalRow(b))
            {
                // No primary key here either, so nothing makes refID unique within the table.
                AddColumns("accountKey", typeof(int), "refID", typeof(long), "date", typeof(DateTime),
                    "amount", typeof(decimal), "balance", typeof(decimal), "reason", typeof(string));
            }

            /// <summary>
            /// Filters into a list rather than a lazy query: the balance chart binds the sorted
            /// result, and Mono's BindingSource resets the enumerator of what it is given, which a
            /// lazy sorted query does not support.
            /// </summary>
            public RowList<WalletJournalRow> Where(Func<WalletJournalRow, bool> predicate)
            {
                // Calls Enumerable.Where as a static method; written as this.Where it would bind
                // to this method again and recurse until the stack overflows. The matching rows
                // are copied at call time, so later changes to the table are not in the result.
                // Instance methods win over extension methods, so
                // journal.Where(p).OrderByDescending(k) picks this method and then RowList's
                // method, and ends in a List.
                return new RowList<WalletJournalRow>(Enumerable.Where(this, predicate));
            }
        }

        public class CriusIndustryDataTable : ApiTable<CriusIndustryRow>
        {
            public CriusIndustryDataTable()
                : base("CriusIndustry", b => new CriusIndustryRow(b))
            {
                AddColumns("jobID", typeof(long), "installerID", typeof(int), "solarSystemID", typeof(long),
                    "activityID", typeof(int), "blueprintID", typeof(long), "blueprintTypeID", typeof(int),
                    "blueprintLocationID", typeof(long), "outputLocationID", typeof(long), "runs", typeof(int),
                    "startDate", typeof(DateTime), "endDate", typeof(DateTime), "completedCharacterID", typeof(int),
                    "successfulRuns", typeof(int));
                // The key on jobID keeps jobs unique and lets Rows.Find work, although this class
                // has no finder of its own.
                PrimaryKey = new[] { Columns["jobID"] };
            }
        }

        public class OrdersDataTable : ApiTable<OrdersRow>
        {
            public OrdersDataTable()
                : base("Orders", b => new OrdersRow(b))
            {
                AddColumns("orderID", typeof(long), "charID", typeof(int), "stationID", typeof(long),
                    "volEntered", typeof(int), "volRemaining", typeof(int), "orderState", typeof(int),
                    "typeID", typeof(int), "price", typeof(decimal), "bid", typeof(int),
                    "regionID", typeof(long), "expired", typeof(bool));
                // regionID and expired have no DefaultValue, so they stay DBNull until they are
                // set for each row. IsexpiredNull tests for that case.
                PrimaryKey = new[] { Columns["orderID"] };
            }
        }

        public class AssetsDataTable : ApiTable<AssetsRow>
        {
            public AssetsDataTable()
                : base("Assets", b => new AssetsRow(b))
            {
                AddColumns("itemID", typeof(long), "locationID", typeof(long), "typeID", typeof(int), "quantity", typeof(int));
                // itemID is the key that FindByitemID searches. locationID can be empty; see
                // IslocationIDNull.
                PrimaryKey = new[] { Columns["itemID"] };
            }

            public AssetsRow FindByitemID(long itemID)
            {
                // Gives null when no asset has this ID. Find depends on the primary key set in the
                // constructor.
                return (AssetsRow)Rows.Find(itemID);
            }
        }

        public class MemberTrackingDataTable : ApiTable<MemberTrackingRow>
        {
            public MemberTrackingDataTable()
                : base("MemberTracking", b => new MemberTrackingRow(b))
            {
                AddColumns("characterID", typeof(int), "name", typeof(string));
                PrimaryKey = new[] { Columns["characterID"] };
            }

            public MemberTrackingRow FindBycharacterID(int characterID)
            {
                // Gives null when no row has this characterID.
                return (MemberTrackingRow)Rows.Find(characterID);
            }
        }

        // Row classes: one typed property per column, named as the column.
        public class WalletRow : DataRow
        {
            internal WalletRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// Value-type getters unbox the stored value and throw InvalidCastException when the
            /// cell is DBNull. The cast type must equal the column type given to AddColumns,
            /// because unboxing a boxed long as int also throws.
            /// </summary>
            public int accountKey { get { return (int)this["accountKey"]; } }
            public decimal balance { get { return (decimal)this["balance"]; } }
            /// <summary>
            /// The direct cast throws on DBNull, so callers check IsdescriptionNull first.
            /// </summary>
            public string description { get { return (string)this["description"]; } }
            public bool IsdescriptionNull() { return IsNull("description"); }
        }

        public class WalletJournalRow : DataRow
        {
            internal WalletJournalRow(DataRowBuilder rb) : base(rb) { }
            public int accountKey { get { return (int)this["accountKey"]; } }
            public long refID { get { return (long)this["refID"]; } }
            public DateTime date { get { return (DateTime)this["date"]; } }
            public decimal amount { get { return (decimal)this["amount"]; } }
            public decimal balance { get { return (decimal)this["balance"]; } }
            /// <summary>
            /// Unlike the other string getters, an empty reason reads as an empty string instead of
            /// throwing.
            /// </summary>
            public string reason { get { return IsNull("reason") ? "" : (string)this["reason"]; } }
        }

        public class CriusIndustryRow : DataRow
        {
            internal CriusIndustryRow(DataRowBuilder rb) : base(rb) { }
            public long jobID { get { return (long)this["jobID"]; } }
            public int installerID { get { return (int)this["installerID"]; } }
            public long solarSystemID { get { return (long)this["solarSystemID"]; } }
            public int activityID { get { return (int)this["activityID"]; } }
            public long blueprintID { get { return (long)this["blueprintID"]; } }
            public int blueprintTypeID { get { return (int)this["blueprintTypeID"]; } }
            public long blueprintLocationID { get { return (long)this["blueprintLocationID"]; } }
            public long outputLocationID { get { return (long)this["outputLocationID"]; } }
            public int runs { get { return (int)this["runs"]; } }
            public DateTime startDate { get { return (DateTime)this["startDate"]; } }
            public DateTime endDate { get { return (DateTime)this["endDate"]; } }
            public int completedCharacterID { get { return (int)this["completedCharacterID"]; } }
            public int successfulRuns { get { return (int)this["successfulRuns"]; } }
        }

        public class OrdersRow : DataRow
        {
            internal OrdersRow(DataRowBuilder rb) : base(rb) { }
            public long orderID { get { return (long)this["orderID"]; } }
            public int charID { get { return (int)this["charID"]; } }
            public long stationID { get { return (long)this["stationID"]; } }
            public int volEntered { get { return (int)this["volEntered"]; } }
            public int volRemaining { get { return (int)this["volRemaining"]; } }
            public int orderState { get { return (int)this["orderState"]; } }
            public int typeID { get { return (int)this["typeID"]; } }
            public decimal price { get { return (decimal)this["price"]; } }
            public int bid { get { return (int)this["bid"]; } }
            public long regionID { get { return (long)this["regionID"]; } }
            /// <summary>
            /// Throws while the cell is still DBNull; IsexpiredNull tells whether the value has
            /// been set.
            /// </summary>
            public bool expired { get { return (bool)this["expired"]; } }
            public bool IsexpiredNull() { return IsNull("expired"); }
        }

        public class AssetsRow : DataRow
        {
            internal AssetsRow(DataRowBuilder rb) : base(rb) { }
            public long itemID { get { return (long)this["itemID"]; } }
            /// <summary>
            /// Check IslocationIDNull first, because unboxing an empty cell as long throws.
            /// </summary>
            public long locationID { get { return (long)this["locationID"]; } }
            public int typeID { get { return (int)this["typeID"]; } }
            public int quantity { get { return (int)this["quantity"]; } }
            public bool IslocationIDNull() { return IsNull("locationID"); }
        }

        public class MemberTrackingRow : DataRow
        {
            internal MemberTrackingRow(DataRowBuilder rb) : base(rb) { }
            public int characterID { get { return (int)this["characterID"]; } }
            /// <summary>
            /// Throws InvalidCastException when name is DBNull, since this getter has no null
            /// check.
            /// </summary>
            public string name { get { return (string)this["name"]; } }
        }
    }

    /// <summary>
    /// Rows kept in a list, so that sorting them again gives a list (see WalletJournal.Where).
    /// </summary>
    public class RowList<TRow> : List<TRow>
    {
        /// <summary>
        /// Copies the rows into the list once; the list does not follow later changes to the table.
        /// </summary>
        public RowList(IEnumerable<TRow> rows) : base(rows) { }

        public List<TRow> OrderByDescending<TKey>(Func<TRow, TKey> key)
        {
            // A stable descending sort into a new plain List, so rows with equal keys keep their
            // filtered order, and the RowList itself stays unsorted. Example: rows a, b and c with
            // dates 3, 1 and 3 come out as a, c, b.
            return Enumerable.OrderByDescending(this, key).ToList();
        }
    }

    /// <summary>
    /// The columns of the API tables and their row indexer.
    /// </summary>
    public abstract class ApiTable<TRow> : Core.Database.TypedTable<TRow> where TRow : DataRow
    {
        protected ApiTable(string name, Func<DataRowBuilder, TRow> create)
            : base(name, create)
        {
        }

        /// <summary>Pairs of column name and type.</summary>
        protected void AddColumns(params object[] nameTypePairs)
        {
            // Steps by two, reading the name at i and the type at i+1, so ("runs", typeof(int),
            // "date", typeof(DateTime)) makes two columns. An odd count throws
            // IndexOutOfRangeException at the last name, and an entry of the wrong kind throws
            // InvalidCastException. Columns added before the throw remain. The columns keep the
            // default Element mapping.
            for (int i = 0; i < nameTypePairs.Length; i += 2)
                Columns.Add((string)nameTypePairs[i], (Type)nameTypePairs[i + 1]);
        }

        /// <summary>
        /// Gives the typed row at that position in Rows, so callers can write table[0].balance. An
        /// index outside 0 to Count minus 1 throws IndexOutOfRangeException.
        /// </summary>
        public TRow this[int index] { get { return (TRow)Rows[index]; } }
    }
}
