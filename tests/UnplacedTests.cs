/*
 * Exercises program parts through xUnit, with each test driving a real object and checking what it
 * shows, returns or writes. The Timeline test swaps a deserialized profile into Common's private
 * static profile field by reflection and puts the old one back in a finally block, because that
 * static is shared with every other reader. The Component tests run the update logic against file
 * URIs from inside a temporary working folder, which is restored afterwards. One test starts the
 * built program under mono from a copied folder and polls for the components file it writes. The
 * RegionBox test drives a modal dialog from its Shown event and restores the default price
 * regions. The Field, Call and Any helpers come from RunningProgram through the using static
 * directive.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;

using Core;
using EveAPI;
using EveMeep3Main;
using EveMeep3Main.UserControls;
using Pricing;
using Xunit;
using static Tests.RunningProgram;

namespace Tests
{
    /// <summary>
    /// Parts the program places nowhere (Timeline, StandingComparer, Component's update), the
    /// components file written at start, and the RegionBox dialog in the mode that picks several regions.
    /// </summary>
    public class UnplacedTests : IClassFixture<ApiServerFixture>
    {
        /// <summary>
        /// Returns the ids of the jobs currently drawn, read from the private DisplayedJobs map of
        /// bar rectangle to job id. The ids are sorted ascending so that assertions don't depend on
        /// dictionary order.
        /// </summary>
        private static long[] Shown(Timeline tl)
        {
            return Field<Dictionary<Rectangle, long>>(tl, "DisplayedJobs").Values.OrderBy(v => v).ToArray();
        }

        /// <summary>
        /// The field is static, so it is read and written with a null target. If the name doesn't
        /// match, GetField returns null and the test fails at its first use.
        /// </summary>
        private static readonly FieldInfo CurrentProfile = typeof(Common).GetField("m_profile", BindingFlags.Static | BindingFlags.NonPublic);

        [Fact]
        public void Timeline_ShowsARowPerBlueprintLocationAndItsJobsInEveryView()
        {
            // The example profile, updated once from the stand-in, is made the current one without
            // its timer (a timer pass reports to the window thread while the test holds it).
            Profile prof = Profile.Deserialize(Path.Combine(ApiServerFixture.StubsFolder, "example-profile.xml"));
            // One Update fills the profile's API tables before it becomes current, so the Timeline
            // reads its jobs from that data.
            prof.Update();
            // Kept so the finally block can restore the shared static after the test.
            object before = CurrentProfile.GetValue(null);
            CurrentProfile.SetValue(null, prof);
            // These are the job ids expected in every view that starts at the chosen start date,
            // already sorted the way Shown returns them.
            long[] now = { 500000001L, 500000101L, 500000102L };
            // The form is shown so the control gets a real size and handle, because bar rectangles
            // and hit tests depend on that size.
            using (Form form = new Form { ClientSize = new Size(770, 300) })
            {
                Timeline tl = new Timeline { Dock = DockStyle.Fill };
                form.Controls.Add(tl);
                form.Show();
                // Bound to this Timeline instance so the finally block can detach it from Common's
                // static ProfileChangedEvent. A delegate with the same target and method compares
                // equal, so removal also works on a subscription made elsewhere.
                EventHandler changed = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), tl,
                    typeof(Timeline).GetMethod("Common_ProfileChangedEvent", Any));
                try
                {
                    tl.Initialize();
                    // Lets pending window messages run after Initialize and before the start date
                    // is set.
                    Application.DoEvents();
                    tl.StartDate = new DateTime(2026, 12, 13);

                    // ToArray keeps the dictionary's enumeration order, so this checks the row
                    // order as well as the set of location keys.
                    Assert.Equal(new[] { 60003760L, 60008494L, 60011866L, 60004588L }, tl.RowItems.Keys.ToArray());
                    Assert.Equal(60011866L, tl.RowNames["Dodixie, Dodixie IX - Moon 20 - Federation Navy Assembly Plant"]);
                    // Four jobs pass the filter but only three are drawn: the fourth lies outside
                    // every window that starts here, and it shows up only after stepping a year
                    // back.
                    Assert.Equal(4, tl.FilteredJobs.Count);
                    Assert.Equal(now, Shown(tl));

                    // Week, Month, Year; a year back shows the job that ended on 12-05 as well.
                    foreach (var view in new[] { Timeline.TimePeriod.Week, Timeline.TimePeriod.Month, Timeline.TimePeriod.Year })
                    {
                        // Each ZoomOut widens the period by one step, Day to Week to Month to
                        // Year, and the drawn set stays the same each time.
                        tl.ZoomOut();
                        Assert.Equal(view, tl.TimeLength);
                        Assert.Equal(now, Shown(tl));
                    }
                    // In Year view, TimeSpanPrev moves the start back by one year, which brings
                    // the earlier job 500000002 into range.
                    tl.TimeSpanPrev();
                    Assert.Equal(new DateTime(2025, 12, 13), tl.StartDate);
                    Assert.Equal(new[] { 500000001L, 500000002L, 500000101L, 500000102L }, Shown(tl));
                    // Stepping forward again restores the original window. Then three ZoomIn calls
                    // undo the three ZoomOut calls and return to Day.
                    tl.TimeSpanNext();
                    Assert.Equal(now, Shown(tl));
                    tl.ZoomIn();
                    tl.ZoomIn();
                    tl.ZoomIn();
                    Assert.Equal(Timeline.TimePeriod.Day, tl.TimeLength);
                    Assert.Equal(now, Shown(tl));

                    // A double-click on a bar raises its job id; hovering it names the job.
                    Rectangle wolf = Field<Dictionary<Rectangle, long>>(tl, "DisplayedJobs").Single(kv => kv.Value == 500000101L).Key;
                    // Taking the bar's centre keeps the hit point inside it whatever its border
                    // and size.
                    int x = wolf.X + wolf.Width / 2, y = wolf.Y + wolf.Height / 2;
                    Assert.Equal(500000101L, tl.GetJobAt(x, y));
                    long clicked = -1;
                    tl.JobClickedEvent += (s, e) => clicked = e.ClickedID;
                    // Call invokes the protected override directly, so no real mouse input is
                    // needed. The handler subscribed just above records ClickedID.
                    Call(tl, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, x, y, 0));
                    Assert.Equal(500000101L, clicked);

                    // A move over the bar sets the tooltip text on the private toolTip1, which is
                    // read back here.
                    Call(tl, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, x, y, 0));
                    string tip = Field<ToolTip>(tl, "toolTip1").GetToolTip(tl);
                    // The expected status comes from GetJobStatus applied to the same job row, so
                    // the assertion follows that method rather than a fixed string.
                    var job = prof.GetEntity(98000001).API.CriusIndustry.Single(j => j.jobID == 500000101L);
                    Assert.StartsWith("Wolf Blueprint, Runs = 2", tip);
                    Assert.Contains("Production", tip);
                    Assert.Contains("Status: " + CriusScienceIndustryClass.GetJobStatus(job), tip);
                    Assert.Contains("Installer: Bo Hauler", tip);

                    // A filter keeps only the jobs it selects.
                    tl.Filter = "activityID = 1";
                    // The filter is a table expression. Both FilteredJobs and the drawn bars
                    // follow it, and two of the four jobs remain.
                    Assert.Equal(new[] { 500000001L, 500000101L }, tl.FilteredJobs.OrderBy(j => j).ToArray());
                    Assert.Equal(new[] { 500000001L, 500000101L }, Shown(tl));
                    tl.Filter = "installerID = 90000002";
                    Assert.Equal(new[] { 500000101L }, Shown(tl));
                    // An expression the table cannot read keeps the previous filter.
                    tl.Filter = "installerID =";
                    // The unreadable expression is rejected and Filter still returns the last
                    // valid one.
                    Assert.Equal("installerID = 90000002", tl.Filter);
                    Assert.Equal(new[] { 500000101L }, Shown(tl));

                    // A finished invention is hatched green if every run succeeded, else red.
                    var ada = prof.GetEntity(90000001).API.CriusIndustry;
                    // Matches the Day view's start, so both added jobs fall inside the drawn
                    // window.
                    DateTime day = new DateTime(2026, 12, 13);
                    // Both runs use a run count of 2. The first succeeds on both runs and the
                    // second on none, so they cover the two colour cases.
                    foreach (var run in new[] { new { job = 500000801, hour = 2, successful = 2 }, new { job = 500000802, hour = 14, successful = 0 } })
                    {
                        // Values are positional in the table's column order. Each job spans three
                        // hours from its start hour, for example 02:00 to 05:00 and 14:00 to 17:00
                        // on the view's day.
                        ada.Rows.Add((long)run.job, 90000001, 30000142L, 8, 1000000801L, 691, 60003760L, 60003760L, 2,
                            day.AddHours(run.hour), day.AddHours(run.hour + 3), 90000001, run.successful);
                        // AddJob reports true once the new row has been taken into the timeline.
                        Assert.True(tl.AddJob(run.job));
                    }
                    // Filtering on activity 8 leaves only the two added jobs for the colour check.
                    tl.Filter = "activityID = 8";
                    using (Bitmap shot = new Bitmap(tl.Width, tl.Height))
                    using (Graphics g = Graphics.FromImage(shot))
                    {
                        // Painting into an off-screen bitmap lets pixel colours be read without
                        // capturing the screen.
                        Call(tl, "OnPaint", new PaintEventArgs(g, tl.ClientRectangle));
                        Func<long, string> hatch = id =>
                        {
                            Rectangle bar = Field<Dictionary<Rectangle, long>>(tl, "DisplayedJobs").Single(kv => kv.Value == id).Key;
                            // The rectangle is inset by one pixel on each side to skip the
                            // outline, and only pixels with blue below 60 are kept.
                            var pixels = Enumerable.Range(bar.Left + 1, bar.Width - 2).SelectMany(px => Enumerable.Range(bar.Top + 1, bar.Height - 2)
                                .Select(py => shot.GetPixel(px, py))).Where(c => c.B < 60).ToList();
                            // A pixel such as (0,128,0) counts as green and one such as (230,20,0)
                            // counts as red. A bar with both colours would give "greenred", so the
                            // exact expected strings also rule out mixing.
                            return (pixels.Any(c => c.G > 100 && c.R < 60) ? "green" : "") + (pixels.Any(c => c.R > 200 && c.G < 60) ? "red" : "");
                        };
                        Assert.Equal(new[] { "green", "red" }, new[] { hatch(500000801L), hatch(500000802L) });
                    }
                }
                finally
                {
                    // The handler is detached before the old profile is restored, so restoring it
                    // doesn't trigger this timeline's handler.
                    typeof(Common).GetEvent("ProfileChangedEvent").RemoveEventHandler(null, changed);
                    CurrentProfile.SetValue(null, before);
                }
            }
        }

        [Fact]
        public void StandingComparer_SortsByNameOrStandingInBothOrders()
        {
            var items = new List<standingItem>
            {
                new standingItem { name = "Guristas", standing = -5.5 },
                new standingItem { name = "Amarr Empire", standing = 2.0 },
                new standingItem { name = "Caldari State", standing = 7.25 },
            };
            // The first two assertions run with the comparer's initial SortColumn, which orders by
            // name.
            StandingComparer cmp = new StandingComparer();
            // Re-sorts the same list in place on every call. The values have no ties, so each
            // result depends only on the comparer's settings.
            Func<IEnumerable<string>> sorted = () => { items.Sort(cmp); return items.Select(i => i.name).ToArray(); };

            cmp.Order = SortOrder.Ascending;
            Assert.Equal(new[] { "Amarr Empire", "Caldari State", "Guristas" }, sorted());
            cmp.Order = SortOrder.Descending;
            Assert.Equal(new[] { "Guristas", "Caldari State", "Amarr Empire" }, sorted());
            cmp.SortColumn = 1;
            // With SortColumn 1 the order follows standing: descending gives 7.25, 2.0, -5.5, and
            // ascending reverses it.
            Assert.Equal(new[] { "Caldari State", "Amarr Empire", "Guristas" }, sorted());
            cmp.Order = SortOrder.Ascending;
            Assert.Equal(new[] { "Guristas", "Amarr Empire", "Caldari State" }, sorted());
        }

        /// <summary>
        /// Wraps one file element in a named list under a latest root and returns that element. The
        /// attributes are spliced in raw, so they must be valid XML.
        /// </summary>
        private static XmlNode LatestNode(string list, string attributes)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<latest><" + list + "><file " + attributes + " /></" + list + "></latest>");
            return doc.DocumentElement.FirstChild.FirstChild;
        }

        [Fact]
        public void Component_ReadsTheLatestVersionFileAndSaysWhyItIsOutdated()
        {
            Component plugin = new Component();
            // The node comes from a plugins list, giving ComponentType Plugin, and FileName is the
            // last segment of Path.
            plugin.DeserializeLatestVersionFileXML(LatestNode("plugins",
                "Name='Refining' Path='Plugins/RefiningPlugin.dll' Version='1.2.0.0' MD5='abc' URL='file:///tmp/r.dll'"));
            Assert.Equal(Component.Type.Plugin, plugin.ComponentType);
            Assert.Equal("Refining", plugin.Name);
            Assert.Equal("RefiningPlugin.dll", plugin.FileName);
            Assert.Equal("Plugins/RefiningPlugin.dll", plugin.FilePath);
            Assert.Equal(new Version(1, 2, 0, 0), plugin.LatestVersion);
            Assert.Equal("file:///tmp/r.dll", plugin.DownloadURI);

            Component lib = new Component { Name = "ZedGraph" };
            // This node has no Name, so the name set beforehand is kept. The missing MD5 and URL
            // attributes read as empty strings.
            lib.DeserializeLatestVersionFileXML(LatestNode("components", "Path='ZedGraph.dll' Version='5.2.1.0'"));
            Assert.Equal(Component.Type.Component, lib.ComponentType);
            Assert.Equal("ZedGraph", lib.Name);
            Assert.Equal("", lib.LatestMD5);
            Assert.Equal("", lib.DownloadURI);

            // A lower current version makes the component outdated even when the MD5 matches.
            plugin.CurrentVersion = new Version(1, 0, 0, 0);
            plugin.CurrentMD5 = "abc";
            Assert.True(plugin.Outdated);
            Assert.Equal("Update Available", plugin.Status);

            plugin.CurrentVersion = new Version(1, 2, 0, 0);
            // With equal versions, an MD5 mismatch alone also counts as outdated, with its own
            // status text.
            plugin.CurrentMD5 = "def";
            Assert.True(plugin.Outdated);
            Assert.Equal("MD5 Checksum incorrect", plugin.Status);

            plugin.CurrentMD5 = "abc";
            Assert.False(plugin.Outdated);
            Assert.Equal("", plugin.Status);
        }

        /// <summary>
        /// Update may finish in the background. This polls every 50 ms for up to 200 rounds, 10
        /// seconds in total, while the status is "Downloading" or the Downloading flag is set, then
        /// returns whatever Status holds.
        /// </summary>
        private static string Fetch(Component c, StringWriter log)
        {
            c.Update(log);
            for (int i = 0; i < 200 && (c.Status == "Downloading" || c.Downloading); i++)
                Thread.Sleep(50);
            return c.Status;
        }

        [Fact]
        public void ComponentUpdate_FetchesAFileUrlOnlyWithTheRightMd5AndInsideTheCurrentFolder()
        {
            // The install check compares the target with the current folder. The working folder is
            // therefore moved into the temporary folder here and restored in finally.
            string cwd = Directory.GetCurrentDirectory();
            string dir = Path.Combine(Path.GetTempPath(), "update-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string source = Path.Combine(Path.GetTempPath(), "latest-" + Guid.NewGuid().ToString("N") + ".xml");
            // The source lies outside the working folder, so only the target path needs to be
            // inside it.
            File.WriteAllText(source, "<data version='2' />");
            Directory.SetCurrentDirectory(dir);
            try
            {
                StringWriter log = new StringWriter();
                string target = Path.Combine(dir, "Data", "Latest.xml");
                // LatestMD5 doesn't match the source's hash, so the first fetch must be refused
                // without writing the target.
                Component c = new Component { Name = "Latest", FilePath = target, DownloadURI = new Uri(source).AbsoluteUri,
                    LatestMD5 = "0123456789abcdef0123456789abcdef", LatestVersion = new Version(2, 0, 0, 0) };

                Assert.Equal("Wrong MD5", Fetch(c, log));
                Assert.False(File.Exists(target));

                // With the real hash the download completes. The missing Data folder is created,
                // and CurrentMD5 and CurrentVersion take the latest values.
                c.LatestMD5 = Component.GetMD5HashFromFile(source);
                Assert.Equal("Completed", Fetch(c, log));
                Assert.Equal("<data version='2' />", File.ReadAllText(target));
                Assert.Equal(c.LatestMD5, c.CurrentMD5);
                Assert.Equal(new Version(2, 0, 0, 0), c.CurrentVersion);

                // A file version that is not a plain dotted number gives way to the listed version.
                AssemblyBuilder ab = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("Beta"), AssemblyBuilderAccess.Save, dir);
                ab.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyFileVersionAttribute).GetConstructor(new[] { typeof(string) }), new object[] { "3.0 beta" }));
                ab.DefineDynamicModule("Beta", "Beta.dll");
                ab.DefineVersionInfoResource();
                ab.Save("Beta.dll");
                c.DownloadURI = new Uri(Path.Combine(dir, "Beta.dll")).AbsoluteUri;
                c.LatestMD5 = Component.GetMD5HashFromFile(Path.Combine(dir, "Beta.dll"));
                c.LatestVersion = new Version(3, 0, 0, 0);
                Assert.Equal("Completed", Fetch(c, log));
                Assert.Equal(new Version(3, 0, 0, 0), c.CurrentVersion);

                // A file that can't be put in place is not taken as installed.
                c.FilePath = Path.Combine(dir, "Data");
                c.LatestVersion = new Version(4, 0, 0, 0);
                Assert.Equal("copy error - Unable to install file", Fetch(c, log));
                Assert.Equal(new Version(3, 0, 0, 0), c.CurrentVersion);

                // The temp root is outside the working folder, so the path is refused, nothing is
                // written and the reason appears in the log.
                string outside = Path.Combine(Path.GetTempPath(), "outside-" + Guid.NewGuid().ToString("N") + ".xml");
                c.FilePath = outside;
                Assert.Equal("invalid file path - Unable to install file", Fetch(c, log));
                Assert.False(File.Exists(outside));
                Assert.Contains("invalid file path", log.ToString());
            }
            finally
            {
                // The working folder is restored first, because the current directory can't be
                // deleted while it is in use.
                Directory.SetCurrentDirectory(cwd);
                Directory.Delete(dir, true);
                File.Delete(source);
            }
        }

        [Fact]
        public void ComponentsFileWrittenAtStartListsTheProgramItsLibrariesDataAndPlugin()
        {
            // The program itself, started from a copy of its folder with the stand-in plugin.
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string dir = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "Data"));
            Directory.CreateDirectory(Path.Combine(dir, "Plugins"));
            // Test assemblies are left out of the program folder. Tests.dll goes into Plugins
            // below, so ConfigFileUser loads as a plugin.
            foreach (string f in Directory.GetFiles(bin).Where(f => !Path.GetFileName(f).StartsWith("xunit") && !Path.GetFileName(f).StartsWith("Tests")))
                File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
            File.Copy(CoreClass.DBFileLocation, Path.Combine(dir, "Data", CoreClass.DBFileName));
            // The relative path climbs four levels from the test output to the plugin's build
            // output, so it depends on the build layout.
            File.Copy(Path.GetFullPath(Path.Combine(bin, "../../../../stubs/RefiningPlugin/bin/Debug/net48/RefiningPlugin.dll")),
                Path.Combine(dir, "Plugins", "RefiningPlugin.dll"));
            File.Copy(Path.Combine(bin, "Tests.dll"), Path.Combine(dir, "Plugins", "Tests.dll"));
            string file = Path.Combine(dir, "Updates", "Components.xml");

            XDocument doc = null;
            // Runs under mono with the copied folder as its working directory, so the program
            // resolves Data, Plugins and Updates there.
            using (Process program = Process.Start(new ProcessStartInfo("mono", "EveMeep3.exe " + Path.Combine(dir, "none.xml"))
                { WorkingDirectory = dir, UseShellExecute = false }))
            {
                try
                {
                    // Polls every 100 ms for up to 600 rounds, 60 seconds in total, stopping once
                    // the file parses or the program exits. Load failures on a missing or
                    // half-written file are swallowed and retried.
                    for (int i = 0; i < 600 && doc == null && !program.HasExited; i++)
                    {
                        Thread.Sleep(100);
                        try { doc = XDocument.Load(file); } catch (Exception) { }
                    }
                }
                finally
                {
                    // The program is stopped as soon as the file is read or time runs out.
                    if (!program.HasExited)
                        program.Kill();
                }
            }
            Assert.NotNull(doc);

            // ToDictionary throws on duplicate names, so this also requires each component name to
            // be unique.
            var entries = doc.Root.Elements("Component").ToDictionary(c => (string)c.Element("Name"));
            Assert.Equal("EveMeep3.exe", (string)entries["EveMeepLauncher"].Element("FileName"));
            // ComponentType is written as a number: 1 here, 2 for the database and 3 for the
            // plugin.
            Assert.Equal("1", (string)entries["EveMeepLauncher"].Element("ComponentType"));
            Assert.Equal(Path.Combine(dir, "ZedGraph.dll"), (string)entries["ZedGraph"].Element("FilePath"));
            XElement db = entries["EveDatabase"];
            Assert.Equal("2", (string)db.Element("ComponentType"));
            // ToString(4) prints all four version fields, matching the written form.
            Assert.Equal(CoreClass.DBVersion.ToString(4), (string)db.Element("CurrentVersion"));
            Assert.Equal(Component.GetMD5HashFromFile(CoreClass.DBFileLocation), (string)db.Element("CurrentMD5"));
            XElement plugin = entries["Refining (stand-in)"];
            Assert.Equal("3", (string)plugin.Element("ComponentType"));
            Assert.Equal(Path.Combine(dir, "Plugins", "RefiningPlugin.dll"), (string)plugin.Element("FilePath"));
            Assert.Equal("1.0.0.0", (string)plugin.Element("CurrentVersion"));
            XElement config = entries["EveMeep3.exe"];
            // The settings file required by ConfigFileUser has no version, so it is listed as
            // 0.0.0.0.
            Assert.Equal("0.0.0.0", (string)config.Element("CurrentVersion"));
            Directory.Delete(dir, true);
        }

        /// <summary>Shows the dialog as the item page does, drives it once it is shown, then accepts.</summary>
        private static RegionBox RunDialog(RegionBox rb, string listName, string[] pick, string buttonName)
        {
            // ShowDialog blocks until the dialog closes, so the dialog is driven from its Shown
            // handler on the dialog's message loop. Items are found by display name before the add
            // button and then the accept button are clicked.
            rb.Shown += delegate
            {
                ListBox list = Field<ListBox>(rb, listName);
                foreach (string name in pick)
                    list.SetSelected(list.Items.IndexOf(name), true);
                Field<Button>(rb, buttonName).PerformClick();
                Field<Button>(rb, "acceptBt").PerformClick();
            };
            // The accept button must end the dialog with OK.
            Assert.Equal(DialogResult.OK, rb.ShowDialog());
            return rb;
        }

        [Fact]
        public void RegionBox_InMultiModeAddsThePickedRegionsToTheSelectedOnes()
        {
            // The default regions are shared settings, so they are saved here and restored in
            // finally.
            List<long> oldRegions = Prices.GetPriceDefaultRegions();
            try
            {
                Prices.SetPriceDefaultRegions(new List<long> { 10000002 });
                RegionBox rb = new RegionBox();
                rb.Initialize(false);
                RunDialog(rb, "regionsLB", new[] { "Domain", "Universe" }, "addSelectedRegionButton");
                Assert.True(rb.regionsChanged);
                // The picked names are added to the existing default rather than replacing it, and
                // the names come back in alphabetical order.
                Assert.Equal(new[] { "Domain", "The Forge", "Universe" }, rb.GetDefaultPriceRegions());
                // Each returned name maps back to a region id through Helpers.GetRegion, and the
                // earlier default keeps its id.
                Assert.Equal(new List<long> { 10000043, 10000002, 1 }, rb.GetDefaultPriceRegions().Select(n => Helpers.GetRegion(n).RegionID).ToList());
            }
            finally
            {
                Prices.SetPriceDefaultRegions(oldRegions);
            }
        }
    }

    /// <summary>A plugin that needs a file without a version: the program's settings file.</summary>
    public class ConfigFileUser : PluginInterface.IPlugin
    {
        public string Name { get { return "Config file user"; } }
        public string Version { get { return "1.0.0.0"; } }
        /// <summary>
        /// Reads the configuration file of the AppDomain it runs in. When loaded by the program,
        /// that is the program's own settings file.
        /// </summary>
        public string[] RequiredFiles { get { return new[] { AppDomain.CurrentDomain.SetupInformation.ConfigurationFile }; } }
        public Image TabIcon { get { return null; } }
        public IPageInterface MainPage { get { return null; } }
    }
}
