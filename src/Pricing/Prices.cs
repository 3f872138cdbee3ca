using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml;
using System.Xml.Linq;
using Core;

namespace Pricing
{
    /// <summary>
    /// The order columns a price cell comes from; manual reads the cost column (BuildCost).
    /// The int values are stored in ItemTypeDefaults.pricingType.
    /// </summary>
    public enum PricingType
    {
        buyMean,
        buyHigh,
        buyLow,
        buyMedian,
        buyLast,
        sellMean,
        sellHigh,
        sellLow,
        sellMedian,
        manual,
        unknown
    }

    /// <summary>
    /// The built-in default selections; typeID 0 holds one row for each, named as GetPricingDefaultValue
    /// reads them.
    /// </summary>
    public enum PricingDefault
    {
        VolumeDefaultAsk,
        VolumeDefaultBid,
        unknown
    }

    /// <summary>
    /// Market orders, price rows and history, downloaded from the market server named by the
    /// ApiBaseUrl setting. Region 1 is the whole universe (the server's region 0) and region 2 holds
    /// the manual (Contract) prices, which are never downloaded. Failed downloads are reported through
    /// the notification log and leave the stored rows as they were.
    /// </summary>
    public static class Prices
    {
        public class PriceChangedEventArgs : EventArgs
        {
            public int TypeID { get; private set; }
            public long RegionID { get; private set; }

            public PriceChangedEventArgs(int typeID, long regionID)
            {
                TypeID = typeID;
                RegionID = regionID;
            }
        }

        public static event EventHandler<PriceChangedEventArgs> PriceChanged;

        private const string FileName = "Prices.xml";
        /// <summary>
        /// Downloaded orders count as current for this long.
        /// </summary>
        private static readonly TimeSpan OrdersCacheSpan = TimeSpan.FromMinutes(5);
        private static readonly string[] PricingTypeNames =
        {
            "Buy Mean", "Buy High", "Buy Low", "Buy Median", "Buy Last",
            "Sell Mean", "Sell High", "Sell Low", "Sell Median", "Manual", "Unknown"
        };
        private static readonly Dictionary<PricingDefault, string> PricingDefaultNames = new Dictionary<PricingDefault, string>
        {
            { PricingDefault.VolumeDefaultAsk, "Volume Ask" },
            { PricingDefault.VolumeDefaultBid, "Volume Bid" }
        };
        private static List<long> m_priceRegions = new List<long> { 10000002 };

        public static PricesDataSet PDataSet { get; private set; }
        public static long DefaultRegionID { get; set; }
        /// <summary>
        /// What buying an item costs: the sellers' median.
        /// </summary>
        public static PricingType DefaultBuyPrice { get { return PricingType.sellMedian; } }
        /// <summary>
        /// What a built item fetches: the buyers' median.
        /// </summary>
        public static PricingType DefaultBuildPrice { get { return PricingType.buyMedian; } }

        static Prices()
        {
            PDataSet = new PricesDataSet();
            DefaultRegionID = 10000002;
            AddBuiltinDefaults();
        }

        public static void RaisePriceChangedEvent(int typeID, long regionID)
        {
            PriceChanged?.Invoke(null, new PriceChangedEventArgs(typeID, regionID));
        }

        public static List<long> GetPriceDefaultRegions()
        {
            return new List<long>(m_priceRegions);
        }

        public static void SetPriceDefaultRegions(List<long> regionIDs)
        {
            m_priceRegions = new List<long>(regionIDs);
        }

        public static string GetPricingTypeString(PricingType pricingType)
        {
            int i = (int)pricingType;
            return i >= 0 && i < PricingTypeNames.Length ? PricingTypeNames[i] : PricingTypeNames[(int)PricingType.unknown];
        }

        public static PricingType GetPricingTypeValue(string name)
        {
            int i = Array.IndexOf(PricingTypeNames, name);
            return i < 0 ? PricingType.unknown : (PricingType)i;
        }

        /// <summary>
        /// The built-in default of that name, else unknown (a name the user added).
        /// </summary>
        public static PricingDefault GetPricingDefaultValue(string name)
        {
            foreach (KeyValuePair<PricingDefault, string> kv in PricingDefaultNames)
                if (kv.Value == name) return kv.Key;
            return PricingDefault.unknown;
        }

        /// <summary>
        /// Manual rows (data source 0) get a tint; 0 means the default colours.
        /// </summary>
        public static int GetColor(int dataSourceID)
        {
            return dataSourceID == 0 ? Color.LightGoldenrodYellow.ToArgb() : 0;
        }

