// Stand-in for the outside refining plugins, which are not part of this program: it exists so that
// the plugin path (discovery, the asset menu entry, the plugin's tab) can be run. Its page only shows
// the item type it was asked to refine.
using System.Drawing;
using System.Windows.Forms;
using EveMeep3Main;
using EveMeep3Main.UserControls;
using PluginInterface;

namespace RefiningPlugin
{
    public class RefiningPlugin : IRefining
    {
        private RefiningPage m_page;
        private Image m_icon;

        public string Name { get { return "Refining (stand-in)"; } }

        public string Version { get { return "1.0.0.0"; } }

        public string[] RequiredFiles { get { return null; } }

        public Image TabIcon
        {
            get
            {
                if (m_icon == null)
                {
                    Bitmap bmp = new Bitmap(16, 16);
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        g.Clear(Color.Transparent);
                        g.FillEllipse(Brushes.SteelBlue, 2, 2, 12, 12);
                    }
                    m_icon = bmp;
                }
                return m_icon;
            }
        }

        /// <summary>
        /// One page for the plugin's tab, made on first use.
        /// </summary>
        public IPageInterface MainPage
        {
            get
            {
                if (m_page == null) m_page = new RefiningPage();
                return m_page;
            }
        }

        public void Refine(int typeID)
        {
            ((RefiningPage)MainPage).ShowType(typeID);
        }
    }

    public class RefiningPage : UserControl, IPageInterface
    {
        private Label typeLabel;

        public RefiningPage()
        {
            typeLabel = new Label { Dock = DockStyle.Top, Height = 40, Text = "Nothing to refine yet." };
            Controls.Add(typeLabel);
        }

        public void Initialize(PageContentPanel parent) { }

        public void Close() { }

        public void ShowType(int typeID)
        {
            Core.Database.EveDatabaseDataSet.invTypesRow it = Core.CoreClass.EveDataset.invTypes.FindBytypeID(typeID);
            typeLabel.Text = "Refining " + (it != null ? it.typeName : "type " + typeID);
        }
    }
}
