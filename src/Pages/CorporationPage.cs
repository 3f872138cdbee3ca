/*
 * Shows one corporation's portrait, name, wallet balances and member names. The constructor places
 * fixed-position controls and fills them straight away, using CharacterPage's static helpers for
 * the portrait and wallet list so both pages build them the same way. Initialize only stores the
 * parent panel.
 */
using System.Drawing;
using System.Windows.Forms;
using EveMeep3Main.UserControls;
using EveAPI;
using EveAPI.API;

namespace EveMeep3Main.Pages
{
    /// <summary>
    /// A corporation's portrait, name, wallet balances and members.
    /// </summary>
    public class CorporationPage : UserControl, IPageInterface
    {
        private PageContentPanel m_parent;
        private PictureBox portraitBox;
        private Label nameLabel;
        private ListView walletListView;
        private ListBox membersListBox;

        public CorporationPage(Corporation corporation)
        {
            portraitBox = new PictureBox { Location = new Point(8, 8), Size = new Size(128, 128), SizeMode = PictureBoxSizeMode.Zoom };
            nameLabel = new Label { Location = new Point(144, 8), AutoSize = true, Font = new Font(Font.FontFamily, 14f, FontStyle.Bold) };
            // The wallet list is built by CharacterPage and placed beside the portrait, from 144
            // pixels across.
            walletListView = CharacterPage.WalletList(new Point(144, 48));
            Label membersLabel = new Label { Location = new Point(8, 236), AutoSize = true, Text = "Members" };
            // Sorted keeps the names alphabetical whatever order the tracking rows come in.
            membersListBox = new ListBox { Location = new Point(8, 256), Size = new Size(300, 160), Sorted = true };
            Controls.Add(portraitBox);
            Controls.Add(nameLabel);
            Controls.Add(walletListView);
            Controls.Add(membersLabel);
            Controls.Add(membersListBox);

            portraitBox.Image = CharacterPage.Portrait(corporation);
            nameLabel.Text = corporation.Name;
            CharacterPage.FillWallet(corporation, walletListView);
            // Without API data the member list stays empty, but the portrait, name and wallet are
            // still filled.
            if (corporation.API != null)
            {
                foreach (EntityDataset.MemberTrackingRow m in corporation.API.MemberTracking.Rows)
                    membersListBox.Items.Add(m.name);
            }
        }

        public void Initialize(PageContentPanel parent)
        {
            m_parent = parent;
        }

        public void Close() { }
    }
}
