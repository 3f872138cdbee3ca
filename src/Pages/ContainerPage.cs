/*
 * Lists the assets an owner holds at one location. The constructor builds a title and a two-column
 * list and fills both straight away from the owner's asset rows, so each owner and location needs
 * a new page. Initialize only stores the parent panel.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EveMeep3Main.UserControls;
using EveAPI;
using EveAPI.API;
using Core;

namespace EveMeep3Main.Pages
{
    /// <summary>
    /// The owner's assets whose location is the given container.
    /// </summary>
    public class ContainerPage : UserControl, IPageInterface
    {
        private PageContentPanel m_parent;
        private Label titleLabel;
        private ListView contentsListView;

        public ContainerPage(BaseEntity owner, long locationID)
        {
            titleLabel = new Label { Dock = DockStyle.Top, Height = 28, Font = new Font(Font.FontFamily, 12f, FontStyle.Bold) };
            contentsListView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            contentsListView.Columns.Add("Type", 240);
            contentsListView.Columns.Add("Quantity", 100, HorizontalAlignment.Right);
            // The Fill list is added before the Top label so the label takes its strip first and
            // the list fills the rest.
            Controls.Add(contentsListView);
            Controls.Add(titleLabel);

            titleLabel.Text = "Contents of " + Assets.FindItemLocation(owner, locationID) + " owned by " + owner.Name;

            // The null check must come before reading locationID, so assets without a location are
            // skipped.
            foreach (EntityDataset.AssetsRow ar in owner.API.Assets.Where(a => !a.IslocationIDNull() && a.locationID == locationID))
            {
                ListViewItem lvi = new ListViewItem(TypeName(ar.typeID));
                // N0 groups digits with no decimals, so 12345 shows as "12,345" in the current
                // culture.
                lvi.SubItems.Add(ar.quantity.ToString("N0"));
                lvi.Tag = ar.itemID;
                contentsListView.Items.Add(lvi);
            }
        }

        public void Initialize(PageContentPanel parent)
        {
            m_parent = parent;
        }

        public void Close() { }

        private static string TypeName(int typeID)
        {
            Core.Database.EveDatabaseDataSet.invTypesRow it = CoreClass.EveDataset.invTypes.FindBytypeID(typeID);
            // An unknown type shows its number, so typeID 34 with no matching row reads "34".
            return it != null ? it.typeName : typeID.ToString();
        }
    }
}