        /// <summary>
        /// Downloads the type's orders in a region (0 or 1: every region) and puts them in place of
        /// the stored ones. Runs on a thread-pool thread too.
        /// </summary>
        public static void GetMarketOrders(int typeID, long regionID, bool raiseEvent)
        {
            try
            {
                StoreOrders(typeID, regionID, ParseOrders(Download("orders", typeID, regionID)));
            }
            catch (Exception ex)
            {
                Notify("market orders", typeID, regionID, ex);
                return;
            }
            if (raiseEvent) RaisePriceChangedEvent(typeID, regionID);
        }

        /// <summary>
        /// True while the orders of that type and region were downloaded recently and some are
        /// still stored.
        /// </summary>
        public static bool OrdersCached(int typeID, long regionID)
        {
            DateTime since = DateTime.UtcNow - OrdersCacheSpan;
            lock (PDataSet.OrdersCacheTime)
            {
                if (!PDataSet.OrdersCacheTime.Any(c => c.typeID == typeID && c.regionID == regionID && c.lastUpdated > since))
                    return false;
            }
            lock (PDataSet.Orders)
            {
                return PDataSet.Orders.Any(o => o.typeID == typeID && InRegion(o, regionID));
            }
        }

        /// <summary>
        /// Downloads the daily history of the type in a region, puts it in place of the stored rows
        /// and raises PriceChanged. Region 1 adds up every region's days.
        /// </summary>
        public static void LoadPriceHistory(int typeID, long regionID)
        {
            try
            {
                XDocument doc = Download("history", typeID, regionID);
                List<PricesDataSet.PriceHistoryRow> rows;
                lock (PDataSet.PriceHistory)
                {
                    rows = doc.Descendants("row").Select(e => NewHistoryRow(typeID, (long)e.Attribute("regionID"),
                        DateTime.ParseExact((string)e.Attribute("date"), "yyyy-MM-dd", CultureInfo.InvariantCulture),
                        (decimal)e.Attribute("average"), (decimal)e.Attribute("maximum"), (decimal)e.Attribute("minimum"),
                        (long)e.Attribute("movement"))).ToList();
                }
                StoreHistory(typeID, regionID, rows);
            }
            catch (Exception ex)
            {
                Notify("price history", typeID, regionID, ex);
                return;
            }
            RaisePriceChangedEvent(typeID, regionID);
        }

        /// <summary>
        /// Downloads the orders and stores the type's price row for the region (data source 1).
        /// Returns the row's DefaultBuyPrice, or -1 when the download fails. Region 2 answers from the
        /// manual row (0 without one) and never downloads.
        /// </summary>
        public static decimal GetItemPrice(int typeID, long regionID)
        {
            if (regionID == Helpers.ContractRegionID)
            {
                PricesDataSet.PricesTableRow manual = FindPriceRow(typeID, Helpers.ContractRegionID);
                return manual == null ? 0 : GetPrice(manual, DefaultBuyPrice);
            }
            try
            {
                return StorePrice(typeID, regionID, ParseOrders(Download("orders", typeID, regionID)));
            }
            catch (Exception ex)
            {
                Notify("prices", typeID, regionID, ex);
                return -1;
            }
        }

        /// <summary>
        /// Downloads the price rows missing for the regions that the type's and type 0's default
        /// selections name.
        /// </summary>
        public static void GetAllItemPrices(int typeID)
        {
            if (typeID <= 0) return;
            List<long> regions = PDataSet.ItemTypeDefaults.Where(o => o.typeID == typeID || o.typeID == 0)
                .Select(o => o.regionID == 0 ? DefaultRegionID : o.regionID).Distinct().ToList();
            foreach (long regionID in regions)
            {
                if (regionID != Helpers.ContractRegionID && FindPriceRow(typeID, regionID) == null)
                    GetItemPrice(typeID, regionID);
            }
        }

