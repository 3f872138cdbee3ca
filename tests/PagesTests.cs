using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EveMeep3Main;
using Xunit;

namespace Tests
{
    public class PagesTests
    {
        /// <summary>
        /// Sorts a real ListView on column 1 (column 0 holds a label) and returns column 1 in order.
        /// </summary>
        private static string[] Sorted(TypeCode useType, SortOrder order, params string[] values)
        {
            using (ListView lv = new ListView { View = View.Details })
            {
                IntPtr handle = lv.Handle;
                foreach (string v in values)
                {
                    ListViewItem lvi = new ListViewItem("row");
                    lvi.SubItems.Add(v);
                    lv.Items.Add(lvi);
                }
                ListViewColumnSorter sorter = new ListViewColumnSorter(lv);
                Assert.Same(sorter, lv.ListViewItemSorter);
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
            string a = 99m.ToString("N2"), b = 1234.5m.ToString("N2"), c = 12000m.ToString("N2");
            Assert.Equal(new[] { a, b, c }, Sorted(TypeCode.Double, SortOrder.Ascending, b, c, a));
            Assert.Equal(new[] { c, b, a }, Sorted(TypeCode.Double, SortOrder.Descending, b, a, c));
            // Text that is no number (a range such as "region") goes before the numbers.
            Assert.Equal(new[] { "region", a, c }, Sorted(TypeCode.Double, SortOrder.Ascending, c, "region", a));
        }

        [Fact]
        public void SorterReadsDatesAsDates()
        {
            string a = new DateTime(2025, 12, 31, 23, 0, 0).ToString(CultureInfo.CurrentCulture);
            string b = new DateTime(2026, 2, 15, 8, 30, 0).ToString(CultureInfo.CurrentCulture);
            string c = new DateTime(2026, 12, 1, 9, 0, 0).ToString(CultureInfo.CurrentCulture);
            Assert.Equal(new[] { a, b, c }, Sorted(TypeCode.DateTime, SortOrder.Ascending, c, a, b));
            Assert.Equal(new[] { c, b, a }, Sorted(TypeCode.DateTime, SortOrder.Descending, b, c, a));
        }

        [Fact]
        public void SorterComparesTextIgnoringCaseAndNoneKeepsTheOrder()
        {
            Assert.Equal(new[] { "Alpha", "beta", "Gamma" }, Sorted(TypeCode.String, SortOrder.Ascending, "beta", "Gamma", "Alpha"));
            Assert.Equal(new[] { "Gamma", "beta", "Alpha" }, Sorted(TypeCode.String, SortOrder.Descending, "beta", "Alpha", "Gamma"));
            Assert.Equal(new[] { "beta", "Gamma", "Alpha" }, Sorted(TypeCode.String, SortOrder.None, "beta", "Gamma", "Alpha"));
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
            Assert.True(File.Exists(built), "build stubs/RefiningPlugin first: " + built);
            string dir = NewFolder();
            string dll = Path.Combine(dir, "RefiningPlugin.dll");
            File.Copy(built, dll);
            File.WriteAllText(Path.Combine(dir, "broken.dll"), "not an assembly");

            PluginServices ps = new PluginServices();
            ps.FindPlugins(dir);
            ps.FindPlugins(dir);

            Assert.Single(ps.AvailablePlugins);
            EveMeep3Main.Types.AvailablePlugin ap = ps.AvailablePlugins[0];
            Assert.Equal(dll, ap.AssemblyPath);
            Assert.IsAssignableFrom<PluginInterface.IRefining>(ap.Instance);
            Assert.Equal(new Version(1, 0, 0, 0), new Version(ap.Instance.Version));
            Assert.Same(ap, ps.AvailablePlugins.Find(ap.Instance.Name));
            Assert.Null(ps.AvailablePlugins.Find("no such plugin"));
        }

        [Fact]
        public void FindPluginsInAFolderWithoutPluginsFindsNone()
        {
            PluginServices ps = new PluginServices();
            ps.FindPlugins(NewFolder());
            Assert.Empty(ps.AvailablePlugins);
            ps.FindPlugins(Path.Combine(NewFolder(), "missing"));
            Assert.Empty(ps.AvailablePlugins);
        }
    }
}
