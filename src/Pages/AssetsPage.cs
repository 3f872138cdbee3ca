using System.Windows.Forms;
using EveMeep3Main.UserControls;

namespace EveMeep3Main.Pages
{
    /// <summary>
    /// Holds its own PageContentPanel, so the ItemPage shown here opens ContainerPage in the same
    /// place. MainForm.SwitchPage(Type) creates this page with the parameterless constructor.
    /// </summary>
    public class AssetsPage : UserControl, IPageInterface
    {
        private PageContentPanel m_parent;
        private PageContentPanel content;

        public AssetsPage()
        {
            content = new PageContentPanel { Dock = DockStyle.Fill };
            Controls.Add(content);
        }

        public void Initialize(PageContentPanel parent)
        {
            m_parent = parent;
        }

        public void Close()
        {
            if (content.Page != null) content.Page.Close();
        }

        public void DisplayItemPage(int typeID)
        {
            content.SwitchPage(new ItemPage(typeID));
        }
    }
}
