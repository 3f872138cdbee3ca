/*
 * Starts the application and holds its process-wide profile state. Program.Main runs the startup
 * steps, then passes a profile path to Common.SwitchProfile, which loads the file, writes it back
 * and makes it the active profile. Common keeps the single current Profile and the plugin
 * services. It raises events around each profile change and at program close so other code can
 * react: the changing event gets the outgoing profile, the changed event the new one.
 */
using System;
using System.Windows.Forms;
using EveAPI;
using Core;

namespace EveMeep3Main
{
    public static class Common
    {
        /// <summary>
        /// Null until the first successful switch, and replaced only by SwitchProfile(Profile).
        /// </summary>
        private static Profile m_profile = null;
        public static Profile Profile { get { return m_profile; } }

        private static PluginServices m_plugins = new PluginServices();
        public static PluginServices Plugins { get { return m_plugins; } }

        /// <summary>
        /// The sender is the outgoing profile, so on the first switch it is null.
        /// </summary>
        public static event EventHandler ProfileChangingEvent;
        public static event EventHandler ProfileChangedEvent;
        public static event EventHandler ProgramClosingEvent;

        private static void RaiseProfileChangingEvent(object sender, EventArgs e)
        {
            if (ProfileChangingEvent != null)
                ProfileChangingEvent(sender, e);
        }
        public static void RaiseProfileChangedEvent(object sender, EventArgs e)
        {
            if (ProfileChangedEvent != null)
                ProfileChangedEvent(sender, e);
        }
        public static void RaiseProgramClosingEvent(object sender, EventArgs e)
        {
            if (ProgramClosingEvent != null)
                ProgramClosingEvent(sender, e);
        }
        /// <summary>
        /// The profile is serialized after loading, so it is saved at prof.FilePath, which may
        /// differ from the path opened; the relocation notice reports that case.
        /// </summary>
        public static void SwitchProfile(string filepath)
        {
            Profile prof = Profile.Deserialize(filepath);

            if ( prof != null )
            {
                if (filepath != prof.FilePath)
                {
                    NotificationLog.RaiseNotifyEvent(prof,
                        "RelocateProfile", NotificationLog.NotificationLevel.Info,
                        "Profile is relocated to " + prof.FilePath);
                }

                Profile.Serialize(prof);
                SwitchProfile(prof);
            }
            else
            {
                // The splash is closed first so the error box is not left behind it.
                SplashScreen.CloseForm();
                MessageBox.Show("Profile could not be openend. Check file <" + filepath + "> and restart");
            }
        }
        public static void SwitchProfile(Profile prof)
        {
            if ( null == prof )
            {
                SplashScreen.CloseForm();
                MessageBox.Show("Profile error. Restart Evemeep");
                return;
            }

            // Stops the old profile's timer so that only the new profile's timer runs after the
            // switch.
            if (m_profile != null)
            {
                m_profile.TimerStop();
            }

            // Raise outgoing and incoming event
            RaiseProfileChangingEvent(m_profile, null);

            // Switch Profile
            m_profile = prof;
            m_profile.TimerStart();
            // Stored so that a later start with no command-line argument reopens this profile.
            Properties.Settings.Default.DefaultProfilePath = m_profile.FilePath;
            Properties.Settings.Default.Save();

            RaiseProfileChangedEvent(m_profile, null);

            // The main page is rebuilt for the new profile after the changed listeners have run.
            MainForm.SwitchPage(new Pages.MainPage(m_profile));
            Core.NotificationLog.RaiseNotifyEvent(prof, "SwitchProfile",
                    NotificationLog.NotificationLevel.Info, "Profile Switched to " + m_profile.Name);
        }
    }

    static class Program
    {
        /// <summary>
        /// Start: settings, splash, static data, prices, plugins, main window, components file, then
        /// the profile named on the command line or else the one opened last.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Settings.Upgrade copies user settings from a previous application version; the flag
            // is cleared and saved so this happens once.
            if (Properties.Settings.Default.UpgradeSettings)
            {
                Properties.Settings.Default.Upgrade();
                Properties.Settings.Default.UpgradeSettings = false;
                Properties.Settings.Default.Save();
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            SplashScreen.ShowForm();
            CoreClass.LoadDatabase();
            Pricing.Prices.LoadPrices();
            // Prices loaded above are written back only when RaiseProgramClosingEvent is called.
            Common.ProgramClosingEvent += delegate { Pricing.Prices.SavePrices(); };
            Common.Plugins.FindPlugins(CoreClass.Pathing.getPluginPath());

            // Shown before the profile starts its timer, so the pages' handles belong to this thread.
            MainForm form = new MainForm();
            form.Show();
            // Written once the window's libraries are loaded, so that the file lists them.
            UpdateServices.SaveComponentVersions2File();
            // The first command-line argument overrides the stored default; if both are empty, no
            // profile is loaded and Common.Profile stays null.
            string path = args.Length > 0 ? args[0] : Properties.Settings.Default.DefaultProfilePath;
            if (!String.IsNullOrEmpty(path))
                Common.SwitchProfile(path);
            SplashScreen.CloseForm();
            Application.Run(form);
        }
    }
}
