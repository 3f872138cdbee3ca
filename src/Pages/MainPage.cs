/*
 * Builds a summary page of wallet accounts with a balance graph, portraits of visible characters
 * and corporations, running industry jobs, open market orders and a notification log. Data comes
 * from a Profile: a constructor or a profile-changed event sets m_prof, and LoadProfile rebuilds
 * the accounts list, then the portrait, industry and order lists, switching to the UI thread when
 * called from another thread. Entity IDs, account keys and type IDs are stored in item tags and
 * names, and the selection, double-click and context-menu handlers read them back to plot a
 * balance, open another page or show an info form. The constructors subscribe to static
 * notification and profile events, so Close must be called to release them.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ZedGraph;
using EveMeep3Main.UserControls;
using EveAPI;
using Core;
using Core.Database;

#endregion

namespace EveMeep3Main.Pages {
    /// <summary>
    /// Where it all begins
    /// </summary>
    public class MainPage : UserControl, IPageInterface {
        /// <summary>
        /// Profile whose entities fill every list; null until a profile is supplied, and set back
        /// to null by Close.
        /// </summary>
        private Profile m_prof;
        /// <summary>
        /// Bit flags of notification levels to hide; a notification is listed only when its level
        /// shares no bit with this value.
        /// </summary>
        private NotificationLog.NotificationLevel m_filteredLevels;
        private PageContentPanel m_parent;
        /// <summary>
        /// Both sorters are bound to their list views in the constructor; the column-click handlers
        /// change their column, order and value type.
        /// </summary>
        private ListViewColumnSorter orderColumnSorter;
        private ListViewColumnSorter industryColumnSorter;

        /// <summary>
        /// Win32 SendMessage, used here only to send the icon-spacing message to the portrait list.
        /// </summary>
        [DllImport("user32", CharSet = CharSet.Auto)]
        static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, IntPtr lParam);

        /// <summary>
        /// Changing this affects only notifications that arrive afterwards; entries already listed
        /// stay.
        /// </summary>
        public NotificationLog.NotificationLevel FilteredLevels {
            get { return m_filteredLevels; }
            set { m_filteredLevels = value; }
        }

        public MainPage() {
            // Must run first, because every control used below is created here.
            InitializeComponent();
            // Sets the horizontal gap between portrait icons to 80 pixels; see ListViewSetSpacing.
            ListViewSetSpacing(characterListView, 80);
            // These static events keep a reference to this page until Close removes the handlers.
            NotificationLog.Notification += NotificationLog_Notification;
            Common.ProfileChangedEvent += Common_ProfileChangedEvent;
            // Replays recent log entries oldest first; each is inserted at the top of the list, so
            // the newest ends up first. With 25 entries the start is 25 - 11 = 14 and i runs 14 to
            // 24, eleven entries; with 11 or fewer it starts at 0.
            for (int i = NotificationLog.Notifications.Count - 11 < 0 ? 0 : NotificationLog.Notifications.Count - 11; i < NotificationLog.Notifications.Count; i++) {
                if (i < 0) break;
                NotificationLog_Notification(null, NotificationLog.Notifications[i]);
            }
            // The sorters are made after InitializeComponent so the list views they take already
            // exist.
            orderColumnSorter = new ListViewColumnSorter(ordersListView);
			industryColumnSorter = new ListViewColumnSorter(industryListView);
            LoadGraph();
        }

        /// <summary>
        /// Subscribes to the given profile's updates and loads it at once; with null the page stays
        /// empty until a profile-changed event supplies one.
        /// </summary>
        public MainPage(Profile prof)
            : this() {
            m_prof = prof;
            if (m_prof != null) {
                m_prof.ProfileUpdatedEvent += m_prof_ProfileUpdatedEvent;
                LoadProfile();
            }
        }

        /// <summary>
        /// Part of IPageInterface; stores the hosting panel.
        /// </summary>
        public void Initialize(PageContentPanel parent) {
            m_parent = parent;
        }

        /// <summary>
        /// Detaches from both static events and from the current profile; without this the static
        /// events keep the page alive and its handlers keep running.
        /// </summary>
        public void Close() {
            NotificationLog.Notification -= NotificationLog_Notification;
            Common.ProfileChangedEvent -= Common_ProfileChangedEvent;
            if (m_prof != null) {
                m_prof.ProfileUpdatedEvent -= m_prof_ProfileUpdatedEvent;
                m_prof = null;
            }
        }

        #region Event Handlers

        /// <summary>
        /// Accepts only a sender whose exact type is Profile; null, a subclass or any other sender
        /// is ignored.
        /// </summary>
        private void Common_ProfileChangedEvent(object sender, EventArgs e) {
            if (sender == null || sender.GetType() != typeof(Profile)) return;
            // Unsubscribing from the old profile first stops its later updates from reloading this
            // page.
            if (m_prof != null) m_prof.ProfileUpdatedEvent -= m_prof_ProfileUpdatedEvent;
            m_prof = (Profile)sender;
            m_prof.ProfileUpdatedEvent += m_prof_ProfileUpdatedEvent;
            LoadProfile();
        }

        /// <summary>
        /// LoadProfile handles calls from any thread, so this handler forwards directly.
        /// </summary>
        private void m_prof_ProfileUpdatedEvent(object sender, EventArgs e) {
            LoadProfile();
        }

        /// <summary>
        /// Rebuilds the accounts list from scratch, one group per visible entity, then reloads the
        /// portrait, industry and order lists.
        /// </summary>
        private void LoadProfile() {
            if (m_prof == null) return;
            bool cancel = false;
            /* UI */
            if (accountsListView.InvokeRequired) {
                Action action = () => { LoadProfile(); };
                accountsListView.Invoke(action);
                return;
            }
            // The old curve is removed here; a new one appears only when an account is selected
            // further down.
            zedGraphControl1.GraphPane.CurveList.Clear();
            accountsListView.BeginUpdate();
            accountsListView.Items.Clear();
            accountsListView.Groups.Clear();
            /* DATA */
            List<BaseEntity> entities = m_prof.EntityList;
            // Sorting by display order makes the account groups appear in that order.
            entities.Sort(BaseEntity.CompareBaseEntitiesByDispOrder);
            foreach (var entity in entities) {
                if (entity.Visible) {
                    // The group Tag keeps the entity ID and each item's Tag its wallet account
                    // key; the selection and double-click handlers read both back.
                    ListViewGroup group = new ListViewGroup {
                        Header = entity.Name,
                        Name = entity.Name,
                        Tag = entity.ID
                    };

                    accountsListView.Groups.Add(group);
                    for (int x = 0; x < entity.API.Wallet.Rows.Count; x++) {
                        // A null description falls back to "Account", so account key 1000 without
                        // a description shows as "1000 : Account".
                        string description = entity.API.Wallet[x].IsdescriptionNull() ? "Account" : entity.API.Wallet[x].description;
                        string accKey = string.Format("{0} : {1}", entity.API.Wallet[x].accountKey, description);
                        ListViewItem lvi = new ListViewItem(accKey, group) {
                            Font = new System.Drawing.Font(accountsListView.Font, System.Drawing.FontStyle.Regular),
                            Tag = entity.API.Wallet[x].accountKey
                        };
                        // Balance with two decimals and group separators, e.g. 1234567.5 becomes
                        // "1,234,567.50" in an English culture.
                        var subItem = new ListViewItem.ListViewSubItem(lvi, entity.API.Wallet[x].balance.ToString("N2"));
                        lvi.SubItems.Add(subItem);
                        accountsListView.Items.Add(lvi);
                    }
                }
            }
            // Selecting the first account raises ItemSelectionChanged, which draws that account's
            // balance curve.
            if (accountsListView.Items.Count > 0) accountsListView.Items[0].Selected = true;
            accountsListView.EndUpdate();
            // With no entities the portrait, industry and order lists are not rebuilt.
            if (cancel || m_prof.EntityList.Count() == 0) {
                return;
            }

            /* UI */
            LoadCharacterListView();
            // These loaders already run on the UI thread here, so their own InvokeRequired checks
            // pass straight through.
            LoadIndustryJobs();
            LoadOrders();
        }

        /// <summary>
        /// Sends LVM_SETICONSPACING (LVM_FIRST 0x1000 plus 53). lParam carries the horizontal
        /// spacing in its low word and the vertical in its high word, so 80 sets 80 horizontally
        /// and leaves the high word 0. Any exception is swallowed.
        /// </summary>
        private void ListViewSetSpacing(ListView LView, Int32 x)
        {
            try
            {
                Int32 LVM_FIRST = 0x1000;
                Int32 LVM_SETICONSPACING = LVM_FIRST + 53;//0x1000 + 53

                IntPtr Space = new IntPtr(x);

                SendMessage(LView.Handle, LVM_SETICONSPACING, 0, Space);
            }
            catch
            {//Whatever.......Empty catch for errors
            }
        }

        /// <summary>
        /// Rebuilds the portrait strip from visible entities. Each image is keyed by entity name
        /// and each item by the entity ID as a string, which pb_MouseDoubleClick parses back.
        /// </summary>
        private void LoadCharacterListView() {
            if (characterListView.InvokeRequired) {
                Action action = () => { LoadCharacterListView(); };
                characterListView.Invoke(action);
                return;
            }
            characterListView.BeginUpdate();
            characterListView.Items.Clear();
            // Images are cleared together with the items so the image list holds only the
            // portraits shown now.
            entityImageList.Images.Clear();
            int count = 0;
            System.Drawing.Image bmp = null;
            List<BaseEntity> entities = m_prof.EntityList;
            foreach (var entity in entities) {
                if (entity.Visible) {
                    // A portrait that cannot be read falls back to the bundled NotFound image.
                    try {
                        bmp = Core.Helpers.ReadImageFromFile(entity.ImagePath);
                    } catch {
                        bmp = new System.Drawing.Bitmap(Properties.Resources.NotFound);
                    }
                    entityImageList.Images.Add(entity.Name, bmp);
                    characterListView.Items.Add(entity.ID.ToString(), entity.Name, entity.Name);
                    count++;
                }
            }
            characterListView.EndUpdate();
            // Scrolling is turned on only above six portraits; with six or fewer the strip stays
            // fixed.
            if (count > 6) characterListView.Scrollable = true;
            else characterListView.Scrollable = false;
        }

        /// <summary>
        /// Hides title, axes, border and legend so the 78-pixel-high graph strip shows only the
        /// balance curve.
        /// </summary>
        private void LoadGraph() {
            zedGraphControl1.GraphPane.Title.IsVisible = false;
            zedGraphControl1.GraphPane.TitleGap = 0;
            zedGraphControl1.GraphPane.XAxis.IsVisible = false;
            zedGraphControl1.GraphPane.YAxis.IsVisible = false;
            zedGraphControl1.GraphPane.Border.IsVisible = false;
            zedGraphControl1.GraphPane.Legend.IsVisible = false;
        }

        /// <summary>
        /// Opens the character or corporation page for the double-clicked portrait. The item Name
        /// holds the entity ID set in LoadCharacterListView; an ID found in neither collection does
        /// nothing.
        /// </summary>
        private void pb_MouseDoubleClick(object sender, MouseEventArgs e) {
            if (characterListView.SelectedItems.Count > 0) {
                var selectedItem = characterListView.SelectedItems[0];
                int ID = -1;
                if (selectedItem.Name != null && int.TryParse(selectedItem.Name, out ID)) {
                    if (m_prof.ContainsCharacter(ID)) MainForm.SwitchPage(new CharacterPage((Character)m_prof.GetEntity(ID)));
                    else if (m_prof.ContainsCorporation(ID)) MainForm.SwitchPage(new CorporationPage((Corporation)m_prof.GetEntity(ID)));
                }
            }
        }

        private void NotificationLog_Notification(object sender, NotificationLog.NotificationEventArgs args) {
            if (notifyListBox.InvokeRequired) {
                // Re-invokes itself through this.Invoke so the list box is touched only on the UI
                // thread.
                Action<object, NotificationLog.NotificationEventArgs> action = NotificationLog_Notification;
                this.Invoke(action, new[] { sender, args });
                return;
            }
            if ((m_filteredLevels & args.Level) == 0) {
                // The time shown is when the entry is displayed, so entries replayed by the
                // constructor all show the load time.
                string m = string.Format("[{0}]: {1} - {2}", DateTime.Now.ToLongTimeString(), args.SenderName, args.Message);
                // Inserting at index 0 keeps the newest entry at the top.
                notifyListBox.Items.Insert(0, m);
            }
        }

        /// <summary>
        /// Runs on both selection and deselection and plots the account's wallet journal balance
        /// over time.
        /// </summary>
        private void listView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e) {
            if (e.Item.Group == null) return;
            if (e.Item.Tag == null && e.Item.Group.Tag == null) return;
            var acct = (int)e.Item.Tag;
            var id = (int)e.Item.Group.Tag;
            BaseEntity ent = m_prof.GetEntity(id);
            // Journal rows for this account, newest first, are plotted with the "date" column on X
            // and "balance" on Y; ZedGraph reads those columns by name.
            DataSourcePointList list_inWallet = new DataSourcePointList();
            list_inWallet.DataSource =
                ent.API.WalletJournal.Where(w => w.accountKey == acct).OrderByDescending(w => w.date);
            list_inWallet.XDataMember = "date";
            list_inWallet.YDataMember = "balance";

                // Replaces any earlier curve so only one account is plotted at a time.
                zedGraphControl1.GraphPane.CurveList.Clear();
                LineItem lx = zedGraphControl1.GraphPane.AddCurve("Wallet Balance", list_inWallet, System.Drawing.Color.Green);
                lx.IsSelectable = true;
                // AxisChange rescales the axes to the new data before Refresh repaints.
                zedGraphControl1.AxisChange();
                zedGraphControl1.Refresh();
        }

        /// <summary>
        /// Opens WalletDetailPage for the double-clicked account, using the entity ID from the
        /// group Tag and the account key from the item Tag.
        /// </summary>
        private void accountsListView_MouseDoubleClick(object sender, MouseEventArgs e) {
            if (accountsListView.SelectedItems.Count > 0) {
                var selectedItem = accountsListView.SelectedItems[0];
                if (selectedItem.Tag != null || selectedItem.Group.Tag != null) {
                    var account = (int)selectedItem.Tag;
                    var entityID = (int)selectedItem.Group.Tag;
                    BaseEntity entity = m_prof.GetEntity(entityID);
                    // SwitchPage is given a page type and its result is cast to that type, so
                    // SwitchAccount runs on the returned page.
                    var page = (WalletDetailPage)MainForm.SwitchPage(typeof(WalletDetailPage));
                    page.SwitchAccount(entity, account);
                }
            }
        }

        /// <summary>
        /// Lists unfinished jobs of every visible entity with blueprint name, activity, runs, end
        /// time and installer.
        /// </summary>
        private void LoadIndustryJobs() {
            if (m_prof == null) return;
            if (industryListView.InvokeRequired) {
                Action action = () => { LoadIndustryJobs(); };
                Invoke(action);
                return;
            }
            industryListView.BeginUpdate();
            industryListView.Items.Clear();
            foreach (var e in m_prof.EntityList) {
                if (e.Visible) {
                    EveAPI.API.EntityDataset.CriusIndustryRow[] iJobs;
                    // The job table stays locked while it is filtered and turned into list items,
                    // so other code locking the same table waits meanwhile.
                    lock (e.API.CriusIndustry) {
                        // Keeps jobs whose end date is after the current UTC time and whose
                        // completedCharacterID is 0.
                        var jobs = e.API.CriusIndustry.Where(
                            ind => DateTime.Now.ToUniversalTime() < ind.endDate && ind.completedCharacterID == 0);
                        iJobs = jobs.ToArray();
                        if (iJobs.Length > 0) {
                            for (int i = 0; i < iJobs.Length; i++) {
                                // The blueprint name comes from the static type table; an unknown
                                // type ID is shown as the number itself.
                                EveDatabaseDataSet.invTypesRow invT = CoreClass.EveDataset.invTypes.FindBytypeID(iJobs[i].blueprintTypeID);
                                string typeName = iJobs[i].blueprintTypeID.ToString();
                                if (invT != null) typeName = invT.typeName;
                                // Item Name holds the blueprint type ID for the context-menu
                                // handlers.
                                ListViewItem item = new ListViewItem(typeName) {
                                    Name = iJobs[i].blueprintTypeID.ToString()
                                };
                                // An activity ID outside these five adds no activity cell.
                                switch (iJobs[i].activityID) {
                                    case ScienceIndustry.ACTIVITYID_MANUFACTURE:
                                        item.SubItems.Add("Production");
                                        break;
                                    case ScienceIndustry.ACTIVITYID_RESEARCH_TIME:
                                        item.SubItems.Add("Production Efficency");
                                        break;
                                    case ScienceIndustry.ACTIVITYID_RESEARCH_MATERIAL:
                                        item.SubItems.Add("Material Efficiency");
                                        break;
                                    case ScienceIndustry.ACTIVITYID_COPY:
                                        item.SubItems.Add("Copy");
                                        break;
                                    case ScienceIndustry.ACTIVITYID_INVENTION:
                                        item.SubItems.Add("Invention");
                                        break;
                                }
                                item.SubItems.Add(iJobs[i].runs.ToString());
                                item.SubItems.Add(iJobs[i].endDate.ToString());
                                string installer = Timeline.FindNameOfInstaller(iJobs[i].installerID);
                                item.SubItems.Add(installer);
                                industryListView.Items.Add(item);
                            }
                        }
                    }
                }
            }
            industryListView.EndUpdate();
        }

        /// <summary>
        /// Lists every order of visible entities whose expired column is null, grouped into buy and
        /// sell.
        /// </summary>
        private void LoadOrders() {
            if (m_prof == null) return;
            if (ordersListView.InvokeRequired) {
                Action action = () => { LoadOrders(); };
                Invoke(action);
                return;
            }
            ordersListView.BeginUpdate();
            ordersListView.Items.Clear();
            foreach (var e in m_prof.EntityList) {
                if (e.Visible) {
                    EveAPI.API.EntityDataset.OrdersRow[] rows = e.API.Orders.Where(w => w.IsexpiredNull()).ToArray();
                    {
                        for (int i = 0; i < rows.Length; i++) {
                            ListViewGroup group;
                            // A bid of 0 goes to Groups[1] and anything else to Groups[0]; the
                            // designer adds the buy group first and the sell group second.
                            if (rows[i].bid == 0) group = ordersListView.Groups[1];
                            else group = ordersListView.Groups[0];
                            EveDatabaseDataSet.invTypesRow invT = CoreClass.EveDataset.invTypes.FindBytypeID(rows[i].typeID);
                            string typeName = rows[i].typeID.ToString();
                            if (invT != null) typeName = invT.typeName;
                            ListViewItem item = new ListViewItem(typeName, group) {
                                Name = rows[i].typeID.ToString()
                            };
                            item.SubItems.Add(rows[i].price.ToString("N2"));
                            // Remaining over entered volume, e.g. 1500 and 2000 give "1,500/2,000"
                            // in an English culture.
                            item.SubItems.Add(rows[i].volRemaining.ToString("N0") + "/" + rows[i].volEntered.ToString("N0"));

                            // A character's orders show its own name; for a corporation the
                            // issuing character is looked up by charID in member tracking, and an
                            // unknown one gets an empty cell.
                            if (e.GetType() == typeof(Character)) item.SubItems.Add(e.Name);
                            else if (e.GetType() == typeof(Corporation)) {
                                var mt = e.API.MemberTracking.FindBycharacterID(rows[i].charID);
                                if (mt != null) item.SubItems.Add(mt.name);
                                else item.SubItems.Add("");
                            }
                            // Region is added only when found. The designer gives Region display
                            // index 3 and Installer 4, so on screen Region comes before Installer
                            // even though it is added after it.
                            EveDatabaseDataSet.mapRegionsRow mapR = CoreClass.EveDataset.mapRegions.FindByregionID(rows[i].regionID);
                            if (mapR != null) item.SubItems.Add(mapR.regionName);
                            ordersListView.Items.Add(item);
                        }
                    }
                }
            }
            ordersListView.EndUpdate();
        }

        /// <summary>
        /// Clicking the current sort column flips between ascending and descending; a new column
        /// starts ascending.
        /// </summary>
        private void ordersListView_ColumnClick(object sender, ColumnClickEventArgs e) {
            if (e.Column == orderColumnSorter.SortColumn) {
                if (orderColumnSorter.Order == SortOrder.Ascending)
                    orderColumnSorter.Order = SortOrder.Descending;
                else
                    orderColumnSorter.Order = SortOrder.Ascending;
            }
            else {
                orderColumnSorter.SortColumn = e.Column;
                orderColumnSorter.Order = SortOrder.Ascending;
            }
            ordersListView.BeginUpdate();
            ordersListView.Sort();
            ordersListView.EndUpdate();
        }

		private void industryListView_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			if (sender.GetType() != typeof(ListView)) return;
			ListView lView = (ListView)sender;
			// The sorter is taken back from the clicked list view rather than from the
			// industryColumnSorter field.
			ListViewColumnSorter sorter = (ListViewColumnSorter)lView.ListViewItemSorter;
			lView.BeginUpdate();
			// Runs (column 2) compare as numbers and End Time (column 3) as dates; other columns
			// compare as text. The type is set before sorting.
			switch (e.Column)
			{
				case 2:
					sorter.UseType = TypeCode.Double;
					break;
				case 3:
					sorter.UseType = TypeCode.DateTime;
					break;
				default:
					sorter.UseType = TypeCode.String;
					break;
			}
			if (e.Column == sorter.SortColumn)
			{
				if (sorter.Order == SortOrder.Ascending)
					sorter.Order = SortOrder.Descending;
				else
					sorter.Order = SortOrder.Ascending;
			}
			else
			{
				sorter.SortColumn = e.Column;
				sorter.Order = SortOrder.Ascending;
			}
			lView.Sort();
			lView.EndUpdate();
		}

        /// <summary>
        /// Opens a modeless info form for the selected order's item type, read from the item Name;
        /// a non-numeric Name does nothing.
        /// </summary>
        private void showInfoToolStripMenuItem_Click(object sender, EventArgs e) {
            if (ordersListView.SelectedItems.Count > 0) {
                ListViewItem lvi = ordersListView.SelectedItems[0];
                int typeId = -1;
                if (!int.TryParse(lvi.Name, out typeId)) return;
                ShowInfoForm form = new ShowInfoForm(typeId);
                form.Show();
            }
        }

        /// <summary>
        /// Switches to AssetsPage and shows the item page for the selected order's type.
        /// </summary>
        private void typeMenu_Click(object sender, EventArgs e) {
            if (ordersListView.SelectedItems.Count > 0) {
                ListViewItem lvi = ordersListView.SelectedItems[0];
                int typeId = -1;
                if (!int.TryParse(lvi.Name, out typeId)) return;
                AssetsPage page = (AssetsPage)MainForm.SwitchPage(typeof(AssetsPage));
                page.DisplayItemPage(typeId);
            }
        }

        /// <summary>
        /// Same as the order menu's Show Info, but for the selected job's blueprint type.
        /// </summary>
        private void bpShowInfoToolstrip_Click(object sender, EventArgs e) {
            if (industryListView.SelectedItems.Count > 0) {
                ListViewItem lvi = industryListView.SelectedItems[0];
                int typeId = -1;
                if (!int.TryParse(lvi.Name, out typeId)) return;
                ShowInfoForm form = new ShowInfoForm(typeId);
                form.Show();
            }
        }

        /// <summary>
        /// Switches to AssetsPage for the selected job's blueprint type.
        /// </summary>
        private void bpViewItemToolstrip_Click(object sender, EventArgs e) {
            if (industryListView.SelectedItems.Count > 0) {
                ListViewItem lvi = industryListView.SelectedItems[0];
                int typeId = -1;
                if (!int.TryParse(lvi.Name, out typeId)) return;
                AssetsPage page = (AssetsPage)MainForm.SwitchPage(typeof(AssetsPage));
                page.DisplayItemPage(typeId);
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Owns the image list, both context menus and the tooltip, which Dispose releases.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ListView accountsListView;
        private System.Windows.Forms.ColumnHeader accCol;
        private System.Windows.Forms.ColumnHeader balCol;
        private System.Windows.Forms.ImageList entityImageList;
        private System.Windows.Forms.ListView characterListView;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage notifyTabPage;
        private System.Windows.Forms.ListBox notifyListBox;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage accountsTabPage;
        private ZedGraph.ZedGraphControl zedGraphControl1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.TabControl tabControl3;
        private System.Windows.Forms.TabPage industryTabPage;
        private System.Windows.Forms.TabControl tabControl4;
        private System.Windows.Forms.TabPage orderTabPage;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ListView industryListView;
        private System.Windows.Forms.ColumnHeader bpName;
        private System.Windows.Forms.ColumnHeader activity;
        private System.Windows.Forms.ColumnHeader runs;
        private System.Windows.Forms.ColumnHeader endTime;
        private System.Windows.Forms.ColumnHeader Installer;
        private System.Windows.Forms.ListView ordersListView;
        private System.Windows.Forms.ColumnHeader itemName;
        private System.Windows.Forms.ColumnHeader price;
        private System.Windows.Forms.ColumnHeader quant;
        private System.Windows.Forms.ColumnHeader installed;
        private System.Windows.Forms.ContextMenuStrip marketContextMenu;
        private System.Windows.Forms.ToolStripMenuItem showInfoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem typeMenu;
        private System.Windows.Forms.ColumnHeader location;
        private System.Windows.Forms.ContextMenuStrip bpContextMenu;
        private System.Windows.Forms.ToolStripMenuItem bpShowInfoToolstrip;
        private System.Windows.Forms.ToolStripMenuItem bpViewItemToolstrip;
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary>
        /// Releases the container's components before the base control disposes itself and its
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a three-column, four-row table: an 8-pixel gutter column, the portrait strip
        /// above the accounts tab (list plus graph), the industry and order tabs split on the
        /// right, notifications at the bottom right and a full-width status strip. The order groups
        /// are added buy first, sell second, which LoadOrders relies on by index.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainPage));
            System.Windows.Forms.ListViewGroup buyOrdersGroup = new System.Windows.Forms.ListViewGroup("Buy Orders", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup sellOrdersGroup = new System.Windows.Forms.ListViewGroup("Sell Orders", System.Windows.Forms.HorizontalAlignment.Left);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.characterListView = new System.Windows.Forms.ListView();
            this.entityImageList = new System.Windows.Forms.ImageList(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.notifyTabPage = new System.Windows.Forms.TabPage();
            this.notifyListBox = new System.Windows.Forms.ListBox();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.accountsTabPage = new System.Windows.Forms.TabPage();
            this.accountsListView = new System.Windows.Forms.ListView();
            this.accCol = new System.Windows.Forms.ColumnHeader();
            this.balCol = new System.Windows.Forms.ColumnHeader();
            this.zedGraphControl1 = new ZedGraph.ZedGraphControl();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tabControl3 = new System.Windows.Forms.TabControl();
            this.industryTabPage = new System.Windows.Forms.TabPage();
            this.industryListView = new System.Windows.Forms.ListView();
            this.bpName = new System.Windows.Forms.ColumnHeader();
            this.activity = new System.Windows.Forms.ColumnHeader();
            this.runs = new System.Windows.Forms.ColumnHeader();
            this.endTime = new System.Windows.Forms.ColumnHeader();
            this.Installer = new System.Windows.Forms.ColumnHeader();
            this.bpContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.bpShowInfoToolstrip = new System.Windows.Forms.ToolStripMenuItem();
            this.bpViewItemToolstrip = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl4 = new System.Windows.Forms.TabControl();
            this.orderTabPage = new System.Windows.Forms.TabPage();
            this.ordersListView = new System.Windows.Forms.ListView();
            this.itemName = new System.Windows.Forms.ColumnHeader();
            this.price = new System.Windows.Forms.ColumnHeader();
            this.quant = new System.Windows.Forms.ColumnHeader();
            this.installed = new System.Windows.Forms.ColumnHeader();
            this.location = new System.Windows.Forms.ColumnHeader();
            this.marketContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.typeMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.notifyTabPage.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.accountsTabPage.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControl3.SuspendLayout();
            this.industryTabPage.SuspendLayout();
            this.bpContextMenu.SuspendLayout();
            this.tabControl4.SuspendLayout();
            this.orderTabPage.SuspendLayout();
            this.marketContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.characterListView, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tabControl1, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.tabControl2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.statusStrip1, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.splitContainer1, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(832, 526);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // characterListView
            // 
            this.characterListView.AutoArrange = false;
            this.characterListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.characterListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.characterListView.LargeImageList = this.entityImageList;
            this.characterListView.Location = new System.Drawing.Point(11, 3);
            this.characterListView.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.characterListView.Name = "characterListView";
            this.characterListView.Scrollable = false;
            this.characterListView.Size = new System.Drawing.Size(482, 90);
            this.characterListView.TabIndex = 6;
            this.toolTip1.SetToolTip(this.characterListView, "Double-Click portrate for more information");
            this.characterListView.UseCompatibleStateImageBehavior = false;
            this.characterListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pb_MouseDoubleClick);
            // 
            // entityImageList
            // 
            this.entityImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.entityImageList.ImageSize = new System.Drawing.Size(56, 56);
            this.entityImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.notifyTabPage);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(499, 397);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Padding = new System.Drawing.Point(50, 3);
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(330, 104);
            this.tabControl1.TabIndex = 7;
            // 
            // notifyTabPage
            // 
            this.notifyTabPage.Controls.Add(this.notifyListBox);
            this.notifyTabPage.Location = new System.Drawing.Point(4, 22);
            this.notifyTabPage.Name = "notifyTabPage";
            this.notifyTabPage.Size = new System.Drawing.Size(322, 78);
            this.notifyTabPage.TabIndex = 0;
            this.notifyTabPage.Text = "Notifications";
            this.notifyTabPage.UseVisualStyleBackColor = true;
            // 
            // notifyListBox
            // 
            this.notifyListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.notifyListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.notifyListBox.FormattingEnabled = true;
            this.notifyListBox.Location = new System.Drawing.Point(0, 0);
            this.notifyListBox.Margin = new System.Windows.Forms.Padding(0);
            this.notifyListBox.Name = "notifyListBox";
            this.notifyListBox.Size = new System.Drawing.Size(322, 78);
            this.notifyListBox.TabIndex = 0;
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.accountsTabPage);
            this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl2.Location = new System.Drawing.Point(11, 96);
            this.tabControl2.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.Padding = new System.Drawing.Point(50, 3);
            this.tableLayoutPanel1.SetRowSpan(this.tabControl2, 2);
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(485, 405);
            this.tabControl2.TabIndex = 8;
            // 
            // accountsTabPage
            // 
            this.accountsTabPage.Controls.Add(this.accountsListView);
            this.accountsTabPage.Controls.Add(this.zedGraphControl1);
            this.accountsTabPage.Location = new System.Drawing.Point(4, 22);
            this.accountsTabPage.Margin = new System.Windows.Forms.Padding(0);
            this.accountsTabPage.Name = "accountsTabPage";
            this.accountsTabPage.Size = new System.Drawing.Size(477, 379);
            this.accountsTabPage.TabIndex = 0;
            this.accountsTabPage.Text = "Accounts";
            this.accountsTabPage.UseVisualStyleBackColor = true;
            // 
            // accountsListView
            // 
            this.accountsListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.accountsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.accCol,
            this.balCol});
            this.accountsListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.accountsListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.accountsListView.FullRowSelect = true;
            this.accountsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.accountsListView.HideSelection = false;
            this.accountsListView.Location = new System.Drawing.Point(0, 0);
            this.accountsListView.MultiSelect = false;
            this.accountsListView.Name = "accountsListView";
            this.accountsListView.Size = new System.Drawing.Size(477, 301);
            this.accountsListView.TabIndex = 1;
            this.toolTip1.SetToolTip(this.accountsListView, "Double-click account for more information");
            this.accountsListView.UseCompatibleStateImageBehavior = false;
            this.accountsListView.View = System.Windows.Forms.View.Details;
            this.accountsListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.accountsListView_MouseDoubleClick);
            this.accountsListView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView1_ItemSelectionChanged);
            // 
            // accCol
            // 
            this.accCol.Text = "Account Name";
            this.accCol.Width = 300;
            // 
            // balCol
            // 
            this.balCol.Text = "Balance";
            this.balCol.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.balCol.Width = 170;
            // 
            // zedGraphControl1
            // 
            this.zedGraphControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.zedGraphControl1.Location = new System.Drawing.Point(0, 301);
            this.zedGraphControl1.Margin = new System.Windows.Forms.Padding(0);
            this.zedGraphControl1.Name = "zedGraphControl1";
            this.zedGraphControl1.ScrollGrace = 0D;
            this.zedGraphControl1.ScrollMaxX = 0D;
            this.zedGraphControl1.ScrollMaxY = 0D;
            this.zedGraphControl1.ScrollMaxY2 = 0D;
            this.zedGraphControl1.ScrollMinX = 0D;
            this.zedGraphControl1.ScrollMinY = 0D;
            this.zedGraphControl1.ScrollMinY2 = 0D;
            this.zedGraphControl1.Size = new System.Drawing.Size(477, 78);
            this.zedGraphControl1.TabIndex = 10;
            this.toolTip1.SetToolTip(this.zedGraphControl1, "Isk of selected wallet division vs. Time");
            // 
            // statusStrip1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.statusStrip1, 3);
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusStrip1.Location = new System.Drawing.Point(0, 504);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(832, 22);
            this.statusStrip1.TabIndex = 9;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(499, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.tabControl3);
            this.splitContainer1.Panel2.Controls.Add(this.tabControl4);
            this.tableLayoutPanel1.SetRowSpan(this.splitContainer1, 2);
            this.splitContainer1.Size = new System.Drawing.Size(330, 388);
            this.splitContainer1.SplitterDistance = 194;
            this.splitContainer1.TabIndex = 12;
            // 
            // tabControl3
            // 
            this.tabControl3.Controls.Add(this.industryTabPage);
            this.tabControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl3.Location = new System.Drawing.Point(0, 0);
            this.tabControl3.Name = "tabControl3";
            this.tabControl3.Padding = new System.Drawing.Point(50, 3);
            this.tabControl3.SelectedIndex = 0;
            this.tabControl3.Size = new System.Drawing.Size(330, 194);
            this.tabControl3.TabIndex = 10;
            // 
            // industryTabPage
            // 
            this.industryTabPage.Controls.Add(this.industryListView);
            this.industryTabPage.Location = new System.Drawing.Point(4, 22);
            this.industryTabPage.Margin = new System.Windows.Forms.Padding(0);
            this.industryTabPage.Name = "industryTabPage";
            this.industryTabPage.Size = new System.Drawing.Size(322, 168);
            this.industryTabPage.TabIndex = 0;
            this.industryTabPage.Text = "Industry Jobs";
            this.industryTabPage.UseVisualStyleBackColor = true;
            // 
            // industryListView
            // 
            this.industryListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.industryListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.bpName,
            this.activity,
            this.runs,
            this.endTime,
            this.Installer});
            this.industryListView.ContextMenuStrip = this.bpContextMenu;
            this.industryListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.industryListView.FullRowSelect = true;
            this.industryListView.Location = new System.Drawing.Point(0, 0);
            this.industryListView.Margin = new System.Windows.Forms.Padding(0);
            this.industryListView.Name = "industryListView";
            this.industryListView.Size = new System.Drawing.Size(322, 168);
            this.industryListView.TabIndex = 0;
            this.toolTip1.SetToolTip(this.industryListView, "Currently running industry jobs");
            this.industryListView.UseCompatibleStateImageBehavior = false;
            this.industryListView.View = System.Windows.Forms.View.Details;
            this.industryListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.industryListView_ColumnClick);
            // 
            // bpName
            // 
            this.bpName.Text = "Blueprint";
            this.bpName.Width = 250;
            // 
            // activity
            // 
            this.activity.Text = "Activity";
            this.activity.Width = 110;
            // 
            // runs
            // 
            this.runs.Text = "Runs";
            // 
            // endTime
            // 
            this.endTime.Text = "End Time";
            this.endTime.Width = 130;
            // 
            // Installer
            // 
            this.Installer.Text = "Installer";
            this.Installer.Width = 120;
            // 
            // bpContextMenu
            // 
            this.bpContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bpShowInfoToolstrip,
            this.bpViewItemToolstrip});
            this.bpContextMenu.Name = "contextMenuStrip1";
            this.bpContextMenu.Size = new System.Drawing.Size(160, 48);
            // 
            // bpShowInfoToolstrip
            // 
            this.bpShowInfoToolstrip.Image = ((System.Drawing.Image)(resources.GetObject("bpShowInfoToolstrip.Image")));
            this.bpShowInfoToolstrip.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.bpShowInfoToolstrip.Name = "bpShowInfoToolstrip";
            this.bpShowInfoToolstrip.Size = new System.Drawing.Size(159, 22);
            this.bpShowInfoToolstrip.Text = "Show Info";
            this.bpShowInfoToolstrip.Click += new System.EventHandler(this.bpShowInfoToolstrip_Click);
            // 
            // bpViewItemToolstrip
            // 
            this.bpViewItemToolstrip.Image = ((System.Drawing.Image)(resources.GetObject("bpViewItemToolstrip.Image")));
            this.bpViewItemToolstrip.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.bpViewItemToolstrip.Name = "bpViewItemToolstrip";
            this.bpViewItemToolstrip.Size = new System.Drawing.Size(159, 22);
            this.bpViewItemToolstrip.Text = "View Item Type";
            this.bpViewItemToolstrip.Click += new System.EventHandler(this.bpViewItemToolstrip_Click);
            // 
            // tabControl4
            // 
            this.tabControl4.Controls.Add(this.orderTabPage);
            this.tabControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl4.Location = new System.Drawing.Point(0, 0);
            this.tabControl4.Name = "tabControl4";
            this.tabControl4.Padding = new System.Drawing.Point(50, 3);
            this.tabControl4.SelectedIndex = 0;
            this.tabControl4.Size = new System.Drawing.Size(330, 190);
            this.tabControl4.TabIndex = 11;
            // 
            // orderTabPage
            // 
            this.orderTabPage.Controls.Add(this.ordersListView);
            this.orderTabPage.Location = new System.Drawing.Point(4, 22);
            this.orderTabPage.Name = "orderTabPage";
            this.orderTabPage.Size = new System.Drawing.Size(322, 164);
            this.orderTabPage.TabIndex = 0;
            this.orderTabPage.Text = "Market Orders";
            this.orderTabPage.UseVisualStyleBackColor = true;
            // 
            // ordersListView
            // 
            this.ordersListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ordersListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.itemName,
            this.price,
            this.quant,
            this.installed,
            this.location});
            this.ordersListView.ContextMenuStrip = this.marketContextMenu;
            this.ordersListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ordersListView.FullRowSelect = true;
            buyOrdersGroup.Header = "Buy Orders";
            buyOrdersGroup.Name = "buy";
            sellOrdersGroup.Header = "Sell Orders";
            sellOrdersGroup.Name = "sell";
            this.ordersListView.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            buyOrdersGroup,
            sellOrdersGroup});
            this.ordersListView.Location = new System.Drawing.Point(0, 0);
            this.ordersListView.Margin = new System.Windows.Forms.Padding(0);
            this.ordersListView.Name = "ordersListView";
            this.ordersListView.Size = new System.Drawing.Size(322, 164);
            this.ordersListView.TabIndex = 0;
            this.toolTip1.SetToolTip(this.ordersListView, "Open and active orders");
            this.ordersListView.UseCompatibleStateImageBehavior = false;
            this.ordersListView.View = System.Windows.Forms.View.Details;
            this.ordersListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.ordersListView_ColumnClick);
            // 
            // itemName
            // 
            this.itemName.Text = "Item Name";
            this.itemName.Width = 180;
            // 
            // price
            // 
            this.price.Text = "Price";
            this.price.Width = 120;
            // 
            // quant
            // 
            this.quant.Text = "Quantity";
            this.quant.Width = 100;
            // 
            // installed
            // 
            this.installed.DisplayIndex = 4;
            this.installed.Text = "Installer";
            this.installed.Width = 120;
            // 
            // location
            // 
            this.location.DisplayIndex = 3;
            this.location.Text = "Region";
            this.location.Width = 80;
            // 
            // marketContextMenu
            // 
            this.marketContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showInfoToolStripMenuItem,
            this.typeMenu});
            this.marketContextMenu.Name = "contextMenuStrip1";
            this.marketContextMenu.Size = new System.Drawing.Size(160, 48);
            // 
            // showInfoToolStripMenuItem
            // 
            this.showInfoToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("showInfoToolStripMenuItem.Image")));
            this.showInfoToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.showInfoToolStripMenuItem.Name = "showInfoToolStripMenuItem";
            this.showInfoToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.showInfoToolStripMenuItem.Text = "Show Info";
            this.showInfoToolStripMenuItem.Click += new System.EventHandler(this.showInfoToolStripMenuItem_Click);
            // 
            // typeMenu
            // 
            this.typeMenu.Image = ((System.Drawing.Image)(resources.GetObject("typeMenu.Image")));
            this.typeMenu.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.typeMenu.Name = "typeMenu";
            this.typeMenu.Size = new System.Drawing.Size(159, 22);
            this.typeMenu.Text = "View Item Type";
            this.typeMenu.Click += new System.EventHandler(this.typeMenu_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 300;
            this.toolTip1.AutoPopDelay = 3000;
            this.toolTip1.InitialDelay = 2000;
            this.toolTip1.ReshowDelay = 60;
            // 
            // MainPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "MainPage";
            this.Size = new System.Drawing.Size(832, 526);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.notifyTabPage.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.accountsTabPage.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tabControl3.ResumeLayout(false);
            this.industryTabPage.ResumeLayout(false);
            this.bpContextMenu.ResumeLayout(false);
            this.tabControl4.ResumeLayout(false);
            this.orderTabPage.ResumeLayout(false);
            this.marketContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
