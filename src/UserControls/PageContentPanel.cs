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
        }
    }
}
