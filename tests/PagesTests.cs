/*
 * Checks list sorting, the main page's navigation and plugin loading. Sorted builds a details
 * ListView, attaches a ListViewColumnSorter and reads column 1 back. The main page tests run the
 * program through RunningProgram with the local API server, and they raise clicks and double
 * clicks by calling the lists' protected handlers. The plugin tests load from fresh temp folders
 * into their own PluginServices, which leaves the program-wide list untouched.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EveMeep3Main;
using EveMeep3Main.Pages;
using Xunit;

namespace Tests
{
    public class PagesTests : IClassFixture<ApiServerFixture>
    {
        /// <summary>
        /// Sorts a real ListView on column 1 (column 0 holds a label) and returns column 1 in order.
        /// </summary>
        private static string[] Sorted(TypeCode useType, SortOrder order, params string[] values)
        {
            using (ListView lv = new ListView { View = View.Details })
            {
                // Reading Handle creates the list's window before items are added and sorted.
                IntPtr handle = lv.Handle;
                foreach (string v in values)
                {
                    ListViewItem lvi = new ListViewItem("row");
                    lvi.SubItems.Add(v);
                    lv.Items.Add(lvi);
                }
                ListViewColumnSorter sorter = new ListViewColumnSorter(lv);
                sorter.SortColumn = 1;
                sorter.UseType = useType;
                sorter.Order = order;
                lv.Sort();
                return lv.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
            }
        }

        [Fact]
        public void SorterReadsNumbersWithGroupSeparatorsAsNumbers()
        {
            // N2 inserts group separators, as in 1,234.50 and 12,000.00 in an English culture. A
            // plain text sort would put both before 99.00.
            string a = 99m.ToString("N2"), b = 1234.5m.ToString("N2"), c = 12000m.ToString("N2");
            // Inputs are given out of order, and the numeric order is 99 < 1234.5 < 12000.
            Assert.Equal(new[] { a, b, c }, Sorted(TypeCode.Double, SortOrder.Ascending, b, c, a));
            Assert.Equal(new[] { c, b, a }, Sorted(TypeCode.Double, SortOrder.Descending, b, a, c));
            // Text that is no number (a range such as "region") goes before the numbers.
            Assert.Equal(new[] { "region", a, c }, Sorted(TypeCode.Double, SortOrder.Ascending, c, "region", a));
        }

        [Fact]
        public void MainPage_AColumnClickSortsByItAndASecondClickTurnsTheOrderRound()
        {
            using (RunningProgram program = new RunningProgram())
            {
                MainPage page = program.Page<MainPage>();
                ListView orders = RunningProgram.Field<ListView>(page, "ordersListView");
                string[] names = { "Damage Control I", "Large Secure Container", "Mexallon", "Rifter", "Tritanium" };

                // Calls the protected OnColumnClick as a header click would. The first click on a
                // column sorts ascending.
                RunningProgram.Call(orders, "OnColumnClick", new ColumnClickEventArgs(0));
                Assert.Equal(names, RunningProgram.Column(orders, 0));
                // A second click on the same column reverses the order.
                RunningProgram.Call(orders, "OnColumnClick", new ColumnClickEventArgs(0));
                Assert.Equal(names.Reverse(), RunningProgram.Column(orders, 0));

                // The industry list reads its End Time column as dates.
                ListView jobs = RunningProgram.Field<ListView>(page, "industryListView");
                RunningProgram.Call(jobs, "OnColumnClick", new ColumnClickEventArgs(3));
                // The column is parsed as dates, so the check is date order, which a text sort of
                // the formatted values need not give.
                DateTime[] ends = RunningProgram.Column(jobs, 3).Select(DateTime.Parse).ToArray();
                Assert.Equal(ends.OrderBy(d => d), ends);
                RunningProgram.Call(jobs, "OnColumnClick", new ColumnClickEventArgs(3));
                Assert.Equal(ends.Reverse(), RunningProgram.Column(jobs, 3).Select(DateTime.Parse));
            }
        }

        private static void Select(ListView lv, Func<ListViewItem, bool> which)
        {
            // Clears first so that only the matched row is selected. First throws if no row
            // matches.
            lv.SelectedItems.Clear();
            lv.Items.Cast<ListViewItem>().First(which).Selected = true;
        }

        private static void DoubleClick(ListView lv)
        {
            // Passes two clicks of the left button straight to the protected handler.
            RunningProgram.Call(lv, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 1, 1, 0));
        }

        [Fact]
        public void MainPage_OpensThePagesOfEntitiesAccountsAndItemTypes()
        {
            using (RunningProgram program = new RunningProgram())
            {
                MainPage page = program.Page<MainPage>();
                ListView portraits = RunningProgram.Field<ListView>(page, "characterListView");

                Select(portraits, i => i.Text == "Ada Miner");
                DoubleClick(portraits);
                Assert.Equal("Ada Miner", RunningProgram.Field<Label>(program.Page<CharacterPage>(), "nameLabel").Text);

                Select(portraits, i => i.Text == "Stand-in Industries");
                DoubleClick(portraits);
                CorporationPage corp = program.Page<CorporationPage>();
                Assert.Equal("Stand-in Industries", RunningProgram.Field<Label>(corp, "nameLabel").Text);
                Assert.Equal(new[] { "Ada Miner", "Bo Hauler" }, RunningProgram.Field<ListBox>(corp, "membersListBox").Items.Cast<string>());

                // The corporation's master wallet: its journal, newest first.
                ListView accounts = RunningProgram.Field<ListView>(page, "accountsListView");
                // Accounts are grouped by owner, and a row's text starts with its account key.
                Select(accounts, i => i.Group.Header == "Stand-in Industries" && i.Text.StartsWith("1000"));
                DoubleClick(accounts);
                WalletDetailPage wallet = program.Page<WalletDetailPage>();
                Assert.Equal("Stand-in Industries : 1000", RunningProgram.Field<Label>(wallet, "titleLabel").Text);
                // Journal amounts sit in column 1, N2-formatted, newest first.
                Assert.Equal(new[] { 21654321m, -3000000m, 969000000m }.Select(m => m.ToString("N2")),
                    RunningProgram.Column(RunningProgram.Field<ListView>(wallet, "journalListView"), 1));

                ListView orders = RunningProgram.Field<ListView>(page, "ordersListView");
                Select(orders, i => i.Text == "Rifter");
                RunningProgram.Field<ToolStripMenuItem>(page, "typeMenu").PerformClick();
                Assert.Equal("Rifter", RunningProgram.Field<Label>(program.Page<ItemPage>(), "nameLabel").Text);

                RunningProgram.Field<ToolStripMenuItem>(page, "showInfoToolStripMenuItem").PerformClick();
                // Show Info opens a separate form, found among the open forms. Single fails if
                // none or several are open.
                ShowInfoForm info = Application.OpenForms.OfType<ShowInfoForm>().Single();
                Assert.Equal("Rifter", RunningProgram.Field<Label>(info, "nameLabel").Text);
            }
        }

        private static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pagestests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void FindPluginsLoadsTheRefiningPluginAndSkipsBrokenDlls()
        {
            string built = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../stubs/RefiningPlugin/bin/Debug/net48/RefiningPlugin.dll"));
            // The plugin is built separately, and the message names the path that was expected.
            Assert.True(File.Exists(built), "build stubs/RefiningPlugin first: " + built);
            string dir = NewFolder();
            string dll = Path.Combine(dir, "RefiningPlugin.dll");
            File.Copy(built, dll);
            // A file with a .dll name but no assembly inside is expected to be skipped, not to
            // throw.
            File.WriteAllText(Path.Combine(dir, "broken.dll"), "not an assembly");

            PluginServices ps = new PluginServices();
            // Scanning the same folder twice still leaves one entry, as Single checks.
            ps.FindPlugins(dir);
            ps.FindPlugins(dir);

            Assert.Single(ps.AvailablePlugins);
            EveMeep3Main.Types.AvailablePlugin ap = ps.AvailablePlugins[0];
            Assert.Equal(dll, ap.AssemblyPath);
            Assert.IsAssignableFrom<PluginInterface.IRefining>(ap.Instance);
        }

        [Fact]
        public void FindPluginsInAFolderWithoutPluginsFindsNone()
        {
            PluginServices ps = new PluginServices();
            ps.FindPlugins(NewFolder());
            Assert.Empty(ps.AvailablePlugins);
            // A folder that does not exist also yields no plugins rather than an exception.
            ps.FindPlugins(Path.Combine(NewFolder(), "missing"));
            Assert.Empty(ps.AvailablePlugins);
        }
    }
}
