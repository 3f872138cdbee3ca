using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using EveMeep3Main;
using EveMeep3Main.Pages;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The program as Program.Main joins it: the main window, then a copy of the example profile
    /// switched to against the tests' server, shown once its first update has reached the main page.
    /// Disposing stops the profile's timer and closes every window it opened.
    /// </summary>
    public sealed class RunningProgram : IDisposable
    {
        public const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public MainForm Form { get; private set; }
        public string ProfilePath { get; private set; }

        public RunningProgram()
        {
            ProfilePath = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N") + ".xml");
            File.Copy(Path.Combine(ApiServerFixture.StubsFolder, "example-profile.xml"), ProfilePath);
            Form = new MainForm();
            Form.Show();
            Common.SwitchProfile(ProfilePath);
            // The profile's first update reaches the page through the window's message loop.
            ListView accounts = Field<ListView>(Page<MainPage>(), "accountsListView");
            WaitFor(() => accounts.Items.Count >= 4);
        }

        /// <summary>The page of that type that the window shows, or null.</summary>
        public T Page<T>() where T : Control
        {
            return Find<T>(Form);
        }

        public static T Find<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                T found = c as T ?? Find<T>(c);
                if (found != null)
                    return found;
            }
            return null;
        }

        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        /// <summary>Calls a handler or a control's On... method as its event would.</summary>
        public static void Call(object o, string method, params object[] args)
        {
            o.GetType().GetMethod(method, Any, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(o, args);
        }

        /// <summary>The texts of a list's row, its first cell and its sub-items.</summary>
        public static string[] Cells(ListViewItem row)
        {
            return row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
        }

        /// <summary>The texts of one column of a list, in the order the list holds its rows.</summary>
        public static string[] Column(ListView lv, int column)
        {
            return lv.Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();
        }

        /// <summary>Runs the window's message loop until the condition holds, ten seconds at most.</summary>
        public static bool WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 200; i++)
            {
                Application.DoEvents();
                if (done())
                    return true;
                Thread.Sleep(50);
            }
            return done();
        }

        /// <summary>
        /// Runs the action while a timer answers the first modal window it opens; returns that window.
        /// </summary>
        public static Form Answer(Action action, Action<Form> answer)
        {
            Form seen = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (box == null || seen != null) return;
                seen = box;
                timer.Stop();
                answer(box);
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return seen;
        }

        public void Dispose()
        {
            if (Common.Profile != null)
                Common.Profile.TimerStop();
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != Form).ToList())
                f.Dispose();
            Form.Close();
            Form.Dispose();
        }
    }

    public class StartTests : IClassFixture<ApiServerFixture>
    {
        [Fact]
        public void SwitchProfile_FromAFile_ShowsItOnTheMainPageAndRemembersIt()
        {
            using (RunningProgram program = new RunningProgram())
            {
                Assert.Equal("Example", Common.Profile.Name);
                Assert.Equal(Common.Profile.FilePath, EveMeep3Main.Properties.Settings.Default.DefaultProfilePath);
                MainPage page = program.Page<MainPage>();

                ListView accounts = RunningProgram.Field<ListView>(page, "accountsListView");
                Assert.Equal(new[] { "Ada Miner", "Stand-in Industries" },
                    accounts.Groups.Cast<ListViewGroup>().Select(g => g.Header).ToArray());
                Assert.Equal(new[] { "1000 : Account", "1001 : Account" }, accounts.Groups[0].Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal(new[] { "1000 : Master Wallet", "1001 : Industry" }, accounts.Groups[1].Items.Cast<ListViewItem>().Select(i => i.Text));
                Assert.Equal(12345678.90m.ToString("N2"), accounts.Groups[0].Items[0].SubItems[1].Text);
                Assert.Equal(987654321m.ToString("N2"), accounts.Groups[1].Items[0].SubItems[1].Text);

                // The first account is selected, and the chart draws its balances.
                ZedGraph.ZedGraphControl chart = RunningProgram.Field<ZedGraph.ZedGraphControl>(page, "zedGraphControl1");
                Assert.Equal(4, chart.GraphPane.CurveList.Single().Points.Count);

                ListView jobs = RunningProgram.Field<ListView>(page, "industryListView");
                ListViewItem wolf = jobs.Items.Cast<ListViewItem>().Single(i => i.Text == "Wolf Blueprint");
                Assert.Equal(new[] { "Production", "2" }, new[] { wolf.SubItems[1].Text, wolf.SubItems[2].Text });
                Assert.Equal("Bo Hauler", wolf.SubItems[4].Text);

                ListView orders = RunningProgram.Field<ListView>(page, "ordersListView");
                Assert.Contains("Tritanium", orders.Groups["buy"].Items.Cast<ListViewItem>().Select(i => i.Text));
                ListViewItem rifter = orders.Groups["sell"].Items.Cast<ListViewItem>().Single(i => i.Text == "Rifter");
                Assert.Equal(new[] { 450000m.ToString("N2"), "6/10", "Ada Miner", "The Forge" },
                    RunningProgram.Cells(rifter).Skip(1));

                ListBox notes = RunningProgram.Field<ListBox>(page, "notifyListBox");
                Assert.Contains(notes.Items.Cast<string>(), n => n.Contains("SwitchProfile - Profile Switched to Example"));
            }
        }

        [Fact]
        public void Notifications_OfAnotherThreadReachTheirHandlersOnTheWindowsThread()
        {
            using (RunningProgram program = new RunningProgram())
            {
                string name = Guid.NewGuid().ToString();
                int thread = -1;
                EventHandler<Core.NotificationLog.NotificationEventArgs> handler = (s, e) =>
                {
                    if (e.SenderName == name) thread = Thread.CurrentThread.ManagedThreadId;
                };
                Core.NotificationLog.Notification += handler;
                try
                {
                    // Balloon tips are shown from the handlers: under Mono, only on the window's thread.
                    new Thread(() => Core.NotificationLog.RaiseNotifyEvent(null, name, Core.NotificationLog.NotificationLevel.Warn, "from a timer")).Start();
                    Assert.True(RunningProgram.WaitFor(() => thread != -1));
                }
                finally
                {
                    Core.NotificationLog.Notification -= handler;
                }
                Assert.Equal(Thread.CurrentThread.ManagedThreadId, thread);
            }
        }

        [Fact]
        public void SwitchProfile_FromAFileThatIsNoProfile_ShowsAMessageAndKeepsTheProfile()
        {
            string path = Path.Combine(Path.GetTempPath(), "noprofile-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path, "this is no profile");
            EveAPI.Profile before = Common.Profile;

            Form dialog = RunningProgram.Answer(() => Common.SwitchProfile(path), box => box.Close());

            Assert.Contains("MessageBox", dialog.GetType().Name);
            Assert.Same(before, Common.Profile);
        }
    }
}
