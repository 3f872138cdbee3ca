/*
 * Shows one character: the portrait at the top left, with the name and a two-column wallet list
 * beside it, all filled once in the constructor. Portrait, WalletList and FillWallet are internal
 * static and take any BaseEntity, so the same pieces can be built for a corporation too.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EveMeep3Main.UserControls;
using EveAPI;
using Core;

namespace EveMeep3Main.Pages
{
    /// <summary>
    /// A character's portrait, name and wallet balances.
    /// </summary>
    public class CharacterPage : UserControl, IPageInterface
    {
        private PageContentPanel m_parent;
        private PictureBox portraitBox;
        private Label nameLabel;
        private ListView walletListView;

        public CharacterPage(Character character)
        {
            portraitBox = new PictureBox { Location = new Point(8, 8), Size = new Size(128, 128), SizeMode = PictureBoxSizeMode.Zoom };
            nameLabel = new Label { Location = new Point(144, 8), AutoSize = true, Font = new Font(Font.FontFamily, 14f, FontStyle.Bold) };
            walletListView = WalletList(new Point(144, 48));
            Controls.Add(portraitBox);
            Controls.Add(nameLabel);
            Controls.Add(walletListView);

            portraitBox.Image = Portrait(character);
            nameLabel.Text = character.Name;
            FillWallet(character, walletListView);
        }

        public void Initialize(PageContentPanel parent)
        {
            m_parent = parent;
        }

        public void Close() { }

        /// <summary>
        /// The entity's portrait file, else the NotFound image.
        /// </summary>
        internal static Image Portrait(BaseEntity entity)
        {
            // Any exception while reading yields the NotFound resource. ImagePath falls back to a
            // .jpg path that may not exist.
            try
            {
                return Helpers.ReadImageFromFile(entity.ImagePath);
            }
            catch (Exception)
            {
                return Properties.Resources.NotFound;
            }
        }

        internal static ListView WalletList(Point location)
        {
            // The headers can't be clicked, so the list keeps the order of the Wallet rows.
            ListView lv = new ListView
            {
                Location = location,
                Size = new Size(360, 180),
                View = View.Details,
                FullRowSelect = true,
                HeaderStyle = ColumnHeaderStyle.Nonclickable
            };
            lv.Columns.Add("Account", 200);
            lv.Columns.Add("Balance", 140, HorizontalAlignment.Right);
            return lv;
        }

        /// <summary>
        /// One row per wallet division, as MainPage labels them ("1000 : Account" when unnamed).
        /// </summary>
        internal static void FillWallet(BaseEntity entity, ListView lv)
        {
            // The list is cleared first, so a second call refills it rather than adding to it.
            lv.Items.Clear();
            if (entity.API == null) return;
            for (int x = 0; x < entity.API.Wallet.Rows.Count; x++)
            {
                // A null description shows as "Account", so account key 1000 with no description
                // reads "1000 : Account".
                string desc = entity.API.Wallet[x].IsdescriptionNull() ? "Account" : entity.API.Wallet[x].description;
                ListViewItem lvi = new ListViewItem(entity.API.Wallet[x].accountKey + " : " + desc);
                // N2 uses the current culture's separators and two decimals, so 1234.5 shows as
                // 1,234.50 in an English culture.
                lvi.SubItems.Add(entity.API.Wallet[x].balance.ToString("N2"));
                lv.Items.Add(lvi);
            }
        }
    }
}
