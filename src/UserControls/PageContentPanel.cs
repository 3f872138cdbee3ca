using System;
using System.Reflection;
using System.Windows.Forms;

namespace EveMeep3Main.UserControls
{
    /// <summary>
    /// Shows one page at a time; the page it replaces is closed.
    /// </summary>
    public class PageContentPanel : Panel
    {
        private IPageInterface m_page = null;

        public IPageInterface Page
        {
            get { return m_page; }
        }

        public void SwitchPage(IPageInterface page)
        {
            if (m_page != null && m_page != page)
            {
                m_page.Close();
                Controls.Remove((Control)m_page);
            }
            m_page = page;
            Control control = (Control)page;
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
            page.Initialize(this);
            if (IsHandleCreated)
                RecreateTabPages(control);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_page != null)
                m_page.Close();
            base.Dispose(disposing);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            BeginInvoke((MethodInvoker)delegate { if (m_page != null) RecreateTabPages((Control)m_page); });
        }

        /// <summary>
        /// Under Mono, a chart resized while its page is built gets a window before its tab control
        /// has one, and that tab page is never shown; a new window puts the page in place.
        /// </summary>
        private static void RecreateTabPages(Control control)
        {
            foreach (Control child in control.Controls)
            {
                if (child is TabPage && child.IsHandleCreated)
                    typeof(Control).GetMethod("RecreateHandle", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(child, null);
                RecreateTabPages(child);
            }
        }
    }
}
