/*
 * Shows the journal entries of one wallet division. The parameterless constructor only lays out an
 * empty title and a four-column list, so the page can be created by type. SwitchAccount then fills
 * it and can be called again to show another entity or division, each call replacing what was
 * shown. Initialize only stores the parent panel.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EveMeep3Main.UserControls;
using EveAPI;
using EveAPI.API;

namespace EveMeep3Main.Pages
{
    /// <summary>
    /// One wallet division's journal, newest first. MainForm.SwitchPage(Type) creates this page, so it
    /// keeps a parameterless constructor and is filled by SwitchAccount.
    /// </summary>
    public class WalletDetailPage : UserControl, IPageInterface
    {
        private PageContentPanel m_parent;
        private Label titleLabel;
        private ListView journalListView;

        public WalletDetailPage()
        {
            // Docked to the top and added after the list, so it keeps its 28-pixel strip above the
            // list.
            titleLabel = new Label { Dock = DockStyle.Top, Height = 28, Font = new Font(Font.FontFamily, 12f, FontStyle.Bold) };
            journalListView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            journalListView.Columns.Add("Date", 130);
            journalListView.Columns.Add("Amount", 120, HorizontalAlignment.Right);
            journalListView.Columns.Add("Balance", 120, HorizontalAlignment.Right);
            journalListView.Columns.Add("Reason", 200);
            Controls.Add(journalListView);
            Controls.Add(titleLabel);
        }

        public void Initialize(PageContentPanel parent)
        {
            m_parent = parent;
        }

        public void Close() { }

        /// <summary>
        /// A null entity clears the page, and an entity without API data shows its title over an
        /// empty list.
        /// </summary>
        public void SwitchAccount(BaseEntity entity, int accountKey)
        {
            // BeginUpdate holds back repainting until EndUpdate below, so the list is redrawn once
            // rather than once per added row.
            journalListView.BeginUpdate();
            journalListView.Items.Clear();
            // For an entity named "Alpha" and division 1000, the title reads "Alpha : 1000".
            titleLabel.Text = entity == null ? "" : entity.Name + " : " + accountKey;
            if (entity != null && entity.API != null)
            {
                // Only the rows of this accountKey are shown, with the newest date first.
                foreach (EntityDataset.WalletJournalRow row in entity.API.WalletJournal.Where(w => w.accountKey == accountKey).OrderByDescending(w => w.date))
                {
                    // "g" gives the culture's short date and short time together.
                    ListViewItem lvi = new ListViewItem(row.date.ToString("g"));
                    lvi.SubItems.Add(row.amount.ToString("N2"));
                    lvi.SubItems.Add(row.balance.ToString("N2"));
                    lvi.SubItems.Add(row.reason);
                    journalListView.Items.Add(lvi);
                }
            }
            journalListView.EndUpdate();
        }
    }
}
