/*
 * Builds a fixed-size info window in code and fills it from the Eve database row of one item type.
 * The type's name goes into the title and a bold label, its description is turned into HTML for a
 * browser control, and its image is loaded into the picture box.
 */
using System.Drawing;
using System.Windows.Forms;
using Core;

namespace EveMeep3Main
{
    /// <summary>
    /// A small window with an item type's name, image and description.
    /// </summary>
    public class ShowInfoForm : Form
    {
        private PictureBox itemPicturebox;
        private Label nameLabel;
        private WebBrowser descBrowser;

        public ShowInfoForm(int typeID)
        {
            Text = "Info";
            ClientSize = new Size(420, 360);
            StartPosition = FormStartPosition.CenterParent;

            itemPicturebox = new PictureBox { Location = new Point(8, 8), Size = new Size(64, 64), SizeMode = PictureBoxSizeMode.Zoom };
            nameLabel = new Label { Location = new Point(80, 8), Size = new Size(330, 64), Font = new Font(Font.FontFamily, 12f, FontStyle.Bold) };
            descBrowser = new WebBrowser
            {
                Location = new Point(8, 80),
                Size = new Size(404, 272),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            Controls.Add(itemPicturebox);
            Controls.Add(nameLabel);
            Controls.Add(descBrowser);

            Core.Database.EveDatabaseDataSet.invTypesRow it = CoreClass.EveDataset.invTypes.FindBytypeID(typeID);
            // A typeID with no invTypes row still opens the window, with only the label text; the
            // title stays "Info", and no description or image is loaded.
            if (it == null)
            {
                nameLabel.Text = "Unknown type " + typeID;
                return;
            }
            Text = "Info: " + it.typeName;
            nameLabel.Text = it.typeName;
            descBrowser.DocumentText = Helpers.ConvEVEInfoText2HTML(it.description);
            Images.LoadItemImage(typeID, itemPicturebox);
        }
    }
}
