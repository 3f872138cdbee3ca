/*
 * Drives the item page through the real main form, hosted by RunningProgram against the local API
 * server from ApiServerFixture. Each test opens an item page by selecting an order row on the main
 * page and clicking its type menu. It then works the page's own controls, which
 * RunningProgram.Field finds by field name, and checks lists, graphs, dialogs and files. Static
 * state that the tests change (the plugin list, the default region and the current directory) is
 * restored in finally blocks. Downloads end on the UI thread after the click returns, so those
 * checks poll with WaitFor.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using EveMeep3Main;
using EveMeep3Main.Pages;
using Pricing;
using Xunit;

namespace Tests
{
    /// <summary>The item page as the main page opens it, driven through its own controls.</summary>
    public class ItemPageTests : IClassFixture<ApiServerFixture>
    {
        /// <summary>Selects the type's row among the main page's orders and clicks "View Item Type".</summary>
        private static ItemPage ViewItemType(RunningProgram program, string typeName)
        {
            // The main page comes from the running form and is searched for the order row by its
            // first column.
            MainPage main = program.Page<MainPage>();
            ListView orders = RunningProgram.Field<ListView>(main, "ordersListView");
            // Clearing first leaves only the named row selected when typeMenu fires.
            orders.SelectedItems.Clear();
            orders.Items.Cast<ListViewItem>().First(i => i.Text == typeName).Selected = true;
            RunningProgram.Field<ToolStripMenuItem>(main, "typeMenu").PerformClick();
            // Page returns the page that the click switched to. The name label shows that it is
            // the requested type.
            ItemPage page = program.Page<ItemPage>();
            Assert.Equal(typeName, RunningProgram.Field<Label>(page, "nameLabel").Text);
            return page;
        }

        /// <summary>Selects a tab of the item page, as its user does before using what is on it.</summary>
        private static void ShowTab(ItemPage page, string name)
        {
            // Shows the named tab page. The orders test needs this so that its lists get windows
            // before downloading.
            RunningProgram.Field<TabControl>(page, "ItemTabControl").SelectedTab = RunningProgram.Field<TabPage>(page, name);
        }

        [Fact]
        public void Assets_ShowTheTypesRowsAndTotal_OpenTheContainerAndTheRefiningPlugin()
        {
            // The plugin is built on its own, and its output lies four folders above the test
            // binaries.
            string built = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../stubs/RefiningPlugin/bin/Debug/net48/RefiningPlugin.dll"));
            // A fresh folder holds only the plugin, so the shared list gets just that one.
            string dir = Path.Combine(Path.GetTempPath(), "itemplugins-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.Copy(built, Path.Combine(dir, "RefiningPlugin.dll"));
            // Common.Plugins is the program-wide plugin list. Loading it before the program starts
            // lets the pages offer the plugin.
            Common.Plugins.FindPlugins(dir);
            try
            {
                using (RunningProgram program = new RunningProgram())
                {
                    ItemPage page = ViewItemType(program, "Tritanium");
                    ListView assets = RunningProgram.Field<ListView>(page, "assetListView");
                    // Valued at the default region's (The Forge's) sell median: (5.39 + 5.50) / 2.
                    string value = (50000 * 5.445m).ToString("N2");
                    // Asset rows are grouped by owner name. The character's group holds the single
                    // stack of this type.
                    ListViewItem held = assets.Groups["Ada Miner"].Items.Cast<ListViewItem>().Single();
                    Assert.Equal(new[] { "Large Secure Container", 50000.ToString("N0"), value }, RunningProgram.Cells(held));
                    // The Totals row equals that row, because the character holds the only stack.
                    Assert.Equal(new[] { "Total of all items", 50000.ToString("N0"), value },
                        RunningProgram.Cells(assets.Groups["Totals"].Items.Cast<ListViewItem>().Single()));

                    // The plugin's entry in the asset menu opens its page, in its own tab, with the type.
                    held.Selected = true;
                    RunningProgram.Field<ContextMenuStrip>(page, "assetMenuStrip").Items.Cast<ToolStripItem>()
                        .Single(i => i.Text == "Refining (stand-in)").PerformClick();
                    TabControl tabs = RunningProgram.Field<TabControl>(program.Form, "pagesTabControl");
                    Assert.Equal("Refining (stand-in)", tabs.SelectedTab.Text);
                    // Find returns the first Label inside the plugin's tab, which names the type
                    // it was given.
                    Assert.Equal("Refining Tritanium", RunningProgram.Find<Label>(tabs.SelectedTab).Text);

                    // "Open Parent" on a container's row shows, in the assets tab, what its station holds.
                    page = ViewItemType(program, "Large Secure Container");
                    assets = RunningProgram.Field<ListView>(page, "assetListView");
                    // Items[0] is the container stack itself, whose location is a station.
                    assets.Groups["Ada Miner"].Items[0].Selected = true;
                    RunningProgram.Field<ToolStripButton>(page, "openParentButton").PerformClick();
                    // Open Parent switches to the assets page and puts a ContainerPage inside it,
                    // which Find locates among its children.
                    ContainerPage contents = RunningProgram.Find<ContainerPage>(program.Page<AssetsPage>());
                    Assert.Equal("Contents of Jita IV - Moon 4 - Caldari Navy Assembly Plant owned by Ada Miner",
                        RunningProgram.Field<Label>(contents, "titleLabel").Text);
                    // Sorting the texts makes the check independent of the list's display order.
                    Assert.Equal(new[] { "Large Secure Container", "Rifter" }, RunningProgram.Field<ListView>(contents, "contentsListView")
                        .Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));

                    // "Look Inside" shows what the container holds.
                    page = ViewItemType(program, "Large Secure Container");
                    // The same row is selected on a freshly opened page before Look Inside is
                    // clicked.
                    RunningProgram.Field<ListView>(page, "assetListView").Groups["Ada Miner"].Items[0].Selected = true;
                    RunningProgram.Field<ToolStripMenuItem>(page, "lookInsideToolStripMenuItem").PerformClick();
                    contents = RunningProgram.Find<ContainerPage>(program.Page<AssetsPage>());
                    Assert.Equal("Contents of Large Secure Container owned by Ada Miner", RunningProgram.Field<Label>(contents, "titleLabel").Text);
                    // Each row's name is joined with its quantity column, N0-formatted, and sorted
                    // so that the order does not matter.
                    Assert.Equal(new[] { "Pyerite " + 20000.ToString("N0"), "Tritanium " + 50000.ToString("N0") },
                        RunningProgram.Field<ListView>(contents, "contentsListView").Items.Cast<ListViewItem>()
                            .Select(i => i.Text + " " + i.SubItems[1].Text).OrderBy(t => t));
                }
            }
            finally
            {
                // FindPlugins on a folder that does not exist leaves the shared list empty, so
                // other tests do not see the plugin. It runs before the folder is deleted.
                Common.Plugins.FindPlugins(Path.Combine(dir, "none"));
                Directory.Delete(dir, true);
            }
        }

        /// <summary>Answers the RegionBox: selects the region in the list, clicks the button, then accepts.</summary>
        private static void Pick(Form box, string list, string region, string button)
        {
            // IndexOf returns -1 when the region is not listed, and SetSelected then throws, so a
            // wrong name stops the test at the dialog.
            ListBox lb = RunningProgram.Field<ListBox>(box, list);
            lb.SetSelected(lb.Items.IndexOf(region), true);
            // The named button acts on the selection, and acceptBt then confirms the box.
            RunningProgram.Field<Button>(box, button).PerformClick();
            RunningProgram.Field<Button>(box, "acceptBt").PerformClick();
        }

        [Fact]
        public void Orders_DownloadRefreshRemoveRegionsAndConfigureTheDefaultRegion()
        {
            // DefaultRegionID is static, so finally puts it back for other tests.
            long oldDefault = Prices.DefaultRegionID;
            try
            {
                using (RunningProgram program = new RunningProgram())
                {
                    ItemPage page = ViewItemType(program, "Rifter");
                    ListView buy = RunningProgram.Field<ListView>(page, "buyListView");
                    ListView sell = RunningProgram.Field<ListView>(page, "sellListView");
                    ToolStripComboBox regions = RunningProgram.Field<ToolStripComboBox>(page, "regionSelectComboBox");
                    // Column 1 holds each order's region. Distinct and sorted, it gives the set of
                    // regions shown.
                    Func<ListView, string[]> shown = lv => lv.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text) // regions
                        .Distinct().OrderBy(r => r).ToArray();
                    // Shown, the lists get windows, so a download's display comes back to this thread
                    // (under Mono, InvokeRequired is false for a control without a window).
                    ShowTab(page, "ordersTab");
                    // WaitFor polls until both handles exist, and it returns false if they never
                    // do.
                    Assert.True(RunningProgram.WaitFor(() => buy.IsHandleCreated && sell.IsHandleCreated));
                    Assert.Empty(buy.Items);
                    Assert.Empty(sell.Items);

                    // With no orders shown, "Refresh Orders" downloads the default region's.
                    RunningProgram.Field<ToolStripButton>(page, "refreshOrders").PerformClick();
                    // The default region alone gives 4 buy and 4 sell orders.
                    Assert.True(RunningProgram.WaitFor(() => buy.Items.Count == 4 && sell.Items.Count == 4));
                    Assert.Equal(new[] { "The Forge" }, shown(buy));

                    regions.SelectedItem = "Domain";
                    ToolStripItem download = RunningProgram.Field<ToolStripButton>(page, "downloadOrders");
                    download.PerformClick();
                    // Domain adds 2 to each list, so 4 + 2 = 6, and the default region's orders
                    // stay.
                    Assert.True(RunningProgram.WaitFor(() => buy.Items.Count == 6 && sell.Items.Count == 6));
                    Assert.Equal(new[] { "Domain", "The Forge" }, shown(sell));
                    // The price in column 4 picks out the one buy row from Domain.
                    ListViewItem domainBuy = buy.Items.Cast<ListViewItem>().Single(i => i.SubItems[4].Text == 431795.06m.ToString("N2"));
                    // Columns are station, region, jumps, quantity, price, and the timestamp plus
                    // 90 days as a short date.
                    Assert.Equal(new[] { "Amarr VIII (Oris) - Emperor Family Academy", "Domain", "5 jumps", "96", 431795.06m.ToString("N2"),
                        new DateTime(2026, 12, 1, 15, 53, 37).AddDays(90).ToShortDateString() }, RunningProgram.Cells(domainBuy));
                    ListViewItem own = sell.Items.Cast<ListViewItem>().Single(i => i.SubItems[4].Text == 450000m.ToString("N2"));
                    Assert.Equal(Color.LightBlue, own.BackColor);

                    // "Remove Region(s)": The Forge taken out in the dialog leaves Domain's orders.
                    RunningProgram.Answer(RunningProgram.Field<ToolStripButton>(page, "removeRegionsBt").PerformClick,
                        b => Pick(b, "selectedRegionListbox", "The Forge", "removeSelectedRegionButton"));
                    Assert.Equal(new[] { "Domain" }, shown(buy));
                    Assert.Equal(new[] { "Domain" }, shown(sell));

                    // "Configure DefaultRegion" makes Heimatar the default; downloading it adds its orders.
                    regions.SelectedItem = " Default Region";
                    ToolStripButton manage = RunningProgram.Field<ToolStripButton>(page, "manageRegionsBt");
                    Assert.Equal("Configure DefaultRegion", manage.Text);
                    // Answer clicks the button, lets Pick work the modal box while it is open, and
                    // returns the box for inspection once it has closed.
                    Form box = RunningProgram.Answer(manage.PerformClick, b => Pick(b, "regionsLB", "Heimatar", "addSelectedRegionButton"));
                    // The choice is stored as the region's id in the static DefaultRegionID.
                    Assert.Equal(10000030, Prices.DefaultRegionID);
                    // The region it replaced went back to the list of all regions.
                    Assert.Equal(new[] { "Domain", "Sinq Laison", "The Forge", "Universe" },
                        RunningProgram.Field<ListBox>(box, "regionsLB").Items.Cast<string>());
                    download.PerformClick();
                    // Domain alone left 6 - 4 = 2 rows per list, so Heimatar adds 1 each, making
                    // 3.
                    Assert.True(RunningProgram.WaitFor(() => buy.Items.Count == 3 && sell.Items.Count == 3));
                    Assert.Equal(new[] { "Domain", "Heimatar" }, shown(buy));
                }
            }
            finally
            {
                Prices.DefaultRegionID = oldDefault;
            }
        }

        [Fact]
        public void History_DownloadDrawsPriceAndMovement_HidesThem_ExportsTheRows()
        {
            // The export writes into the current directory, so the original is kept for finally to
            // restore.
            string cwd = Environment.CurrentDirectory;
            string dir = Path.Combine(Path.GetTempPath(), "itemhistory-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                using (RunningProgram program = new RunningProgram())
                {
                    // Pyerite has no open order on the main page; its item page opens as that page opens one.
                    ((AssetsPage)MainForm.SwitchPage(typeof(AssetsPage))).DisplayItemPage(35);
                    ItemPage page = program.Page<ItemPage>();
                    ShowTab(page, "historyPage");
                    ToolStrip strip = RunningProgram.Field<ToolStrip>(page, "toolStrip4");
                    // This is the graph's live curve list, so later reads see the curves that
                    // downloads add and buttons remove.
                    ZedGraph.CurveList curves = RunningProgram.Field<ZedGraph.ZedGraphControl>(page, "historyGraph").GraphPane.CurveList;
                    // Each curve is shown as its label and point count, in drawing order.
                    Func<string[]> drawn = () => curves.Select(c => c.Label.Text + " " + c.Points.Count).ToArray();
                    Assert.Empty(curves);

                    RunningProgram.Field<ToolStripComboBox>(page, "historyComboBox").SelectedItem = "The Forge";
                    strip.Items["historyDownloadButton"].PerformClick();
                    // The download fills the graph after the click returns. Two curves mean that
                    // both series arrived.
                    Assert.True(RunningProgram.WaitFor(() => curves.Count == 2));
                    Assert.IsType<ZedGraph.JapaneseCandleStickItem>(curves["Orders"]);
                    Assert.IsType<ZedGraph.BarItem>(curves["Movement"]);
                    // Ten days of history give ten points in each curve.
                    Assert.Equal(new[] { "Orders 10", "Movement 10" }, drawn());

                    ToolStripItem price = strip.Items["priceButton"], movement = strip.Items["movementButton"];
                    // Each button toggles its curve and its own text. Hiding price leaves
                    // movement, hiding both empties the graph, and showing price again brings only
                    // price back.
                    price.PerformClick();
                    Assert.Equal("Show Price", price.Text);
                    Assert.Equal(new[] { "Movement 10" }, drawn());
                    movement.PerformClick();
                    Assert.Equal("Show Movement", movement.Text);
                    Assert.Empty(curves);
                    price.PerformClick();
                    Assert.Equal(new[] { "Orders 10" }, drawn());

                    // "Export to CSV" offers its file in the current folder, then writes a header and a line a day.
                    Environment.CurrentDirectory = dir;
                    // The save dialog is modal. Answer clicks its Save button, which accepts the
                    // proposed name in the current folder.
                    Form dialog = RunningProgram.Answer(strip.Items["historyExportButton"].PerformClick,
                        d => d.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick());
                    Assert.Equal("Save Exported Historical Data", dialog.Text);
                    string[] lines = File.ReadAllLines(Path.Combine(dir, "History - Pyerite - The Forge.txt"));
                    Assert.Equal("typeID,regionID,date,average,maximum,minimum,movement,", lines[0]);
                    // One header line plus one line for each of ten days gives 11.
                    Assert.Equal(11, lines.Length);
                }
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void PriceChanges_ReachTheShownItemPage_NotAClosedOneUntilItIsShownAgain()
        {
            using (RunningProgram program = new RunningProgram())
            {
                // Opening the Rifter page replaces the Tritanium page in the assets content, so
                // Tritanium's is no longer shown.
                ItemPage closed = ViewItemType(program, "Tritanium");
                ItemPage shown = ViewItemType(program, "Rifter");
                ListView closedAssets = RunningProgram.Field<ListView>(closed, "assetListView");
                ListView shownAssets = RunningProgram.Field<ListView>(shown, "assetListView");
                // Raises the price event for the page's own type id, read from its private field,
                // in the default region.
                Action<ItemPage> priceChanged = p => Prices.RaisePriceChangedEvent(RunningProgram.Field<int>(p, "m_typeID"), Prices.DefaultRegionID);
                // Both lists are emptied, so a reload shows up as rows coming back.
                closedAssets.Items.Clear();
                shownAssets.Items.Clear();

                // A price change reloads the shown page; the page it replaced no longer listens.
                priceChanged(closed);
                priceChanged(shown);
                Assert.Empty(closedAssets.Items);
                Assert.NotEmpty(shownAssets.Items);

                // Shown again in its place, the closed page listens again.
                RunningProgram.Field<EveMeep3Main.UserControls.PageContentPanel>(program.Page<AssetsPage>(), "content").SwitchPage(closed);
                closedAssets.Items.Clear();
                priceChanged(closed);
                Assert.NotEmpty(closedAssets.Items);
            }
        }
    }
}
