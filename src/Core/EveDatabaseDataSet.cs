/*
 * Defines the in-memory tables for the static game data and the base class that makes their rows
 * typed. A TypedTable subclass hands its table name and a row factory to the base. DataTable then
 * calls NewRowFromBuilder for every row it creates, including while ReadXml fills the tables, so
 * each row is the subclass's own row type. Each table's constructor declares its columns, marks
 * each one as an XML attribute or element, and sets a one-column primary key that its FindBy
 * method searches. The data set adds all five tables in its constructor, so they exist before
 * ReadXml reads any data.
 */
using System;
using System.Data;

namespace Core.Database
{
    /// <summary>
    /// Common part of the hand-written typed tables: the table name and the row factory.
    /// </summary>
    public abstract class TypedTable<TRow> : TypedTableBase<TRow> where TRow : DataRow
    {
        /// <summary>
        /// Builds a row of the concrete type from the builder that DataTable supplies. A factory
        /// delegate is needed because the row constructors are internal and take a DataRowBuilder,
        /// which a new() constraint cannot express.
        /// </summary>
        private readonly Func<DataRowBuilder, TRow> m_create;

        protected TypedTable(string name, Func<DataRowBuilder, TRow> create)
        {
            // ReadXml matches XML elements to tables by this name, so it must equal the element
            // name of the rows in the data file.
            TableName = name;
            m_create = create;
        }

        /// <summary>
        /// Every row the table creates comes through here. Without it, rows would be plain DataRow,
        /// and both the cast in FindByKey and the typed enumeration of TypedTableBase would throw
        /// InvalidCastException.
        /// </summary>
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return m_create(builder);
        }

