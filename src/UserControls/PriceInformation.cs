/*
 * Shows the stored market prices of one item type, together with the ordered list of named
 * default-price selections used for it, and lets the user edit both. ChangeTypeID fills the
 * defaults list from ItemTypeDefaults and the price grid from PricesTable. Clicking a grid cell
 * highlights it, and that cell's column plus the selected defaults row decide what the assign
 * button does. Cells of the contract-region row open an inline edit box whose value is written
 * back to the manual row (data source 0). Edits to the defaults list stay in the list view until
 * Apply Changes writes them back, and price-table writes are followed by RaisePriceChangedEvent
 * for each affected region.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Core;
using Pricing;
namespace EveMeep3Main.UserControls
{
    public partial class PriceInformation : UserControl
    {
        /// <summary>
        /// Item type shown. Zero or below means none is loaded, and both InitializePricesTab and
        /// DisplayPrices then return without touching the lists.
        /// </summary>
        private int m_typeID = 0;
        /// <summary>
        /// Read by InitializePricesTab for the cost column header and by DisplayPrices to decide
        /// which rows get a cost value, so it must be set before either runs.
        /// </summary>
        private bool isBP = false;
        /// <summary>
        /// Row under the last mouse click in the price grid, and the row that the inline edit box
        /// writes into.
        /// </summary>
        private ListViewItem li;
        /// <summary>
        /// Row whose cell is currently highlighted in cell mode, or null when no cell is
        /// highlighted. Its highlighted cell is restored on the next click.
        /// </summary>
        private ListViewItem lvi;
        /// <summary>
        /// Grid column of the chosen cell: 1-4 are buy values, 5 is buy last, 6-9 are sell values,
        /// 10 is costs and 11 is last update. Zero means no cell is chosen.
        /// </summary>
        int subItemSelected;
        /// <summary>
        /// 0 means cell mode, where PricesListView_ItemSelectionChanged cancels row selection; 1
        /// means row mode, where rows may be selected for removal or copying.
        /// </summary>
        int priceListViewSelectState;
        /// <summary>
        /// Single reusable inline editor. It is a child of PricesListView, so its location is in
        /// the grid's client coordinates.
        /// </summary>
        TextBox priceEditBox = new TextBox();

        public PriceInformation()
        {
            // InitializeComponent must run first, because InitializeEditBox adds the editor to
            // PricesListView and the combobox loader uses the designer controls.
            InitializeComponent();
            InitializeEditBox();
            // Leaves the pick state cleared and the assign button disabled until a cell and a
            // defaults row are chosen.
            LoadPriceRegionCombobox();
        }
        public PriceInformation(int typeID)
            : this()
        {
            // Runs after the parameterless constructor has built the controls, so the lists it
            // fills already exist.
            ChangeTypeID(typeID);
        }
        public void ChangeTypeID(int typeID)
        {
            m_typeID = typeID;
            // Set before the two fills below because both of them read isBP.
            isBP = InvTypes.IsBP(m_typeID);
            InitializePricesTab();
            DisplayPrices();
        }
        private void LoadPriceRegionCombobox()
        {
            priceRegionSelectComboBox.Items.Clear();
            // The three fixed entries carry two leading spaces. The switches in
            // downloadPriceBt_Click, priceRegionSelectComboBox_SelectedIndexChanged and
            // priceManageRegionBt_Click compare against these exact strings, so they must be
            // changed together.
            priceRegionSelectComboBox.Items.Add("  All");
            priceRegionSelectComboBox.Items.Add("  Default Region");
            priceRegionSelectComboBox.Items.Add("  Selected Regions");
            Dictionary<string, long> RegionList = Helpers.getRegionDictionary();
            foreach (KeyValuePair<string, long> region in RegionList)
            {
                priceRegionSelectComboBox.Items.Add(region.Key);
            }
            // Setting SelectedItem raises SelectedIndexChanged, which relabels the manage button
            // for the default region before the next line enables it.
            priceRegionSelectComboBox.SelectedItem = "  Default Region";
            priceManageRegionBt.Enabled = true;
            subItemSelected = 0;
            lvi = null;
            priceListViewSelectState = 0;
            setDefaultPricePicker();
        }
        private void InitializeEditBox()
        {
            // Starts with zero size and hidden. OnMouseClickPricesList sizes and places it over
            // the clicked cell before showing it.
            priceEditBox.Size = new Size(0, 0);
            priceEditBox.Location = new Point(0, 0);
            PricesListView.Controls.AddRange(new Control[] { priceEditBox });
            // Enter commits and Escape cancels through EditOver. Losing focus also commits,
            // through FocusOver.
            priceEditBox.KeyPress += EditOver;
            priceEditBox.LostFocus += FocusOver;
            priceEditBox.BorderStyle = BorderStyle.Fixed3D;
            priceEditBox.Hide();
            priceEditBox.Text = "";
        }
        private void InitializePricesTab()
        {
            if (m_typeID <= 0)
                return;
            // Called from a non-UI thread, the work is marshalled to the UI thread and rerun there
            // synchronously.
            if (InvokeRequired)
            {
                // We're not in the UI thread
                Invoke((MethodInvoker)(() => InitializePricesTab()));
                return;
            }

            defaultSelectionsListView.Items.Clear();

            // Rows for this type, in ascending priority, so the list order equals the priority
            // order that defaultPTAcceptBt_Click later writes back.
            List<PricesDataSet.ItemTypeDefaultsRow> priorityOrder =
                Pricing.Prices.PDataSet.ItemTypeDefaults.Where(o => o.typeID == m_typeID).OrderBy(o => o.priority).ToList<PricesDataSet.ItemTypeDefaultsRow>();
            if (priorityOrder.Count == 0) // loop through the default 0 entries (used for values that are common for all typeIDs / e.g. missing prices)
            {
                priorityOrder = Pricing.Prices.PDataSet.ItemTypeDefaults.Where(o => o.typeID == 0).OrderBy(o => o.priority).ToList<PricesDataSet.ItemTypeDefaultsRow>();
            }
            // Each row becomes name, region name and pricing type text. defaultPTAcceptBt_Click
            // and defaultPricePicker_Click rely on these sub-item positions.
            foreach (PricesDataSet.ItemTypeDefaultsRow defaultsRow in priorityOrder)
            {
                ListViewItem lvitem = defaultSelectionsListView.Items.Add(defaultsRow.name);
                // A stored region of 0 is shown under the current default region's name, so saving
                // the list back stores that region's real ID in place of 0.
                if (defaultsRow.regionID == 0) lvitem.SubItems.Add(Helpers.GetRegion(Pricing.Prices.DefaultRegionID).RegionName);
                else lvitem.SubItems.Add(Helpers.GetRegion(defaultsRow.regionID).RegionName);
                lvitem.SubItems.Add(Pricing.Prices.GetPricingTypeString((PricingType)defaultsRow.pricingType));
            }
            // adapt
            if (isBP)
            {
                // Column 10 holds the build cost value; only its header changes with the kind of
                // item.
                if (InvTypes.IsT2BP(m_typeID))
                    PricesListView.Columns[10].Text = "Invention Costs/Unit";
                else
                    PricesListView.Columns[10].Text = "BPC Costs";
            }
            else
                PricesListView.Columns[10].Text = "Build Costs";
        }
        /// <summary>
        /// A zero binary date marks a price never updated, and it shows as blank padding. Other
        /// dates use the "m" month-day pattern, for example "June 15" under en-US. The stored UTC
        /// time is compared and shown in local time.
        /// </summary>
        private string getRelativeTimeString(DateTime dt)
        {
            // A local date that, moved one day forward, equals today reads "Yesterday". Anything
            // older falls through to the month-day text.
            if(dt !=DateTime.FromBinary(0))
                if(dt.ToLocalTime().Date==DateTime.Now.Date)
                    return "Today";
                else if(dt.ToLocalTime().AddDays(1).Date==DateTime.Now.Date)
                    return "Yesterday";
                else
                    return dt.ToLocalTime().ToString("m");
            else
                return "         ";
        }
        private void DisplayPrices()
        {
            if (m_typeID <= 0)
                return;
            // Like InitializePricesTab, a call from another thread is rerun on the UI thread.
            if (PricesListView.InvokeRequired)
            {
                Invoke((MethodInvoker)(() => DisplayPrices()));
                return;
            }
            PricesListView.Items.Clear();
            IEnumerable<PricesDataSet.PricesTableRow> rows =
                Pricing.Prices.PDataSet.PricesTable.Where(w => w.TypeID == m_typeID);
            // One grid row per price row of this type, one per data source and region. Cells are
            // added in column order, so each row holds 12 entries that line up with the 12
            // headers.
            foreach (PricesDataSet.PricesTableRow row in rows)
            {
                ListViewItem lvitem = PricesListView.Items.Add(Helpers.GetRegion(row.RegionID).RegionName);
                // Needed so the per-cell colours set below and the cell highlight in
                // OnMouseClickPricesList show, instead of the row style.
                lvitem.UseItemStyleForSubItems = false;
                // "N2" groups thousands and keeps two decimals, for example 1234.5 becomes
                // "1,234.50" under en-US. decimal.TryParse reads this form back in
                // UpdateListViewItem and AddManualPriceBt_Click.
                lvitem.SubItems.Add(row.BuyMean.ToString("N2"));
                lvitem.SubItems.Add(row.BuyHigh.ToString("N2"));
                lvitem.SubItems.Add(row.BuyLow.ToString("N2"));
                lvitem.SubItems.Add(row.BuyMedian.ToString("N2"));
                // Buy last is shown only for the universe region. For other rows the cell stays
                // empty, and setDefaultPricePicker disables assigning buy last from them.
                if (row.RegionID == Helpers.UniverseRegionID) lvitem.SubItems.Add(row.BuyLast.ToString("N2"));
                else lvitem.SubItems.Add("");
                lvitem.SubItems.Add(row.SellMean.ToString("N2"));
                lvitem.SubItems.Add(row.SellHigh.ToString("N2"));
                lvitem.SubItems.Add(row.SellLow.ToString("N2"));
                lvitem.SubItems.Add(row.SellMedian.ToString("N2"));
                // For blueprints only the contract-region row shows a cost. Other items show the
                // build cost in every row.
                if (isBP)
                {
                    if (row.RegionID == Helpers.ContractRegionID) lvitem.SubItems.Add(row.BuildCost.ToString("N2"));
                    else lvitem.SubItems.Add("");
                }
                else
                    lvitem.SubItems.Add(row.BuildCost.ToString("N2"));
                // The stored time is passed to getRelativeTimeString, which compares it in local
                // time.
                lvitem.SubItems.Add(getRelativeTimeString(row.LastUpdated));
                // color part
                int clr = Pricing.Prices.GetColor(row.DataSourceID);
                // A colour of 0 leaves the row at the list's default colours. Otherwise the row
                // and every cell, including the region cell, get the data source colour.
                if (clr != 0)
                {
                    lvitem.BackColor = Color.FromArgb(clr);
                    foreach (ListViewItem.ListViewSubItem lvsubitem in lvitem.SubItems)
                        lvsubitem.BackColor = lvitem.BackColor;
                }
            }
        }
        /// <summary>
        /// Enter commits the text and hides the box. If the hide makes the box lose focus,
        /// FocusOver calls UpdateListViewItem again with the same text, and that call finds old and
        /// new equal and writes nothing.
        /// </summary>
        private void EditOver(object sender, KeyPressEventArgs e)
        {
            TextBox txtbox = (TextBox)sender;
            if (e.KeyChar == (char)Keys.Enter)
            {
                UpdateListViewItem(txtbox.Text);
                txtbox.Hide();
            }
            if (e.KeyChar == (char)Keys.Escape)
            {
                // The cell's own text is put back, so losing the focus after the Hide stores
                // nothing.
                txtbox.Text = li.SubItems[subItemSelected].Text;
                txtbox.Hide();
            }
        }
        /// <summary>
        /// Clicking elsewhere commits whatever is in the box, so a change is stored even without
        /// Enter.
        /// </summary>
        private void FocusOver(object sender, EventArgs e)
        {
            TextBox txtbox = (TextBox)sender;
            UpdateListViewItem(txtbox.Text);
            txtbox.Hide();
        }
        private void UpdateListViewItem(string newItemText)
        {
            // The grid cell is overwritten before any checks, so text that fails to parse stays
            // visible in the cell while the table keeps its old value.
            string oldItemText = li.SubItems[subItemSelected].Text;
            li.SubItems[subItemSelected].Text = newItemText;
            if (oldItemText != newItemText)
            {
                // The edit box lives only in the price grid, and OnMouseClickPricesList shows it
                // only over cells of the contract-region row.
                if (li.ListView == PricesListView)
                {
                    // only for Contract region!!!
                    long regionID = Helpers.ContractRegionID;
                    lock (Pricing.Prices.PDataSet.PricesTable)
                    {
                        // Looks up the manual row by its key: data source 0, the contract region
                        // and this type. AddManualPriceBt_Click creates this row.
                        PricesDataSet.PricesTableRow row = Pricing.Prices.PDataSet.PricesTable.FindByDataSourceIDRegionIDTypeID(0, regionID, m_typeID);
                        if (row == null)
                            return; // some entry is missing
                        decimal value;
                        // Parsed with the current culture, so "1,234.50" gives 1234.50 under
                        // en-US. Text that does not parse leaves the row unchanged and raises no
                        // event.
                        if (!decimal.TryParse(newItemText, out value))
                            return;
                        // Case numbers are grid column indices. Column 5 (buy last) never opens
                        // the editor, and column 11 has no field, so both fall to default.
                        switch (subItemSelected)
                        {
                            case 1:
                                row.BuyMean = value;
                                break;
                            case 2:
                                row.BuyHigh = value;
                                break;
                            case 3:
                                row.BuyLow = value;
                                break;
                            case 4:
                                row.BuyMedian = value;
                                break;
                            case 6:
                                row.SellMean = value;
                                break;
                            case 7:
                                row.SellHigh = value;
                                break;
                            case 8:
                                row.SellLow = value;
                                break;
                            case 9:
                                row.SellMedian = value;
                                break;
                            case 10:
                                row.BuildCost = value;
                                break;
                            default:
                                break;
                        }
                        // The timestamp is refreshed for any parsed value, even one in a column
                        // with no field to set.
                        row.LastUpdated = DateTime.Now.ToUniversalTime();
                        // Commits this row's edit in the dataset so it no longer counts as
                        // pending.
                        row.AcceptChanges();
                    }
                    // Raised after the lock is released, so handlers that lock the price table do
                    // not run while this method still holds it.
                    Pricing.Prices.RaisePriceChangedEvent(m_typeID, regionID);
                }
            }
        }

        private void removePriceBt_Click(object sender, EventArgs e)
        {
            List<long> RegionIDList = new List<long>();
            lock (Pricing.Prices.PDataSet.PricesTable)
            {
                if (PricesListView.SelectedIndices.Count > 0)
                {
                    // First pass: collect the distinct regions of the selected rows. The counter
                    // is reused below as a grid index.
                    int selectedItemsOffset = 0;
                    while (selectedItemsOffset < PricesListView.SelectedIndices.Count)
                    {
                        // Rows are mapped back to regions through their displayed name. Duplicate
                        // regions among the selected rows are kept only once.
                        // The wait row a failed download leaves names no region and is skipped.
                        string regionName = PricesListView.Items[PricesListView.SelectedIndices[selectedItemsOffset]].Text;
                        MapRegions region = Helpers.GetRegion(regionName);
                        if (region != null && !RegionIDList.Contains(region.RegionID))
                            RegionIDList.Add(region.RegionID);
                        selectedItemsOffset++;
                    }
                    foreach (long regionID in RegionIDList)
                    {
                        // Copied to a list first, because deleting rows while enumerating the live
                        // query would change the collection being walked.
                        List<PricesDataSet.PricesTableRow> RowsToDelete =
                            Pricing.Prices.PDataSet.PricesTable.Where(w => w.TypeID == m_typeID && w.RegionID == regionID).ToList<PricesDataSet.PricesTableRow>();
                        foreach (PricesDataSet.PricesTableRow row in RowsToDelete)
                        {
                            // Removes the rows of this type and region from every data source,
                            // manual rows included.
                            row.Delete();
                        }
                        Pricing.Prices.PDataSet.PricesTable.AcceptChanges();

                        // Walks the grid backwards, so removing an item does not shift the indices
                        // still to be visited.
                        selectedItemsOffset = PricesListView.Items.Count - 1;
                        while (selectedItemsOffset >= 0)
                        {
                            if (PricesListView.Items[selectedItemsOffset].Text == Helpers.GetRegion(regionID).RegionName)
                                PricesListView.Items[selectedItemsOffset].Remove();
                            selectedItemsOffset--;
                        }

                        // Defaults of this type that pointed at the removed region are moved to
                        // the default region and the default build price type.
                        List<PricesDataSet.ItemTypeDefaultsRow> AffectedDefaults =
                            Pricing.Prices.PDataSet.ItemTypeDefaults.Where(o => o.typeID == m_typeID && o.regionID == regionID).ToList<PricesDataSet.ItemTypeDefaultsRow>();
                        if (AffectedDefaults.Count > 0)
                        {
                            foreach (PricesDataSet.ItemTypeDefaultsRow row in AffectedDefaults)
                            {
                                row.regionID = Pricing.Prices.DefaultRegionID;
                                row.pricingType = (int)Pricing.Prices.DefaultBuildPrice;
                            }
                            Pricing.Prices.PDataSet.ItemTypeDefaults.AcceptChanges();
                        }
                    }
                    // Requests prices again for this type after the removal, still under the table
                    // lock.
                    Pricing.Prices.GetAllItemPrices(m_typeID);
                }
            }
            // raise event at all deep affections and store for deligating non event creating affections
            foreach (long regionID in RegionIDList)
            {
                Pricing.Prices.RaisePriceChangedEvent(m_typeID, regionID);
            }
        }
        /// <summary>
        /// The grid is replaced by a one-cell wait row. Only a successful request reloads both
        /// lists through ChangeTypeID, so after a failure the wait row stays on screen.
        /// </summary>
        private void downloadPriceBt_Click(object sender, EventArgs e)
        {
            PricesListView.Items.Clear();
            PricesListView.Items.Add("Please wait while prices update...");
            string priceSelection = (string)priceRegionSelectComboBox.SelectedItem;
            switch (priceSelection)
            {
                case "  All":
                    // Every region is requested even after one fails, and a single -1 result
                    // suppresses the reload.
                    bool success = true;
                    Dictionary<string, long> RegionList = Helpers.getRegionDictionary();
                    foreach (KeyValuePair<string, long> region in RegionList)
                    {
                        if (Pricing.Prices.GetItemPrice(m_typeID, region.Value) == -1)
                            success = false;
                    }
                    if (success)
                        ChangeTypeID(m_typeID);
                    break;
                case "  Default Region":
                    if (Pricing.Prices.GetItemPrice(m_typeID, Pricing.Prices.DefaultRegionID) != -1)
                    {
                        ChangeTypeID(m_typeID);
                    }
                    break;
                case "  Selected Regions":
                    bool success2 = true;
                    // Uses the configured list of selected regions. The same rule applies: any -1
                    // result means no reload.
                    foreach (long regionID in Pricing.Prices.GetPriceDefaultRegions())
                    {
                        if (Pricing.Prices.GetItemPrice(m_typeID, regionID) == -1)
                            success2 = false;
                    }
                    if (success2)
                        ChangeTypeID(m_typeID);
                    break;
                case "":
                    break; // shouldn't happen
                default:
                    // Any other entry is a region name read from getRegionDictionary, resolved
                    // back to its ID.
                    if (Pricing.Prices.GetItemPrice(m_typeID, Helpers.GetRegion(priceSelection).RegionID) != -1)
                    {
                        ChangeTypeID(m_typeID);
                    }
                    break;
            }
        }
        /// <summary>
        /// Only the two configurable entries enable the manage button; all other entries disable
        /// it.
        /// </summary>
        private void priceRegionSelectComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            string priceSelection = (string)priceRegionSelectComboBox.SelectedItem;
            switch (priceSelection)
            {
                case "  Default Region":
                    priceManageRegionBt.Text = "Configure Default Region";
                    priceManageRegionBt.Enabled = true;
                    break;
                case "  Selected Regions":
                    priceManageRegionBt.Text = "Configure Selected Regions";
                    priceManageRegionBt.Enabled = true;
                    break;
                default:
                    priceManageRegionBt.Enabled = false;
                    break;
            }
        }
        private void priceManageRegionBt_Click(object sender, EventArgs e)
        {
            RegionBox rb = new RegionBox();
            // Initialize(true) configures the single default region and Initialize(false)
            // configures the selected-region list. Any other combobox entry opens no dialog.
            if ((string)priceRegionSelectComboBox.SelectedItem == "  Selected Regions")
                rb.Initialize(false);
            else if ((string)priceRegionSelectComboBox.SelectedItem == "  Default Region")
                rb.Initialize(true);
            else
                return;
            // Settings change only when the dialog returns OK and reports that the regions
            // changed.
            if (rb.ShowDialog() == DialogResult.OK)
            {
                if (rb.regionsChanged)
                {
                    if ((string)priceRegionSelectComboBox.SelectedItem == "  Default Region")
                    {
                        // Each returned name overwrites DefaultRegionID, so when several names
                        // come back the last one is kept.
                        foreach (string regionName in rb.GetDefaultPriceRegions())
                        {
                            Pricing.Prices.DefaultRegionID = Helpers.GetRegion(regionName).RegionID;
                        }

                    }
                    else
                    {
                        List<long> RegionIDs = new List<long>();
                        foreach (string regionName in rb.GetDefaultPriceRegions())
                        {
                            RegionIDs.Add(Helpers.GetRegion(regionName).RegionID);
                        }
                        // The whole selected-region list is replaced by the regions chosen in the
                        // dialog.
                        Pricing.Prices.SetPriceDefaultRegions(RegionIDs);

                    }
                }
            }
        }
        private void OnMouseClickPricesList(object sender, MouseEventArgs e)
        {
            li = PricesListView.GetItemAt(e.X, e.Y);
            // Hit-tests the click x against running column widths. For example, with widths 102
            // and 80, x=150 gives start 102 and end 182, so column 1 is chosen.
            int indexFinal = 0, pointX = e.X, pointY = e.Y;
            int checkValue = pointX;
            int start = 0;
            int end = PricesListView.Columns[0].Width;
            for (int i = 0; i < PricesListView.Columns.Count; i++)
            {
                // The bounds are strict, so a click exactly on a column border matches no column.
                if ((checkValue > start) && (checkValue < end))
                {
                    indexFinal = i;
                    break;
                }
                else if (i == PricesListView.Columns.Count - 1)
                {
                    // A click right of the last column (or on the last border) leaves the current
                    // cell and selection unchanged.
                    return;
                }
                // After a match, start and end keep the chosen column's bounds, which size and
                // place the edit box below.
                start = end; // start value of next column is end value of last column
                end += PricesListView.Columns[i + 1].Width; // get next column
            }
            // No row, or the one-cell wait row a failed download leaves, has no cell to select.
            if (li == null || indexFinal >= li.SubItems.Count)
                return;
            // The previously highlighted cell gets back its default style and the row's background
            // colour before a new cell is chosen.
            if (subItemSelected > 0 && lvi!=null)
            {
                lvi.SubItems[subItemSelected].ResetStyle();
                lvi.SubItems[subItemSelected].BackColor = lvi.SubItems[0].BackColor;
                subItemSelected = 0;
                lvi = null;
            }
            subItemSelected = indexFinal;
            // Value columns 1-10 enter cell mode. Column 0 (the region) and the last column (last
            // update) select the whole row instead.
            if ((subItemSelected > 0) && (subItemSelected < PricesListView.Columns.Count - 1))
            {
                priceListViewSelectState = 0;
                lvi = li;
                li.SubItems[subItemSelected].ForeColor = Color.White;
                li.SubItems[subItemSelected].BackColor = Color.RoyalBlue;
                // Clicking a cell clears any row selection on that row. Together with state 0,
                // this stops the click from also selecting it.
                if (li.Selected)
                {
                    li.Selected = false;
                }
            }
            else
            {
                priceListViewSelectState = 1;
                li.Selected = true;
            }
            // Relabels the assign button for the new cell. It runs before the edit checks, so it
            // also runs for rows that cannot be edited.
            setDefaultPricePicker();

            if (lvi == null)
                return;
            // Only the contract-region row, which holds the manual price, is editable inline.
            if (lvi.Text != Helpers.GetRegion(Helpers.ContractRegionID).RegionName)
                return;
            // Buy last (column 5) and the last-update column never open the editor.
            if (subItemSelected > 0 && subItemSelected != 5 && subItemSelected < PricesListView.Columns.Count - 1)
            {
                string subItemText = li.SubItems[subItemSelected].Text;
                // The editor covers exactly the clicked cell: the column's start and end computed
                // above, and the row's height.
                priceEditBox.Size = new Size(end - start, li.Bounds.Bottom - li.Bounds.Top);
                priceEditBox.Location = new Point(start, li.Bounds.Y);
                priceEditBox.Show();
                priceEditBox.Text = subItemText;
                priceEditBox.SelectAll();
                priceEditBox.Focus();
            }
        }
        private void PricesListView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // In cell mode, any row the list view selects on its own is deselected again at once.
            if (priceListViewSelectState == 0)
            {
                if (e.IsSelected)
                {
                    PricesListView.Items[e.ItemIndex].Selected = false;
                }
            }
        }
        /// <summary>
        /// Copies the highlighted cell's region and price type into the selected defaults row, in
        /// the list view only. defaultPTAcceptBt_Click stores it.
        /// </summary>
        private void defaultPricePicker_Click(object sender, EventArgs e)
        {
            defaultSelectionsListView.SelectedItems[0].SubItems[1].Text = lvi.Text;
            PricingType pt;
            switch (subItemSelected)
            {
                case 1:
                    pt = PricingType.buyMean;
                    break;
                case 2:
                    pt = PricingType.buyHigh;
                    break;
                case 3:
                    pt = PricingType.buyLow;
                    break;
                case 4:
                    pt = PricingType.buyMedian;
                    break;
                case 5:
                    pt = PricingType.buyLast;
                    break;
                case 6:
                    pt = PricingType.sellMean;
                    break;
                case 7:
                    pt = PricingType.sellHigh;
                    break;
                case 8:
                    pt = PricingType.sellLow;
                    break;
                case 9:
                    pt = PricingType.sellMedian;
                    break;
                // The costs column maps to the manual pricing type.
                case 10:
                    pt = PricingType.manual;
                    break;
                default:
                    return;
            }
            defaultSelectionsListView.SelectedItems[0].SubItems[2].Text = Pricing.Prices.GetPricingTypeString(pt);
        }
        /// <summary>
        /// Builds the assign button label from the chosen cell and the selected defaults row. For
        /// example, column 6 with defaults row "X" selected gives assign "&lt;sell mean text&gt;"
        /// to X, with the button enabled.
        /// </summary>
        private void setDefaultPricePicker()
        {
            string bt_Text = "assign ";
            bool bt_Enabled = false;
            // With no cell chosen the button stays disabled, whatever defaults row is selected.
            if (subItemSelected == 0)
            {
                bt_Text += "?PricingType?";
            }
            else
            {
                bt_Enabled = true;
                PricingType pt;
                switch (subItemSelected)
                {
                    case 1:
                        pt = PricingType.buyMean;
                        break;
                    case 2:
                        pt = PricingType.buyHigh;
                        break;
                    case 3:
                        pt = PricingType.buyLow;
                        break;
                    case 4:
                        pt = PricingType.buyMedian;
                        break;
                    case 5:
                        // Buy last may only be assigned from the universe-region row, the only row
                        // where DisplayPrices fills that cell.
                        if (lvi.Text != Helpers.GetRegion(Helpers.UniverseRegionID).RegionName)
                            bt_Enabled = false;
                        pt = PricingType.buyLast;
                        break;
                    case 6:
                        pt = PricingType.sellMean;
                        break;
                    case 7:
                        pt = PricingType.sellHigh;
                        break;
                    case 8:
                        pt = PricingType.sellLow;
                        break;
                    case 9:
                        pt = PricingType.sellMedian;
                        break;
                    case 10:
                        pt = PricingType.manual;
                        break;
                    // Column 11 (last update) has no pricing type.
                    default:
                        bt_Enabled = false;
                        pt = PricingType.unknown;
                        break;
                }
                if (bt_Enabled)
                    bt_Text += "\"" + Pricing.Prices.GetPricingTypeString(pt) + "\"";
                else
                    bt_Text += "?PricingType?";
            }
            bt_Text += " to ";
            // A defaults row must also be selected, because defaultPricePicker_Click writes into
            // SelectedItems[0].
            if (defaultSelectionsListView.SelectedItems.Count == 0)
            {
                bt_Enabled = false;
                bt_Text += "?DefaultType?";
            }
            else
            {
                bt_Text += defaultSelectionsListView.SelectedItems[0].Text;
            }
            defaultPricePicker.Text = bt_Text;
            defaultPricePicker.Enabled = bt_Enabled;
            // The blue background marks the button as usable; white marks it as disabled.
            if (bt_Enabled)
                defaultPricePicker.BackColor = Color.RoyalBlue;
            else
                defaultPricePicker.BackColor = Color.White;
        }
        private void defaultSelectionsListView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            setDefaultPricePicker();
        }
        /// <summary>
        /// Requests prices again only for regions that already have a row for this type. The wait
        /// row replaces the grid until a successful reload.
        /// </summary>
        private void priceRefreshBt_Click(object sender, EventArgs e)
        {
            PricesListView.Items.Clear();
            PricesListView.Items.Add("Please wait while prices update...");
            bool success = true;
            // The table stays locked while every request runs, so other writers of the table wait
            // until all regions are done.
            lock (Pricing.Prices.PDataSet.PricesTable)
            {
                IEnumerable<PricesDataSet.PricesTableRow> rows = Pricing.Prices.PDataSet.PricesTable.Where(w => w.TypeID == m_typeID);
                foreach (PricesDataSet.PricesTableRow row in rows)
                {
                    if (Pricing.Prices.GetItemPrice(m_typeID, row.RegionID) == -1)
                        success = false;
                }
            }
            if (success)
                ChangeTypeID(m_typeID);
        }
        private void AddManualPriceBt_Click(object sender, EventArgs e)
        {
            // Only one manual row (data source 0, contract region) may exist per type, and it is
            // the row that UpdateListViewItem edits.
            long regionID = Helpers.ContractRegionID;
            PricesDataSet.PricesTableRow row = Pricing.Prices.PDataSet.PricesTable.FindByDataSourceIDRegionIDTypeID(0, regionID, m_typeID);
            if (row != null)
            {
                MessageBox.Show("manual price entry already present");
                return;
            }
            lock (Pricing.Prices.PDataSet.PricesTable)
            {
                row = Pricing.Prices.PDataSet.PricesTable.NewPricesTableRow();
                // The one-cell wait row a failed download leaves has no values to copy.
                if (PricesListView.SelectedIndices.Count > 0 && PricesListView.SelectedItems[0].SubItems.Count > 10)
                {
                    // This local lvi shadows the field of the same name; the field is not changed
                    // here.
                    ListViewItem lvi = PricesListView.Items[PricesListView.SelectedIndices[0]];
                    // hard coded
                    decimal decValue = 0;
                    // Cells are read back from their "N2" text. Empty cells fail to parse and give
                    // 0, as do all fields when no row is selected.
                    decimal.TryParse(lvi.SubItems[10].Text, out decValue);
                    row.BuildCost = decValue;
                    decValue = 0;
                    decimal.TryParse(lvi.SubItems[1].Text, out decValue);
                    row.BuyMean = decValue;
                    decValue = 0;
                    decimal.TryParse(lvi.SubItems[2].Text, out decValue);
                    row.BuyHigh = decValue;
                    decValue = 0;
                    decimal.TryParse(lvi.SubItems[3].Text, out decValue);
                    row.BuyLow = decValue;
                    decValue = 0;
                    decimal.TryParse(lvi.SubItems[4].Text, out decValue);
                    row.BuyMedian = decValue;
                    decValue = 0;
                    decimal.TryParse(lvi.SubItems[5].Text, out decValue);
                    row.BuyLast = decValue;
                    decValue = 0;
                    decimal.TryParse(lvi.SubItems[6].Text, out decValue);
                    row.SellMean = decValue;
                    decValue = 0;
                    decimal.TryParse(lvi.SubItems[7].Text, out decValue);
                    row.SellHigh = decValue;
                    decValue = 0;
                    decimal.TryParse(lvi.SubItems[8].Text, out decValue);
                    row.SellLow = decValue;
                    decValue = 0;
                    decimal.TryParse(lvi.SubItems[9].Text, out decValue);
                    row.SellMedian = decValue;
                }
                row.TypeID = m_typeID;
                row.RegionID = regionID;
                row.LastUpdated = DateTime.Now.ToUniversalTime();
                // Data source 0 gives this row the key that FindByDataSourceIDRegionIDTypeID(0, …)
                // looks up.
                row.DataSourceID = 0;
                Pricing.Prices.PDataSet.PricesTable.AddPricesTableRow(row);
                Pricing.Prices.PDataSet.PricesTable.AcceptChanges();
            }
            Pricing.Prices.RaisePriceChangedEvent(m_typeID, regionID);
        }
        private void addPriceTypeBt_Click(object sender, EventArgs e)
        {
            // Empty names are ignored. Names are compared exactly, so names that differ only in
            // case count as different.
            if (customPTEditBox.Text == "")
                return;
            foreach (ListViewItem item in defaultSelectionsListView.Items)
            {
                if (item.Text == customPTEditBox.Text)
                {
                    MessageBox.Show("Name must not exist already");
                    return;
                }
            }
            // New entries start at the default region with the default buy price type, and exist
            // only in the list until Apply Changes.
            ListViewItem lvitem = defaultSelectionsListView.Items.Add(customPTEditBox.Text);
            lvitem.SubItems.Add(Helpers.GetRegion(Pricing.Prices.DefaultRegionID).RegionName);
            lvitem.SubItems.Add(Pricing.Prices.GetPricingTypeString(Pricing.Prices.DefaultBuyPrice));
        }
        private void removePriceTypeBt_Click(object sender, EventArgs e)
        {
            if (defaultSelectionsListView.SelectedIndices.Count > 0)
            {
                ListViewItem liv = defaultSelectionsListView.SelectedItems[0];
                // Names that GetPricingDefaultValue resolves to a known default are built in. Only
                // names it reports as unknown, which are custom, can be removed.
                if (Pricing.Prices.GetPricingDefaultValue(liv.Text) != PricingDefault.unknown) // only not default
                {
                    MessageBox.Show("Cannot remove builtin DefaultPrice");
                    return;
                }
                defaultSelectionsListView.Items.Remove(liv);
            }
        }
        private void upBt_Click(object sender, EventArgs e)
        {
            if (defaultSelectionsListView.SelectedIndices.Count > 0)
            {
                int index = defaultSelectionsListView.SelectedIndices[0];
                // The first row cannot move up. Otherwise the row is taken out and put back one
                // place higher.
                if (index < 1)
                    return;
                ListViewItem liv = defaultSelectionsListView.SelectedItems[0];
                defaultSelectionsListView.Items.Remove(liv);
                defaultSelectionsListView.Items.Insert(index - 1, liv);
            }
        }
        private void downBt_Click(object sender, EventArgs e)
        {
            if (defaultSelectionsListView.SelectedIndices.Count > 0)
            {
                int index = defaultSelectionsListView.SelectedIndices[0];
                // The last row cannot move down. Otherwise the row is taken out and put back one
                // place lower.
                if ((index < 0) || (index >= defaultSelectionsListView.Items.Count - 1))
                    return;
                ListViewItem liv = defaultSelectionsListView.SelectedItems[0];
                defaultSelectionsListView.Items.Remove(liv);
                defaultSelectionsListView.Items.Insert(index + 1, liv);
            }
        }
        private void defaultPTAcceptBt_Click(object sender, EventArgs e)
        {
            // Replaces every stored default of this type with the list as shown. When the list
            // came from the type-0 fallback, this saves a copy of it for this type only.
            List<PricesDataSet.ItemTypeDefaultsRow> priorityOrder =
                Pricing.Prices.PDataSet.ItemTypeDefaults.Where(o => o.typeID == m_typeID).ToList<PricesDataSet.ItemTypeDefaultsRow>();
            // store affected regions
            List<long> affectedRegions = new List<long>();
            foreach (PricesDataSet.ItemTypeDefaultsRow iddr in priorityOrder) 
            {
                // Regions of the old rows are collected before the rows are removed, so those
                // regions are notified as well.
                if (!affectedRegions.Contains(iddr.regionID)) affectedRegions.Add(iddr.regionID);
                Pricing.Prices.PDataSet.ItemTypeDefaults.RemoveItemTypeDefaultsRow(iddr);
            }
            Pricing.Prices.PDataSet.ItemTypeDefaults.AcceptChanges();
            int priority = 0;
            // add new, and affectedRegions only if not present
            foreach (ListViewItem item in defaultSelectionsListView.Items)
            {
                PricesDataSet.ItemTypeDefaultsRow iddr = Pricing.Prices.PDataSet.ItemTypeDefaults.NewItemTypeDefaultsRow();
                iddr.typeID = m_typeID;
                iddr.name = item.Text;
                // Priority follows list order starting at 0; three rows get 0, 1 and 2.
                iddr.priority = priority++;
                // Region and pricing type are recovered from their display texts, so they must
                // match the region names and pricing type strings written by the fill and edit
                // code.
                iddr.regionID = Helpers.GetRegion(item.SubItems[1].Text).RegionID;
                iddr.pricingType = (int)Pricing.Prices.GetPricingTypeValue(item.SubItems[2].Text);
                Pricing.Prices.PDataSet.ItemTypeDefaults.AddItemTypeDefaultsRow(iddr);
                if (!affectedRegions.Contains(iddr.regionID)) affectedRegions.Add(iddr.regionID);
            }
            Pricing.Prices.PDataSet.ItemTypeDefaults.AcceptChanges();
            // need to sync prices. Don't call InitializePricesTab() because clears the list
            foreach (long regionID in affectedRegions)
            {
                // One event per region that appears in the old or the new defaults.
                Pricing.Prices.RaisePriceChangedEvent(m_typeID, regionID);
            }
        }

        /// <summary>
        /// Removes this type's own defaults. Reloading the list then shows the typeID 0 defaults,
        /// the same as for a type that never had its own.
        /// </summary>
        private void reset_Click(object sender, EventArgs e)
        {
            // delete for m_typeID from ItemTyperDefaults
            List<PricesDataSet.ItemTypeDefaultsRow> priorityOrder =
                Pricing.Prices.PDataSet.ItemTypeDefaults.Where(o => o.typeID == m_typeID).ToList<PricesDataSet.ItemTypeDefaultsRow>();
            foreach (PricesDataSet.ItemTypeDefaultsRow defaultsRow in priorityOrder)
            {
                Pricing.Prices.PDataSet.ItemTypeDefaults.RemoveItemTypeDefaultsRow(defaultsRow);
            }
            Pricing.Prices.PDataSet.ItemTypeDefaults.AcceptChanges();
            InitializePricesTab();
        }
    }
}