        /// <summary>
        /// The price the default selection of that name points at: the type's rows before type 0's,
        /// highest priority (lowest number) first, region 0 meaning the default region; the first
        /// selection whose price row exists answers. 0 when none does.
        /// </summary>
        public static decimal GetItemPrice(int typeID, PricingDefault pricingDefault)
        {
            string name;
            if (!PricingDefaultNames.TryGetValue(pricingDefault, out name)) return 0;
            List<PricesDataSet.ItemTypeDefaultsRow> selections = PDataSet.ItemTypeDefaults
                .Where(o => o.name == name && (o.typeID == typeID || o.typeID == 0))
                .OrderBy(o => o.typeID == typeID ? 0 : 1).ThenBy(o => o.priority).ToList();
            foreach (PricesDataSet.ItemTypeDefaultsRow selection in selections)
            {
                PricesDataSet.PricesTableRow row = FindPriceRow(typeID, selection.regionID == 0 ? DefaultRegionID : selection.regionID);
                if (row != null) return GetPrice(row, (PricingType)selection.pricingType);
            }
            return 0;
        }

        /// <summary>
        /// Reads the prices, the default region and the selected regions saved by SavePrices.
        /// </summary>
        public static void LoadPrices()
        {
            string path = Path.Combine(CoreClass.Pathing.getDataPath(), FileName);
            try
            {
                if (File.Exists(path))
                {
                    XElement root = XElement.Load(path);
                    DefaultRegionID = (long)root.Attribute("defaultRegionID");
                    m_priceRegions = root.Elements("region").Select(e => (long)e).ToList();
                    XElement data = root.Element(PDataSet.DataSetName);
                    PDataSet.Clear();
                    if (data != null)
                    {
                        using (XmlReader reader = data.CreateReader())
                            PDataSet.ReadXml(reader, System.Data.XmlReadMode.IgnoreSchema);
                    }
                    PDataSet.AcceptChanges();
                }
            }
            catch (Exception ex)
            {
                NotificationLog.RaiseNotifyEvent(typeof(Prices), "Prices", NotificationLog.NotificationLevel.Error, "Could not read " + path + ": " + ex.Message);
            }
            AddBuiltinDefaults();
        }

        public static void SavePrices()
        {
            string path = Path.Combine(CoreClass.Pathing.getDataPath(), FileName);
            try
            {
                XElement root = new XElement("prices", new XAttribute("defaultRegionID", DefaultRegionID),
                    m_priceRegions.Select(r => new XElement("region", r)), XElement.Parse(PDataSet.GetXml()));
                root.Save(path);
            }
            catch (Exception ex)
            {
                NotificationLog.RaiseNotifyEvent(typeof(Prices), "Prices", NotificationLog.NotificationLevel.Error, "Could not save " + path + ": " + ex.Message);
            }
        }

        /// <summary>
        /// Replaces the stored orders of the type in the region (0 or 1: in every region) and stamps
        /// the download time for that region and for each region the orders are in.
        /// </summary>
        internal static void StoreOrders(int typeID, long regionID, List<PricesDataSet.OrdersRow> orders)
        {
            lock (PDataSet.Orders)
            {
                foreach (PricesDataSet.OrdersRow old in PDataSet.Orders.Where(o => o.typeID == typeID && InRegion(o, regionID)).ToList())
                    PDataSet.Orders.RemoveOrdersRow(old);
                foreach (PricesDataSet.OrdersRow order in orders)
                    PDataSet.Orders.Rows.Add(order);
                PDataSet.Orders.AcceptChanges();
            }
            DateTime now = DateTime.UtcNow;
            List<long> regions = orders.Where(o => !o.IsregionIDNull()).Select(o => o.regionID).ToList();
            regions.Add(regionID);
            lock (PDataSet.OrdersCacheTime)
            {
                foreach (long region in regions.Distinct())
                {
                    PricesDataSet.OrdersCacheTimeRow stamp = PDataSet.OrdersCacheTime.FirstOrDefault(c => c.typeID == typeID && c.regionID == region);
                    if (stamp == null)
                    {
                        stamp = (PricesDataSet.OrdersCacheTimeRow)PDataSet.OrdersCacheTime.NewRow();
                        stamp.typeID = typeID;
                        stamp.regionID = region;
                        stamp.lastUpdated = now;
                        PDataSet.OrdersCacheTime.Rows.Add(stamp);
                    }
                    else stamp.lastUpdated = now;
                }
                PDataSet.OrdersCacheTime.AcceptChanges();
            }
        }

