using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using Pricing;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each test uses its own type IDs, so the shared static PDataSet holds no rows of another test.
    /// </summary>
    public class PricingTests
    {
        private static PricesDataSet Data { get { return Prices.PDataSet; } }

        /// <summary>
        /// A market document in the server's format; each order is (bid, price, issued day).
        /// </summary>
        private static List<PricesDataSet.OrdersRow> Orders(int typeID, long regionID, params object[] orders)
        {
            XElement rowset = new XElement("rowset", new XAttribute("name", "orders"));
            for (int i = 0; i < orders.Length; i += 3)
                rowset.Add(new XElement("row", new XAttribute("orderID", typeID * 100L + i), new XAttribute("typeID", typeID),
                    new XAttribute("regionID", regionID), new XAttribute("stationID", 60003760), new XAttribute("solarSystemID", 30000142),
                    new XAttribute("bid", orders[i]), new XAttribute("price", orders[i + 1]), new XAttribute("volEntered", 100),
                    new XAttribute("volRemaining", 50), new XAttribute("range", 32767),
                    new XAttribute("issued", string.Format("2026-12-{0:00} 10:00:00", orders[i + 2])), new XAttribute("duration", 90)));
            return Prices.ParseOrders(new XDocument(new XElement("eveapi", new XElement("result", rowset))));
        }

        private static PricesDataSet.PricesTableRow AddPriceRow(int typeID, long regionID, int dataSourceID, decimal sellMedian, decimal buildCost = 0)
        {
            PricesDataSet.PricesTableRow row = Data.PricesTable.NewPricesTableRow();
            row.TypeID = typeID;
            row.RegionID = regionID;
            row.DataSourceID = dataSourceID;
            row.SellMedian = sellMedian;
            row.BuildCost = buildCost;
            row.LastUpdated = DateTime.UtcNow;
            Data.PricesTable.AddPricesTableRow(row);
            return row;
        }

        private static void AddSelection(int typeID, string name, int priority, long regionID, PricingType pricingType)
        {
            PricesDataSet.ItemTypeDefaultsRow row = Data.ItemTypeDefaults.NewItemTypeDefaultsRow();
            row.typeID = typeID;
            row.name = name;
            row.priority = priority;
            row.regionID = regionID;
            row.pricingType = (int)pricingType;
            Data.ItemTypeDefaults.AddItemTypeDefaultsRow(row);
        }

        [Fact]
        public void PriceRow_IsComputedFromBuyAndSellOrders()
        {
            // bid 1 is a buy order in the market data; it is stored with bid false.
            List<PricesDataSet.OrdersRow> orders = Orders(900001, 10000043,
                1, "10.00", 5, 1, "12.00", 9, 1, "11.00", 7,
                0, "20.00", 3, 0, "26.00", 4, 0, "21.00", 5, 0, "30.00", 6);
            Assert.Equal(3, orders.Count(o => !o.bid));

            decimal answer = Prices.StorePrice(900001, 10000043, orders);
            PricesDataSet.PricesTableRow row = Data.PricesTable.FindByDataSourceIDRegionIDTypeID(1, 10000043, 900001);
            Assert.Equal(new[] { 11m, 12m, 10m, 11m, 0m }, new[] { row.BuyMean, row.BuyHigh, row.BuyLow, row.BuyMedian, row.BuyLast });
            // Even count: the median is the mean of the middle two (21 and 26).
            Assert.Equal(new[] { 24.25m, 30m, 20m, 23.5m }, new[] { row.SellMean, row.SellHigh, row.SellLow, row.SellMedian });
            Assert.Equal(row.SellMedian, answer);

            // Region 1 keeps Buy Last, the newest buy order's price; a second download updates the row.
            Prices.StorePrice(900001, 1, orders);
            Prices.StorePrice(900001, 1, orders.Where(o => o.price != 20m).ToList());
            PricesDataSet.PricesTableRow universe = Data.PricesTable.FindByDataSourceIDRegionIDTypeID(1, 1, 900001);
            Assert.Equal(12m, universe.BuyLast);
            Assert.Equal(26m, universe.SellMedian);
            Assert.Equal(1, Data.PricesTable.Count(r => r.TypeID == 900001 && r.RegionID == 1));
        }

        [Fact]
        public void DefaultSelection_PrefersTypeRowsThenTypeZeroWithRegionZeroAsDefaultRegion()
        {
            long defaultRegion = Prices.DefaultRegionID;
            try
            {
                Prices.DefaultRegionID = 10000043;
                AddPriceRow(900002, 10000043, 1, 7m);
                AddPriceRow(900002, 10000002, 1, 9m);
                // Type 0's built-in ask (region 0, sell median) reads the default region's row.
                Assert.Equal(7m, Prices.GetItemPrice(900002, PricingDefault.VolumeDefaultAsk));

                // A type row whose region has no price row gives way to the next one.
                AddSelection(900002, "Volume Ask", 0, 10000032, PricingType.sellMedian);
                Assert.Equal(7m, Prices.GetItemPrice(900002, PricingDefault.VolumeDefaultAsk));
                AddSelection(900002, "Volume Ask", 1, 10000002, PricingType.sellMedian);
                Assert.Equal(9m, Prices.GetItemPrice(900002, PricingDefault.VolumeDefaultAsk));

                Assert.Equal(PricingDefault.VolumeDefaultBid, Prices.GetPricingDefaultValue("Volume Bid"));
                Assert.Equal(PricingDefault.unknown, Prices.GetPricingDefaultValue("My own price"));
                Assert.Equal(0m, Prices.GetItemPrice(900002, PricingDefault.unknown));
                Assert.Equal(PricingType.sellLow, Prices.GetPricingTypeValue(Prices.GetPricingTypeString(PricingType.sellLow)));
                Assert.Equal(PricingType.unknown, Prices.GetPricingTypeValue("Buy Cheap"));
            }
            finally
            {
                Prices.DefaultRegionID = defaultRegion;
            }
        }

        [Fact]
        public void ManualRow_AnswersRegionTwoWithoutDownloadAndIsKeptByDownloads()
        {
            // Region 2 never downloads: no manual row answers 0, not the -1 of a failed download.
            Assert.Equal(0m, Prices.GetItemPrice(900003, 2L));
            AddPriceRow(900003, 2, 0, 123m, 50m);
            Assert.Equal(123m, Prices.GetItemPrice(900003, 2L));

            // A selection on the Contract region reads the manual row; manual is its cost column.
            AddSelection(900003, "Volume Bid", 0, 2, PricingType.manual);
            Assert.Equal(50m, Prices.GetItemPrice(900003, PricingDefault.VolumeDefaultBid));

            Prices.StorePrice(900003, 10000002, Orders(900003, 10000002, 0, "99.00", 5));
            Assert.Equal(123m, Data.PricesTable.FindByDataSourceIDRegionIDTypeID(0, 2, 900003).SellMedian);
            Assert.NotEqual(0, Prices.GetColor(0));
            Assert.Equal(0, Prices.GetColor(1));
        }

        [Fact]
        public void Orders_ReplaceOlderRowsOfTheSameTypeAndRegion()
        {
            Prices.StoreOrders(900004, 10000002, Orders(900004, 10000002, 1, "1.00", 1, 0, "2.00", 1));
            Prices.StoreOrders(900004, 10000043, Orders(900004, 10000043, 1, "3.00", 1));
            Prices.StoreOrders(900004, 10000002, Orders(900004, 10000002, 0, "4.00", 2));

            decimal[] prices = Data.Orders.Where(o => o.typeID == 900004).Select(o => o.price).OrderBy(p => p).ToArray();
            Assert.Equal(new[] { 3m, 4m }, prices);
            Assert.True(Prices.OrdersCached(900004, 10000002));
            Assert.False(Prices.OrdersCached(900004, 10000032));

            // Region 0 (All) replaces the type's orders in every region.
            Prices.StoreOrders(900004, 0, Orders(900004, 10000032, 1, "5.00", 3));
            Assert.Equal(new[] { 5m }, Data.Orders.Where(o => o.typeID == 900004).Select(o => o.price).ToArray());
        }

        [Fact]
        public void History_ReplacesOlderRowsOfTheSameTypeAndRegion()
        {
            Func<long, int, decimal, long, PricesDataSet.PriceHistoryRow> day = (region, d, average, movement) =>
            {
                PricesDataSet.PriceHistoryRow row = (PricesDataSet.PriceHistoryRow)Data.PriceHistory.NewRow();
                row.typeID = 900005;
                row.regionID = region;
                row.date = new DateTime(2026, 12, d);
                row.average = row.maximum = row.minimum = average;
                row.movement = movement;
                return row;
            };
            Prices.StoreHistory(900005, 10000002, new List<PricesDataSet.PriceHistoryRow> { day(10000002, 1, 10m, 1), day(10000002, 2, 11m, 1) });
            Prices.StoreHistory(900005, 10000043, new List<PricesDataSet.PriceHistoryRow> { day(10000043, 1, 20m, 1) });
            Prices.StoreHistory(900005, 10000002, new List<PricesDataSet.PriceHistoryRow> { day(10000002, 3, 12m, 1) });

            Assert.Equal(new[] { 3 }, Data.PriceHistory.Where(h => h.typeID == 900005 && h.regionID == 10000002).Select(h => h.date.Day).ToArray());
            Assert.Equal(1, Data.PriceHistory.Count(h => h.typeID == 900005 && h.regionID == 10000043));

            // Region 1 merges the regions' days: movement added up, average weighted by movement.
            Prices.StoreHistory(900005, 1, new List<PricesDataSet.PriceHistoryRow> { day(10000002, 4, 10m, 300), day(10000043, 4, 20m, 100) });
            PricesDataSet.PriceHistoryRow universe = Data.PriceHistory.Single(h => h.typeID == 900005 && h.regionID == 1);
            Assert.Equal(400, universe.movement);
            Assert.Equal(12.5m, universe.average);
            Assert.Equal(20m, universe.maximum);
        }
    }
}
