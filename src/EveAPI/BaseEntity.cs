using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

using Core;
using EveAPI.API;

namespace EveAPI
{
    /// <summary>
    /// A character or corporation of a profile, with the API key that reads its data.
    /// </summary>
    public abstract class BaseEntity
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; }
        public int DispOrder { get; set; }
        public int KeyID { get; set; }
        public string VCode { get; set; }

        private readonly EntityDataset m_api = new EntityDataset();
        public EntityDataset API { get { return m_api; } }

        /// <summary>
        /// The portrait in the images folder: ID.png, else ID.jpg (which may not exist either).
        /// </summary>
        public string ImagePath
        {
            get
            {
                string png = Path.Combine(CoreClass.Pathing.getImagePath(), ID + ".png");
                return File.Exists(png) ? png : Path.ChangeExtension(png, ".jpg");
            }
        }

        public static int CompareBaseEntitiesByDispOrder(BaseEntity x, BaseEntity y)
        {
            int c = x.DispOrder.CompareTo(y.DispOrder);
            return c != 0 ? c : string.Compare(x.Name, y.Name, StringComparison.CurrentCulture);
        }

        /// <summary>"char" or "corp": the API path prefix.</summary>
        protected abstract string Scope { get; }

        protected virtual string Query
        {
            get { return "keyID=" + KeyID + "&vCode=" + Uri.EscapeDataString(VCode ?? ""); }
        }

        protected List<XElement> GetRows(string endpoint, string query)
        {
            return ApiClient.GetRows(this, Name, Scope + "/" + endpoint + ".xml.aspx", query);
        }

        /// <summary>
        /// Reads every table from the API. A table whose download fails keeps its rows; when the
        /// balances fail (a wrong key, no server) the rest is not asked for, and false is returned.
        /// </summary>
        internal virtual bool Update()
        {
            List<XElement> rows = GetRows("AccountBalance", Query);
            if (rows == null || !ApiClient.Replace(API.Wallet, this, Name, rows))
                return false;

            foreach (int key in API.Wallet.Select(w => w.accountKey).ToList())
            {
                rows = GetRows("WalletJournal", Query + "&accountKey=" + key);
                if (rows != null)
                    ApiClient.Replace(API.WalletJournal, this, Name, rows, (r, e) => r["accountKey"] = key, r => r.accountKey == key);
            }

            rows = GetRows("IndustryJobs", Query);
            if (rows != null && ApiClient.Replace(API.CriusIndustry, this, Name, rows))
                ScienceIndustry.RaiseScienceIndustryUpdatedEvent(this);

            rows = GetRows("MarketOrders", Query);
            if (rows != null)
                ApiClient.Replace(API.Orders, this, Name, rows, (r, e) =>
                {
                    var station = CoreClass.EveDataset.staStations.FindBystationID((long)r["stationID"]);
                    r["regionID"] = station != null ? station.regionID : 0L;
                    // Only open orders (state 0) have no expired value.
                    if ((int)r["orderState"] != 0)
                        r["expired"] = true;
                });

            rows = GetRows("AssetList", Query);
            if (rows != null)
            {
                // Contents of containers are flattened: their location is the container's item.
                List<XElement> all = new List<XElement>();
                Flatten(rows, all);
                ApiClient.Replace(API.Assets, this, Name, all, (r, e) =>
                {
                    if (e.Parent.Attribute("name").Value == "contents")
                        r["locationID"] = (long)e.Parent.Parent.Attribute("itemID");
                });
            }
            return true;
        }

        private static void Flatten(IEnumerable<XElement> rows, List<XElement> all)
        {
            foreach (XElement row in rows)
            {
                all.Add(row);
                foreach (XElement contents in row.Elements("rowset"))
                    Flatten(contents.Elements("row"), all);
            }
        }
    }

    public class Character : BaseEntity
    {
        protected override string Scope { get { return "char"; } }

        protected override string Query
        {
            get { return base.Query + "&characterID=" + ID; }
        }
    }

    public class Corporation : BaseEntity
    {
        protected override string Scope { get { return "corp"; } }

        internal override bool Update()
        {
            if (!base.Update())
                return false;
            List<XElement> rows = GetRows("MemberTracking", Query);
            if (rows != null)
                ApiClient.Replace(API.MemberTracking, this, Name, rows);
            return true;
        }
    }
}
