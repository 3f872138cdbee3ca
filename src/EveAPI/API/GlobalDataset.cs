/*
 * A DataSet with one table of outposts keyed by stationID. Profile.Update fills it through
 * ApiClient.Replace, and callers look a station up with FindBystationID.
 */
using System;
using System.Data;

namespace EveAPI.API
{
    /// <summary>
    /// API data that belongs to no entity: the player-built stations (outposts).
    /// </summary>
    public class GlobalDataset : DataSet
    {
        public OutpostsDataTable Outposts { get; private set; }

        public GlobalDataset()
        {
            DataSetName = "GlobalDataset";
            Outposts = new OutpostsDataTable();
            Tables.Add(Outposts);
        }

        public class OutpostsDataTable : ApiTable<OutpostsRow>
        {
            public OutpostsDataTable()
                : base("Outposts", b => new OutpostsRow(b))
            {
                AddColumns("stationID", typeof(long), "stationName", typeof(string));
                // Rows.Find searches this key, and ApiClient.Replace has a second row with the
                // same stationID refused.
                PrimaryKey = new[] { Columns["stationID"] };
            }

            public OutpostsRow FindBystationID(long stationID)
            {
                // Rows.Find gives null when no row has that stationID, and the cast then passes
                // the null through.
                return (OutpostsRow)Rows.Find(stationID);
            }
        }

        public class OutpostsRow : DataRow
        {
            internal OutpostsRow(DataRowBuilder rb) : base(rb) { }
            public long stationID { get { return (long)this["stationID"]; } }
            public string stationName { get { return (string)this["stationName"]; } }
        }
    }
}