        /// <summary>
        /// Replaces the stored history of the type in the region with the given days. For region 1
        /// the days of every region are merged: movement added up, average weighted by movement.
        /// </summary>
        internal static void StoreHistory(int typeID, long regionID, List<PricesDataSet.PriceHistoryRow> rows)
        {
            lock (PDataSet.PriceHistory)
            {
                if (regionID == Helpers.UniverseRegionID)
                {
                    rows = rows.GroupBy(r => r.date).Select(g =>
                    {
                        long movement = g.Sum(r => r.movement);
                        decimal average = movement == 0 ? g.Average(r => r.average) : g.Sum(r => r.average * r.movement) / movement;
                        return NewHistoryRow(typeID, Helpers.UniverseRegionID, g.Key, Math.Round(average, 2), g.Max(r => r.maximum), g.Min(r => r.minimum), movement);
                    }).ToList();
                }
                foreach (PricesDataSet.PriceHistoryRow old in PDataSet.PriceHistory.Where(h => h.typeID == typeID && (regionID == 0 || h.regionID == regionID)).ToList())
                    PDataSet.PriceHistory.Rows.Remove(old);
                foreach (PricesDataSet.PriceHistoryRow row in rows)
                    PDataSet.PriceHistory.Rows.Add(row);
                PDataSet.PriceHistory.AcceptChanges();
            }
        }

        /// <summary>
        /// Computes the type's price row for the region (data source 1) from a download of orders
        /// and returns its DefaultBuyPrice. An existing row is updated in place. Buy Last, the
        /// newest buy order's price, is kept for region 1 only.
        /// </summary>
        internal static decimal StorePrice(int typeID, long regionID, List<PricesDataSet.OrdersRow> orders)
        {
            List<decimal> buy = orders.Where(o => !o.bid).Select(o => o.price).OrderBy(p => p).ToList();
            List<decimal> sell = orders.Where(o => o.bid).Select(o => o.price).OrderBy(p => p).ToList();
            lock (PDataSet.PricesTable)
            {
                PricesDataSet.PricesTableRow row = FindPriceRow(typeID, regionID);
                bool isNew = row == null;
                if (isNew)
                {
                    row = PDataSet.PricesTable.NewPricesTableRow();
                    row.TypeID = typeID;
                    row.RegionID = regionID;
                    row.DataSourceID = 1;
                }
                row.BuyMean = Mean(buy);
                row.BuyHigh = buy.LastOrDefault();
                row.BuyLow = buy.FirstOrDefault();
                row.BuyMedian = Median(buy);
                row.BuyLast = regionID == Helpers.UniverseRegionID && buy.Count > 0
                    ? orders.Where(o => !o.bid).OrderByDescending(o => o.issued).First().price : 0;
                row.SellMean = Mean(sell);
                row.SellHigh = sell.LastOrDefault();
                row.SellLow = sell.FirstOrDefault();
                row.SellMedian = Median(sell);
                row.LastUpdated = DateTime.UtcNow;
                if (isNew) PDataSet.PricesTable.AddPricesTableRow(row);
                row.AcceptChanges();
                return GetPrice(row, DefaultBuyPrice);
            }
        }

