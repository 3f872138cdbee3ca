/*
 * Checks the price store against the tests' market server. Each test calls Prices' static
 * downloads, lookups, caching or saving, then compares the rows left in the shared PricesDataSet
 * with what the server's market files hold for the same type and region. StandIn reads those files
 * directly, so every expected value comes from the data the server answers with. The fields take a
 * snapshot per test, because xUnit builds one instance for each test, and Dispose restores it. The
 * tab test opens an item page through RunningProgram and drives private controls by reflection; it
 * and another test stop the server and restart it in finally blocks to make downloads fail.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

using EveMeep3Main;
using EveMeep3Main.Pages;
using EveMeep3Main.UserControls;
using Pricing;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Market downloads go to the tests' server. The price data is static and shared, so each test
    /// puts it back as it found it.
    /// </summary>
    public class PricingTests : IClassFixture<ApiServerFixture>, IDisposable
    {
        private readonly ApiServerFixture m_server;
        /// <summary>
        /// Copy takes the schema and every row as they are when the instance is built, which is
        /// before the test touches anything.
        /// </summary>
        private readonly DataSet m_saved = Data.Copy();
        private readonly long m_defaultRegion = Prices.DefaultRegionID;
        private readonly List<long> m_regions = Prices.GetPriceDefaultRegions();

        public PricingTests(ApiServerFixture server)
        {
            m_server = server;
        }

        /// <summary>Puts back the price data and the regions.</summary>
        public void Dispose()
        {
            // Clear before Merge, so rows the test added do not survive next to the restored ones.
            Data.Clear();
            Data.Merge(m_saved);
            // Marks every restored row unchanged, so the merge leaves no pending additions in the
            // shared set.
            Data.AcceptChanges();
            Prices.DefaultRegionID = m_defaultRegion;
            Prices.SetPriceDefaultRegions(m_regions);
        }

        private static PricesDataSet Data { get { return Prices.PDataSet; } }

        /// <summary>
        /// The rows of the server's market/orders.xml or history.xml that it answers for the type in
        /// the region (0: every region).
        /// </summary>
        private static List<XElement> StandIn(string what, int typeID, long regionID)
        {
            // A regionID of 0 skips the region filter and returns the type's rows from every
            // region, which is the expected answer for the all-region downloads.
            return XDocument.Load(Path.Combine(ApiServerFixture.StubsFolder, "ApiServer", "data", "market", what + ".xml"))
                .Descendants("row").Where(r => (int)r.Attribute("typeID") == typeID
                    && (regionID == 0 || (long)r.Attribute("regionID") == regionID)).ToList();
        }

        /// <summary>The sorted prices of the buy (bid 1) or the sell (bid 0) orders.</summary>
        private static decimal[] PricesOf(IEnumerable<XElement> orders, int bid)
        {
            // Sorted ascending, so index 0 is the lowest price and the last index the highest; the
            // tests index into this array for low, high and median.
            return orders.Where(o => (int)o.Attribute("bid") == bid).Select(o => (decimal)o.Attribute("price")).OrderBy(p => p).ToArray();
        }

        private static IEnumerable<long> OrderIDs(int typeID, Func<PricesDataSet.OrdersRow, bool> which)
        {
            // Ordered by ID so the comparison with the server's IDs does not depend on the order
            // in which rows were added.
            return Data.Orders.Where(o => o.typeID == typeID && which(o)).Select(o => o.orderID).OrderBy(id => id);
        }

        private static IEnumerable<long> OrderIDs(IEnumerable<XElement> orders)
        {
            return orders.Select(o => (long)o.Attribute("orderID")).OrderBy(id => id);
        }

        [Fact]
        public void PriceRow_IsComputedFromTheDownloadedBuyAndSellOrders()
        {
            // The Forge holds five buy and four sell orders of type 34 on the server; the
            // assertion below guards the fixed indexes used afterwards.
            List<XElement> forge = StandIn("orders", 34, 10000002);
            decimal[] buy = PricesOf(forge, 1), sell = PricesOf(forge, 0);
            Assert.Equal(new[] { 5, 4 }, new[] { buy.Length, sell.Length });

            // Asking for a region's price downloads its orders and fills the data-source-1 row for
            // that type and region.
            decimal answer = Prices.GetItemPrice(34, 10000002L);
            PricesDataSet.PricesTableRow row = Data.PricesTable.FindByDataSourceIDRegionIDTypeID(1, 10000002, 34);
            // With five sorted buys, high is index 4, low index 0 and median index 2; the mean is
            // rounded to two places. For 1, 2, 3, 4 and 10 that gives mean 4.00 and median 3. Buy
            // Last stays 0 for a single region.
            Assert.Equal(new[] { Math.Round(buy.Average(), 2), buy[4], buy[0], buy[2], 0m },
                new[] { row.BuyMean, row.BuyHigh, row.BuyLow, row.BuyMedian, row.BuyLast });
            // An even count: the median is the mean of the middle two.
            Assert.Equal(new[] { Math.Round(sell.Average(), 2), sell[3], sell[0], (sell[1] + sell[2]) / 2 },
                new[] { row.SellMean, row.SellHigh, row.SellLow, row.SellMedian });
            // A lookup by region answers that row's sell median.
            Assert.Equal(row.SellMedian, answer);

            // Region 1 (Universe) takes every region's orders and keeps Buy Last, the newest buy
            // order's price; a second download updates its row.
            List<XElement> all = StandIn("orders", 34, 0);
            decimal universeAnswer = Prices.GetItemPrice(34, 1L);
            // A second download gives the same answer, so it replaces the Universe row's values
            // rather than adding to them.
            Assert.Equal(universeAnswer, Prices.GetItemPrice(34, 1L));
            PricesDataSet.PricesTableRow universe = Data.PricesTable.FindByDataSourceIDRegionIDTypeID(1, 1, 34);
            // The issued values are compared as text, so this relies on their format sorting in
            // time order.
            XElement newest = all.Where(o => (int)o.Attribute("bid") == 1).OrderBy(o => (string)o.Attribute("issued")).Last();
            // Across all regions, Buy High is the highest buy and Sell Low the lowest sell.
            Assert.Equal(new[] { (decimal)newest.Attribute("price"), PricesOf(all, 1).Max(), PricesOf(all, 0).Min(), universeAnswer },
                new[] { universe.BuyLast, universe.BuyHigh, universe.SellLow, universe.SellMedian });
        }

        [Fact]
        public void DefaultSelection_PrefersTypeRowsThenTypeZeroWithRegionZeroAsDefaultRegion()
        {
            // Type 0's built-in selections read the default region, so this decides which of the
            // two rows below they find.
            Prices.DefaultRegionID = 10000043;
            // Columns: TypeID, RegionID, DataSourceID, then the prices up to SellMedian.
            Data.PricesTable.Rows.Add(900002, 10000043L, 1, 0m, 0m, 0m, 0m, 0m, 0m, 0m, 0m, 7m);
            // A second row in The Forge with a different sell median, used once a type row points
            // there.
            Data.PricesTable.Rows.Add(900002, 10000002L, 1, 0m, 0m, 0m, 0m, 0m, 0m, 0m, 0m, 9m);
            // Type 0's built-in ask (region 0, sell median) reads the default region's row.
            Assert.Equal(7m, Prices.GetItemPrice(900002, PricingDefault.VolumeDefaultAsk));

            // A type row whose region has no price row gives way to the next one. Columns:
            // typeID, priority, name, regionID, pricingType.
            Data.ItemTypeDefaults.Rows.Add(900002, 0, "Volume Ask", 10000032L, (int)PricingType.sellMedian);
            // The priority-0 row names a region with no price row for this type, so the lookup
            // falls through to type 0's selection and still reads 7.
            Assert.Equal(7m, Prices.GetItemPrice(900002, PricingDefault.VolumeDefaultAsk));
            Data.ItemTypeDefaults.Rows.Add(900002, 1, "Volume Ask", 10000002L, (int)PricingType.sellMedian);
            // The priority-1 row names The Forge, which has a row, so it wins over type 0.
            Assert.Equal(9m, Prices.GetItemPrice(900002, PricingDefault.VolumeDefaultAsk));
            // An unknown selection answers 0 rather than failing.
            Assert.Equal(0m, Prices.GetItemPrice(900002, PricingDefault.unknown));
        }

        [Fact]
        public void Downloads_WhileTheServerIsDown_AnswerMinusOneAndLeaveTheStoredRows()
        {
            // These first downloads, made while the server is up, fill the price row, the orders
            // and the history that the test must see kept.
            Prices.GetItemPrice(35, 10000002L);
            Prices.GetMarketOrders(35, 10000002, false);
            Prices.LoadPriceHistory(35, 10000002);
            // The snapshot takes the price row's values, the type's sorted order IDs and its
            // history dates.
            Func<object[]> stored = () => new object[] { Data.PricesTable.FindByDataSourceIDRegionIDTypeID(1, 10000002, 35).ItemArray,
                OrderIDs(35, o => true).ToArray(), Data.PriceHistory.Where(h => h.typeID == 35).Select(h => h.date).ToArray() };
            object[] before = stored();
            // The cast is needed because the parts are typed as object; an empty part would make
            // the final comparison prove nothing.
            Assert.All(before, rows => Assert.NotEmpty((System.Collections.IEnumerable)rows));

            // With the server stopped, every download fails.
            m_server.Stop();
            try
            {
                // A failed price download answers -1 instead of the stored price.
                Assert.Equal(-1m, Prices.GetItemPrice(35, 10000002L));
                Prices.GetMarketOrders(35, 10000002, false);
                Prices.LoadPriceHistory(35, 10000002);
                // Region 2 (Contract) never downloads: without a manual row it answers 0.
                Assert.Equal(0m, Prices.GetItemPrice(35, 2L));
            }
            finally
            {
                // Restarted in finally because the other tests of the class share this server.
                m_server.Start();
            }
            // xUnit compares the arrays element by element, so any stored row touched by the
            // failures shows here.
            Assert.Equal(before, stored());
        }

        [Fact]
        public void Orders_ReplaceTheTypesOrdersOfTheRegionAndCountAsCachedForFiveMinutes()
        {
            // Older orders of the type (orderID, typeID, regionID) in The Forge and in Heimatar.
            Data.Orders.Rows.Add(1L, 34, 10000002L);
            // The Heimatar order must survive a download limited to The Forge.
            Data.Orders.Rows.Add(2L, 34, 10000030L);

            Prices.GetMarketOrders(34, 10000002, false);
            // After the download, The Forge holds exactly the server's orders, so the older order
            // 1 is gone.
            Assert.Equal(OrderIDs(StandIn("orders", 34, 10000002)), OrderIDs(34, o => o.regionID == 10000002));
            Assert.Equal(new[] { 2L }, OrderIDs(34, o => o.regionID == 10000030));
            Assert.True(Prices.OrdersCached(34, 10000002));
            // A region that was never downloaded has no stamp and is not cached.
            Assert.False(Prices.OrdersCached(34, 10000032));
            // Backdating the stamp by six minutes puts it past the five-minute window; the exact
            // boundary is not tested.
            Data.OrdersCacheTime.Single(c => c.typeID == 34 && c.regionID == 10000002).lastUpdated = DateTime.UtcNow.AddMinutes(-6);
            Assert.False(Prices.OrdersCached(34, 10000002));

            // Region 0 (All) replaces the type's orders in every region and stamps each region
            // they are in.
            Prices.GetMarketOrders(34, 0, false);
            // The type's orders now equal the all-region answer, so order 2 in Heimatar is
            // replaced too.
            Assert.Equal(OrderIDs(StandIn("orders", 34, 0)), OrderIDs(34, o => true));
            Assert.True(Prices.OrdersCached(34, 10000002));
            // This region is stamped only because the all-region answer holds orders there.
            Assert.True(Prices.OrdersCached(34, 10000032));
        }

        [Fact]
        public void History_ReplacesTheTypesDaysInTheRegionAndRegionOneMergesTheRegions()
        {
            // Older days (typeID, regionID, date, average, maximum, minimum, movement).
            Data.PriceHistory.Rows.Add(34, 10000002L, new DateTime(2020, 1, 1), 1m, 1m, 1m, 1L);
            // A day in another region, which a download for The Forge must leave alone.
            Data.PriceHistory.Rows.Add(34, 10000043L, new DateTime(2020, 1, 1), 1m, 1m, 1m, 1L);
            // Dates become yyyy-MM-dd text so they compare with the date attributes of the
            // server's history file.
            Func<long, IEnumerable<string>> days = region => Data.PriceHistory.Where(h => h.typeID == 34 && h.regionID == region)
                .Select(h => h.date.ToString("yyyy-MM-dd")).OrderBy(d => d);

            Prices.LoadPriceHistory(34, 10000002);
            // The Forge's old 2020 day is replaced by the server's days.
            Assert.Equal(StandIn("history", 34, 10000002).Select(h => (string)h.Attribute("date")).OrderBy(d => d), days(10000002));
            Assert.Equal(new[] { "2020-01-01" }, days(10000043));

            // Region 1 adds up each day of every region: movement summed, average weighted by it.
            Prices.LoadPriceHistory(34, 1);
            List<XElement> all = StandIn("history", 34, 0);
            Assert.Equal(all.Select(h => (string)h.Attribute("date")).Distinct().OrderBy(d => d), days(1));
            // Picks the date with the most regions; the next assertion makes sure the merge really
            // combines more than one region.
            XElement[] day = all.GroupBy(h => (string)h.Attribute("date")).OrderByDescending(g => g.Count()).First().ToArray();
            Assert.True(day.Length > 1);
            long movement = day.Sum(h => (long)h.Attribute("movement"));
            PricesDataSet.PriceHistoryRow merged = Data.PriceHistory.Single(h => h.typeID == 34 && h.regionID == 1
                && h.date.ToString("yyyy-MM-dd") == (string)day[0].Attribute("date"));
            // The average is weighted by movement: averages 10 and 20 with movements 1 and 3 give
            // (10 + 60) / 4 = 17.50.
            Assert.Equal(new[] { Math.Round(day.Sum(h => (decimal)h.Attribute("average") * (long)h.Attribute("movement")) / movement, 2),
                day.Max(h => (decimal)h.Attribute("maximum")), day.Min(h => (decimal)h.Attribute("minimum")), movement },
                new[] { merged.average, merged.maximum, merged.minimum, merged.movement });
        }

        /// <summary>Clicks the cell of the row named so, at the point the mouse would.</summary>
        private static void ClickCell(ListView list, string row, int column)
        {
            Rectangle bounds = Item(list, row).Bounds;
            // x is the summed width of the columns to the left plus half this column's width; this
            // assumes the list is not scrolled sideways.
            int x = list.Columns.Cast<ColumnHeader>().Take(column).Sum(c => c.Width) + list.Columns[column].Width / 2;
            // Calls OnMouseClick through reflection, because the tab picks the cell from the
            // click's position.
            RunningProgram.Call(list, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, x, bounds.Y + bounds.Height / 2, 0));
        }

        private static ListViewItem Item(ListView list, string row)
        {
            // Single throws when no row, or more than one, has that text.
            return list.Items.Cast<ListViewItem>().Single(i => i.Text == row);
        }

        [Fact]
        public void PriceTab_DownloadsAddsEditsAndRemovesPricesAndAppliesDefaultSelections()
        {
            const int wolf = 11371;
            using (RunningProgram program = new RunningProgram())
            {
                ((AssetsPage)MainForm.SwitchPage(typeof(AssetsPage))).DisplayItemPage(wolf);
                ItemPage item = program.Page<ItemPage>();
                PriceInformation tab = RunningProgram.Field<PriceInformation>(item, "priceInformation1");
                // Selects the tab page that holds the price control.
                RunningProgram.Field<TabControl>(item, "ItemTabControl").SelectedTab = (TabPage)tab.Parent;
                ListView prices = RunningProgram.Field<ListView>(tab, "PricesListView");
                ToolStripItemCollection tools = RunningProgram.Field<ToolStrip>(tab, "toolStrip3").Items;
                // Opening the page downloaded the default region's prices.
                Assert.True(RunningProgram.WaitFor(() => RunningProgram.Column(prices, 0).SequenceEqual(new[] { "The Forge" })));

                RunningProgram.Field<ToolStripComboBox>(tab, "priceRegionSelectComboBox").SelectedItem = "Universe";
                tools["downloadPriceBt"].PerformClick();
                List<XElement> orders = StandIn("orders", wolf, 0);
                // Wolf has exactly one buy order on the server, so all five buy columns show it.
                // With two sells, high is index 1, low index 0, and the median equals the mean.
                decimal b = PricesOf(orders, 1).Single();
                decimal[] sold = PricesOf(orders, 0);
                string[] universe = new[] { b, b, b, b, b, sold.Average(), sold[1], sold[0], sold.Average(), 0m }.Select(m => m.ToString("N2")).ToArray();
                Assert.Equal(new[] { "The Forge", "Universe" }, RunningProgram.Column(prices, 0));
                Assert.Equal(universe, RunningProgram.Cells(Item(prices, "Universe")).Skip(1).Take(10));

                // With the Universe row selected, the manual price copies it into the Contract row.
                ClickCell(prices, "Universe", 0);
                // The manual price creates the Contract row, region 2 with data source 0, from the
                // selected Universe row.
                tools["AddManualBt"].PerformClick();
                Assert.Equal(new[] { "Contract", "The Forge", "Universe" }, RunningProgram.Column(prices, 0));
                // The copy keeps every column except Buy Last, which shows blank.
                universe[4] = "";
                Assert.Equal(universe, RunningProgram.Cells(Item(prices, "Contract")).Skip(1).Take(10));

                // A cell of the Contract row opens an edit box over it; Enter stores the value.
                ClickCell(prices, "Contract", 10);
                TextBox edit = RunningProgram.Field<TextBox>(tab, "priceEditBox");
                Assert.True(edit.Visible);
                // The text is formatted in the current culture, so the box parses it back to the
                // same value.
                edit.Text = 1234.5m.ToString();
                // '\r' is the Enter key.
                RunningProgram.Call(edit, "OnKeyPress", new KeyPressEventArgs('\r'));
                Assert.Equal(1234.5m.ToString("N2"), RunningProgram.Cells(Item(prices, "Contract"))[10]);
                Assert.Equal(1234.5m, Data.PricesTable.FindByDataSourceIDRegionIDTypeID(0, 2, wolf).BuildCost);
                // Escape cancels: the focus leaving the box afterwards stores nothing.
                ClickCell(prices, "Contract", 10);
                edit.Text = "99";
                // 27 is the Escape key.
                RunningProgram.Call(edit, "OnKeyPress", new KeyPressEventArgs((char)27));
                // The box loses focus after Escape, and that must not store the 99.
                RunningProgram.Call(edit, "OnLostFocus", EventArgs.Empty);
                Assert.Equal(1234.5m.ToString("N2"), RunningProgram.Cells(Item(prices, "Contract"))[10]);
                Assert.Equal(1234.5m, Data.PricesTable.FindByDataSourceIDRegionIDTypeID(0, 2, wolf).BuildCost);

                ClickCell(prices, "Universe", 0);
                // Removing the Universe row deletes its region-1 row from the data set.
                tools["removePriceBt"].PerformClick();
                Assert.Equal(new[] { "Contract", "The Forge" }, RunningProgram.Column(prices, 0));
                Assert.Null(Data.PricesTable.FindByDataSourceIDRegionIDTypeID(1, 1, wolf));

                // The default selections start as type 0's.
                ListView defaults = RunningProgram.Field<ListView>(tab, "defaultSelectionsListView");
                // The type has no selections of its own yet, so type 0's are shown.
                Assert.Equal(new[] { "Volume Bid", "The Forge", "Buy Median" }, RunningProgram.Cells(Item(defaults, "Volume Bid")));
                Action<string> click = button => RunningProgram.Field<Button>(tab, button).PerformClick();
                foreach (string name in new[] { "Resale", "Scrap" })
                {
                    // Each name is typed into the box and then added; new names go to the end of
                    // the list.
                    RunningProgram.Field<TextBox>(tab, "customPTEditBox").Text = name;
                    click("addPriceTypeBt");
                }
                Item(defaults, "Scrap").Selected = true;
                click("removePriceTypeBt");
                Item(defaults, "Resale").Selected = true;
                // After Scrap is removed the order is Volume Ask, Volume Bid, Resale, and moving
                // Resale up once puts it before Volume Bid.
                click("upBt");
                Assert.Equal(new[] { "Volume Ask", "Resale", "Volume Bid" }, RunningProgram.Column(defaults, 0));

                // The Contract row's cost cell becomes the bid.
                Item(defaults, "Volume Bid").Selected = true;
                ClickCell(prices, "Contract", 10);
                Button picker = RunningProgram.Field<Button>(tab, "defaultPricePicker");
                Assert.Equal("assign \"Manual\" to Volume Bid", picker.Text);
                picker.PerformClick();
                Assert.Equal(new[] { "Volume Bid", "Contract", "Manual" }, RunningProgram.Cells(Item(defaults, "Volume Bid")));

                // Accepting writes the wolf's rows with priorities in list order; Volume Bid is
                // stored as region 2 with the manual type.
                click("defaultPTAcceptBt");
                Assert.Equal(new[] { "Volume Ask 10000002 sellMedian", "Resale 10000002 sellMedian", "Volume Bid 2 manual" },
                    Data.ItemTypeDefaults.Where(d => d.typeID == wolf).OrderBy(d => d.priority)
                        .Select(d => d.name + " " + d.regionID + " " + (PricingType)d.pricingType));
                // The manual type reads the cost of 1234.5 entered in the Contract row.
                Assert.Equal(1234.5m, Prices.GetItemPrice(wolf, PricingDefault.VolumeDefaultBid));

                click("reset");
                // Reset deletes the wolf's own rows, so the list falls back to type 0's two
                // selections.
                Assert.Empty(Data.ItemTypeDefaults.Where(d => d.typeID == wolf));
                Assert.Equal(new[] { "Volume Ask", "Volume Bid" }, RunningProgram.Column(defaults, 0));

                // A failed refresh leaves the wait row: its cells select nothing, removing it removes
                // nothing, and a manual price made with it selected copies nothing.
                ClickCell(prices, "Contract", 0);
                // Removing Contract here means a later manual price must create a new row, and the
                // final check can show that nothing was copied into it.
                tools["removePriceBt"].PerformClick();
                const string wait = "Please wait while prices update...";
                m_server.Stop();
                try
                {
                    // With the server down, the refresh leaves only the wait row.
                    tools["priceRefreshBt"].PerformClick();
                    Assert.Equal(new[] { wait }, RunningProgram.Column(prices, 0));
                    ClickCell(prices, wait, 3);
                    ClickCell(prices, wait, 0);
                    tools["removePriceBt"].PerformClick();
                    // The Forge's stored row survives the removal that was attempted while the
                    // wait row was showing.
                    Assert.NotNull(Data.PricesTable.FindByDataSourceIDRegionIDTypeID(1, 10000002, wolf));
                    tools["AddManualBt"].PerformClick();
                }
                finally
                {
                    m_server.Start();
                }
                Assert.Equal(new[] { "Contract", "The Forge" }, RunningProgram.Column(prices, 0));
                // A sell median of 0 shows that the new Contract row copied nothing from the wait
                // row.
                Assert.Equal(0m, Data.PricesTable.FindByDataSourceIDRegionIDTypeID(0, 2, wolf).SellMedian);
            }
        }

        [Fact]
        public void SavedPrices_AreReadBackAtTheNextStart()
        {
            // The saved file is deleted in finally, so it cannot reach later runs.
            string path = Path.Combine(Core.CoreClass.Pathing.getDataPath(), "Prices.xml");
            try
            {
                Prices.DefaultRegionID = 10000043;
                Prices.SetPriceDefaultRegions(new List<long> { 10000043, 10000030 });
                // Downloads a row for a region that differs from the built-in one, so the save
                // holds values the reset below does not.
                Prices.GetItemPrice(2046, 10000043L);
                object[] row = Data.PricesTable.FindByDataSourceIDRegionIDTypeID(1, 10000043, 2046).ItemArray;
                Prices.SavePrices();

                // The next run starts with the built-in values.
                Prices.DefaultRegionID = 10000002;
                // These assignments and the cleared set stand for the built-in state of a fresh
                // start.
                Prices.SetPriceDefaultRegions(new List<long> { 10000002 });
                Data.Clear();
                Prices.LoadPrices();

                Assert.Equal(10000043, Prices.DefaultRegionID);
                Assert.Equal(new[] { 10000043L, 10000030L }, Prices.GetPriceDefaultRegions());
                // The row read back matches the saved row column for column.
                Assert.Equal(row, Data.PricesTable.FindByDataSourceIDRegionIDTypeID(1, 10000043, 2046).ItemArray);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
