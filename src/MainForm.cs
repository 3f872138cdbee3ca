/*
 * Builds the window as a tab control with one tab per page type, named by the type's full name,
 * and a PageContentPanel inside each tab that shows the page. The static m_form lets both static
 * SwitchPage methods reach that tab control, so the constructor must run before either is called.
 * The Type overload creates a page only when its tab is missing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EveMeep3Main.UserControls;

namespace EveMeep3Main
{
    /// <summary>
    /// The window: one tab for each page type, each tab showing its page in a PageContentPanel.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// The constructor sets this field, and both SwitchPage methods change whichever MainForm
        /// was built last.
        /// </summary>
        private static MainForm m_form = null;
        private TabControl pagesTabControl;
        private NotifyIcon notifyIcon;

        public MainForm()
        {
            m_form = this;
            Text = "Industry and Market Companion";
            ClientSize = new Size(1100, 760);
            pagesTabControl = new TabControl { Dock = DockStyle.Fill, ImageList = new ImageList() };
            Controls.Add(pagesTabControl);

            notifyIcon = new NotifyIcon { Icon = Icon, Text = Text, Visible = true };
            Alerts.Initialize(notifyIcon);
            Core.NotificationLog.Window = this;

            SwitchPage(new Pages.MainPage());
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // The timer stops before ProgramClosingEvent, so a pass still running raises no
            // ProfileUpdatedEvent into pages that are closing.
            if (Common.Profile != null)
                Common.Profile.TimerStop();
            Common.RaiseProgramClosingEvent(this, e);
            notifyIcon.Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                notifyIcon.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Shows the page in the tab of its type, adding that tab the first time.
        /// </summary>
        public static void SwitchPage(IPageInterface page)
        {
            // The full type name is both the tab's Name and the key TabPages is searched by, so
            // each type gets at most one tab. For example, a second MainPage replaces the first in
            // the same tab.
            string key = page.GetType().FullName;
            TabPage tab = m_form.pagesTabControl.TabPages[key];
            if (tab == null)
            {
                tab = new TabPage(page.GetType().Name) { Name = key };
                tab.Controls.Add(new PageContentPanel { Dock = DockStyle.Fill });
                foreach (Types.AvailablePlugin ap in Common.Plugins.AvailablePlugins)
                {
                    // A plugin's icon and name label the tab only when this exact instance is the
                    // one the plugin holds as MainPage. Otherwise the tab keeps the type's short
                    // name.
                    if (ap.Instance.MainPage == page && ap.Instance.TabIcon != null)
                    {
                        m_form.pagesTabControl.ImageList.Images.Add(key, ap.Instance.TabIcon);
                        tab.ImageKey = key;
                        tab.Text = ap.Instance.Name;
                    }
                }
                m_form.pagesTabControl.TabPages.Add(tab);
            }
            ((PageContentPanel)tab.Controls[0]).SwitchPage(page);
            m_form.pagesTabControl.SelectedTab = tab;
        }

        /// <summary>
        /// Returns the page of that type, created and shown the first time.
        /// </summary>
        public static IPageInterface SwitchPage(Type pageType)
        {
            TabPage tab = m_form.pagesTabControl.TabPages[pageType.FullName];
            if (tab == null)
            {
                IPageInterface page = (IPageInterface)Activator.CreateInstance(pageType);
                SwitchPage(page);
                return page;
            }
            // An existing tab is only selected, and its current page is returned, whatever page
            // that tab is showing.
            m_form.pagesTabControl.SelectedTab = tab;
            return ((PageContentPanel)tab.Controls[0]).Page;
        }
    }
}