        /// <summary>
        /// Order rows (not yet in the table) from a market document. The game's bid attribute is 1
        /// for a buy order; the stored bid is true for a sell order.
        /// </summary>
        internal static List<PricesDataSet.OrdersRow> ParseOrders(XDocument doc)
        {
            List<PricesDataSet.OrdersRow> orders = new List<PricesDataSet.OrdersRow>();
            lock (PDataSet.Orders)
            {
                foreach (XElement e in doc.Descendants("row"))
                {
                    PricesDataSet.OrdersRow o = (PricesDataSet.OrdersRow)PDataSet.Orders.NewRow();
                    o.orderID = (long)e.Attribute("orderID");
                    o.typeID = (int)e.Attribute("typeID");
                    if (e.Attribute("regionID") != null) o.regionID = (long)e.Attribute("regionID");
                    if (e.Attribute("stationID") != null) o.stationID = (long)e.Attribute("stationID");
                    if (e.Attribute("solarSystemID") != null) o.systemID = (long)e.Attribute("solarSystemID");
                    o.bid = (int)e.Attribute("bid") == 0;
                    o.price = (decimal)e.Attribute("price");
                    o.volEntered = (int)e.Attribute("volEntered");
                    o.volRemaining = (int)e.Attribute("volRemaining");
                    o.range = (int)e.Attribute("range");
                    o.issued = DateTime.ParseExact((string)e.Attribute("issued"), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture,
                        DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
                    o.duration = (int)e.Attribute("duration");
                    orders.Add(o);
                }
            }
            return orders;
        }

        /// <summary>
        /// Fetches a market document; region 1 asks for every region (the server's 0). Throws on a
        /// failed request or an error document.
        /// </summary>
        private static XDocument Download(string what, int typeID, long regionID)
        {
            string url = string.Format("{0}market/{1}.xml?typeID={2}&regionID={3}", EveAPI.ApiClient.BaseUrl, what, typeID,
                regionID == Helpers.UniverseRegionID ? 0 : regionID);
            XDocument doc = XDocument.Parse(Helpers.DownloadText(url));
            XElement error = doc.Descendants("error").FirstOrDefault();
            if (error != null) throw new InvalidDataException(error.Value);
            return doc;
        }

        private static void Notify(string what, int typeID, long regionID, Exception ex)
        {
            NotificationLog.RaiseNotifyEvent(typeof(Prices), "Prices", NotificationLog.NotificationLevel.Warn,
                string.Format("Could not download the {0} of type {1} in region {2}: {3}", what, typeID, regionID, ex.Message));
        }

        /// <summary>
        /// Region 0 and 1 take in every region.
        /// </summary>
        private static bool InRegion(PricesDataSet.OrdersRow order, long regionID)
        {
            return regionID == 0 || regionID == Helpers.UniverseRegionID || (!order.IsregionIDNull() && order.regionID == regionID);
        }

        private static PricesDataSet.PriceHistoryRow NewHistoryRow(int typeID, long regionID, DateTime date, decimal average, decimal maximum, decimal minimum, long movement)
        {
            PricesDataSet.PriceHistoryRow row = (PricesDataSet.PriceHistoryRow)PDataSet.PriceHistory.NewRow();
            row.typeID = typeID;
            row.regionID = regionID;
            row.date = date;
            row.average = average;
            row.maximum = maximum;
            row.minimum = minimum;
            row.movement = movement;
            return row;
        }

        /// <summary>
        /// The manual row for region 2, the downloaded one elsewhere.
        /// </summary>
        private static PricesDataSet.PricesTableRow FindPriceRow(int typeID, long regionID)
        {
            return PDataSet.PricesTable.FindByDataSourceIDRegionIDTypeID(regionID == Helpers.ContractRegionID ? 0 : 1, regionID, typeID);
        }

        private static decimal GetPrice(PricesDataSet.PricesTableRow row, PricingType pricingType)
        {
            switch (pricingType)
            {
                case PricingType.buyMean: return row.BuyMean;
                case PricingType.buyHigh: return row.BuyHigh;
                case PricingType.buyLow: return row.BuyLow;
                case PricingType.buyMedian: return row.BuyMedian;
                case PricingType.buyLast: return row.BuyLast;
                case PricingType.sellMean: return row.SellMean;
                case PricingType.sellHigh: return row.SellHigh;
                case PricingType.sellLow: return row.SellLow;
                case PricingType.sellMedian: return row.SellMedian;
                case PricingType.manual: return row.BuildCost;
                default: return 0;
            }
        }

        private static decimal Mean(List<decimal> prices)
        {
            return prices.Count == 0 ? 0 : Math.Round(prices.Sum() / prices.Count, 2);
        }

        /// <summary>
        /// Of sorted prices; an even count gives the mean of the middle two.
        /// </summary>
        private static decimal Median(List<decimal> prices)
        {
            int n = prices.Count;
            if (n == 0) return 0;
            return n % 2 == 1 ? prices[n / 2] : (prices[n / 2 - 1] + prices[n / 2]) / 2;
        }

        /// <summary>
        /// Gives typeID 0 a selection for each built-in default that it lacks, after its other rows:
        /// the default region's sell median for the ask, its buy median for the bid.
        /// </summary>
        private static void AddBuiltinDefaults()
        {
            foreach (KeyValuePair<PricingDefault, string> kv in PricingDefaultNames)
            {
                if (PDataSet.ItemTypeDefaults.Any(o => o.typeID == 0 && o.name == kv.Value)) continue;
                PricesDataSet.ItemTypeDefaultsRow row = PDataSet.ItemTypeDefaults.NewItemTypeDefaultsRow();
                row.typeID = 0;
                row.name = kv.Value;
                row.priority = PDataSet.ItemTypeDefaults.Where(o => o.typeID == 0).Select(o => o.priority + 1).DefaultIfEmpty(0).Max();
                row.regionID = 0;
                row.pricingType = (int)(kv.Key == PricingDefault.VolumeDefaultAsk ? PricingType.sellMedian : PricingType.buyMedian);
                PDataSet.ItemTypeDefaults.AddItemTypeDefaultsRow(row);
            }
            PDataSet.ItemTypeDefaults.AcceptChanges();
        }
    }
}