        /// <summary>
        /// Reports TRow as the row type, which matches what NewRowFromBuilder returns.
        /// </summary>
        protected override Type GetRowType()
        {
            return typeof(TRow);
        }
    }

    /// <summary>
    /// The static game data (item types, blueprints, regions, solar systems, stations), read with
    /// ReadXml from the data file that CoreClass names. Written by hand: only the tables, columns and
    /// finders the program uses.
    /// </summary>
    public class EveDatabaseDataSet : DataSet
    {
        public invTypesDataTable invTypes { get; private set; }
        public invBlueprintTypesDataTable invBlueprintTypes { get; private set; }
        public mapRegionsDataTable mapRegions { get; private set; }
        public mapSolarSystemsDataTable mapSolarSystems { get; private set; }
        public staStationsDataTable staStations { get; private set; }

        public EveDatabaseDataSet()
        {
            DataSetName = "EveDatabaseDataSet";
            invTypes = new invTypesDataTable();
            invBlueprintTypes = new invBlueprintTypesDataTable();
            mapRegions = new mapRegionsDataTable();
            mapSolarSystems = new mapSolarSystemsDataTable();
            staStations = new staStationsDataTable();
            // The tables must be in the Tables collection before ReadXml runs, because with
            // IgnoreSchema only tables and columns the set already holds are filled.
            Tables.AddRange(new DataTable[] { invTypes, invBlueprintTypes, mapRegions, mapSolarSystems, staStations });
        }

        /// <summary>
        /// The columns of these tables: key and name columns
        /// are XML attributes of a row element; descriptions are child elements so they can hold
        /// markup in CDATA.
        /// </summary>
        public abstract class EveDataTable<TRow> : TypedTable<TRow> where TRow : DataRow
        {
            protected EveDataTable(string name, Func<DataRowBuilder, TRow> create)
                : base(name, create)
            {
            }

            protected void AddColumn(string name, Type type, bool element = false)
            {
                // An attribute column is read from an attribute of the row element, and an element
                // column is read from a child element of that name.
                Columns.Add(name, type).ColumnMapping = element ? MappingType.Element : MappingType.Attribute;
            }

            protected TRow FindByKey(object key)
            {
                // Searches the table's primary key and gives null when no row has the key, since
                // casting null leaves null. Every table here sets its key in its constructor,
                // which Find requires.
                return (TRow)Rows.Find(key);
            }
        }

        public class invTypesDataTable : EveDataTable<invTypesRow>
        {
            public invTypesDataTable()
                : base("invTypes", b => new invTypesRow(b))
            {
                AddColumn("typeID", typeof(int));
                AddColumn("typeName", typeof(string));
                AddColumn("description", typeof(string), true);
                // Makes typeID unique within the table and is the column that FindBytypeID
                // searches.
                PrimaryKey = new[] { Columns["typeID"] };
            }

            public invTypesRow FindBytypeID(int typeID)
            {
                return FindByKey(typeID);
            }
        }

        public class invBlueprintTypesDataTable : EveDataTable<invBlueprintTypesRow>
        {
            public invBlueprintTypesDataTable()
                : base("invBlueprintTypes", b => new invBlueprintTypesRow(b))
            {
                AddColumn("blueprintTypeID", typeof(int));
                AddColumn("productTypeID", typeof(int));
                AddColumn("techLevel", typeof(int));
                // Keyed by the blueprint's own type ID, so a lookup with any type ID tells whether
                // that type is a blueprint in the data file.
                PrimaryKey = new[] { Columns["blueprintTypeID"] };
            }

            public invBlueprintTypesRow FindByblueprintTypeID(int blueprintTypeID)
            {
                return FindByKey(blueprintTypeID);
            }
        }

        public class mapRegionsDataTable : EveDataTable<mapRegionsRow>
        {
            public mapRegionsDataTable()
                : base("mapRegions", b => new mapRegionsRow(b))
            {
                AddColumn("regionID", typeof(long));
                AddColumn("regionName", typeof(string));
                PrimaryKey = new[] { Columns["regionID"] };
            }

            public mapRegionsRow FindByregionID(long regionID)
            {
                return FindByKey(regionID);
            }
        }

        public class mapSolarSystemsDataTable : EveDataTable<mapSolarSystemsRow>
        {
            public mapSolarSystemsDataTable()
                : base("mapSolarSystems", b => new mapSolarSystemsRow(b))
            {
                AddColumn("solarSystemID", typeof(long));
                AddColumn("solarSystemName", typeof(string));
                // regionID repeats across many systems and is not a key. No relation ties it to
                // mapRegions, so nothing checks that the region exists.
                AddColumn("regionID", typeof(long));
                PrimaryKey = new[] { Columns["solarSystemID"] };
            }

            public mapSolarSystemsRow FindBysolarSystemID(long solarSystemID)
            {
                return FindByKey(solarSystemID);
            }
        }

        public class staStationsDataTable : EveDataTable<staStationsRow>
        {
            public staStationsDataTable()
                : base("staStations", b => new staStationsRow(b))
            {
                AddColumn("stationID", typeof(long));
                AddColumn("stationName", typeof(string));
                // Each station stores both its solar system and its region, so finding its region
                // needs no second lookup through mapSolarSystems.
                AddColumn("solarSystemID", typeof(long));
                AddColumn("regionID", typeof(long));
                PrimaryKey = new[] { Columns["stationID"] };
            }

            public staStationsRow FindBystationID(long stationID)
            {
                return FindByKey(stationID);
            }
        }

        // Row classes: one typed property per column, named as the column. A missing string reads
        // as null.
        public class invTypesRow : DataRow
        {
            internal invTypesRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// Unboxes the stored value, so a row whose element lacks typeID throws
            /// InvalidCastException here, because DBNull is no int. The cast type must match the
            /// type given to AddColumn, since unboxing a boxed long as int also throws.
            /// </summary>
            public int typeID { get { return (int)this["typeID"]; } }
            public string typeName { get { return this["typeName"] as string; } }
            public string description { get { return this["description"] as string; } }
        }

        public class invBlueprintTypesRow : DataRow
        {
            internal invBlueprintTypesRow(DataRowBuilder rb) : base(rb) { }
            public int blueprintTypeID { get { return (int)this["blueprintTypeID"]; } }
            public int productTypeID { get { return (int)this["productTypeID"]; } }
            public int techLevel { get { return (int)this["techLevel"]; } }
        }

        public class mapRegionsRow : DataRow
        {
            internal mapRegionsRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// Cast as long because the column was added as long. The same unboxing rule applies to
            /// every ID getter below.
            /// </summary>
            public long regionID { get { return (long)this["regionID"]; } }
            public string regionName { get { return this["regionName"] as string; } }
        }

        public class mapSolarSystemsRow : DataRow
        {
            internal mapSolarSystemsRow(DataRowBuilder rb) : base(rb) { }
            public long solarSystemID { get { return (long)this["solarSystemID"]; } }
            public string solarSystemName { get { return this["solarSystemName"] as string; } }
            public long regionID { get { return (long)this["regionID"]; } }
        }

        public class staStationsRow : DataRow
        {
            internal staStationsRow(DataRowBuilder rb) : base(rb) { }
            public long stationID { get { return (long)this["stationID"]; } }
            public string stationName { get { return this["stationName"] as string; } }
            /// <summary>
            /// Like the key getters, solarSystemID and regionID throw when their attribute was
            /// absent from the file.
            /// </summary>
            public long solarSystemID { get { return (long)this["solarSystemID"]; } }
            public long regionID { get { return (long)this["regionID"]; } }
        }
    }
}
