using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using EveMeep3Main;
using EveMeep3Main.Pages;
using Xunit;

namespace Tests
{
    public class StartTests : IClassFixture<ApiServerFixture>
    {
        private static T Find<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                T found = c as T ?? Find<T>(c);
                if (found != null)
                    return found;
            }
            return null;
        }

        [Fact]
        public void SwitchProfile_FromAFile_ShowsItOnTheMainPageAndRemembersIt()
        {
            string path = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N") + ".xml");
            File.Copy(Path.Combine(ApiServerFixture.StubsFolder, "example-profile.xml"), path);
            using (MainForm form = new MainForm())
            {
                form.Show();
                Common.SwitchProfile(path);

                Assert.Equal("Example", Common.Profile.Name);
                Assert.Equal(Common.Profile.FilePath, EveMeep3Main.Properties.Settings.Default.DefaultProfilePath);
                MainPage page = Find<MainPage>(form);
                ListView accounts = page.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>())
                    .SelectMany(c => c.Controls.Cast<Control>()).SelectMany(c => c.Controls.Cast<Control>())
                    .OfType<ListView>().First(lv => lv.Name == "accountsListView");
                // The profile's first update reaches the page through the window's message loop.
                for (int i = 0; i < 200 && accounts.Items.Count < 4; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
                Common.Profile.TimerStop();
                Assert.Equal(new[] { "Ada Miner", "Stand-in Industries" },
                    accounts.Groups.Cast<ListViewGroup>().Select(g => g.Header).ToArray());
                Assert.Contains("1000 : Master Wallet", accounts.Items.Cast<ListViewItem>().Select(item => item.Text));
            }
        }

        [Fact]
        public void SwitchProfile_FromAFileThatIsNoProfile_ShowsAMessageAndKeepsTheProfile()
        {
            string path = Path.Combine(Path.GetTempPath(), "noprofile-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path, "this is no profile");
            EveAPI.Profile before = Common.Profile;
            string dialog = null;
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 200 };
            closer.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (box == null) return;
                dialog = box.GetType().Name;
                box.Close();
                closer.Stop();
            };
            closer.Start();

            Common.SwitchProfile(path);

            Assert.Contains("MessageBox", dialog);
            Assert.Same(before, Common.Profile);
        }
    }
}
