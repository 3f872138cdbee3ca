/*
 * Shows one item type inside a page panel: its name, picture and description, the profile's asset
 * stacks of it, the market orders held in the Prices dataset, a price panel and a candlestick
 * chart of its price history. A type ID comes through the constructor or ChangeTypeID. Initialize,
 * which ChangeTypeID calls again, fills every area and subscribes to Prices.PriceChanged, whose
 * handler rebuilds the assets, orders, price panel and history whenever that type's prices change.
 * Order and history downloads may finish on other threads, so LoadAssets, DisplayOrders and
 * LoadHistoryData each move to the UI thread before touching controls. Close must run when the
 * page is dropped so the static event releases it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Pricing;
using EveAPI;
using EveAPI.API;
using System.Data;
using System.Linq;
using Core;
using EveMeep3Main;
using EveMeep3Main.Types;
using System.Drawing;
using System.Security.Permissions;
using ZedGraph;

namespace EveMeep3Main.Pages
{
  public partial class ItemPage : UserControl, IPageInterface
  {
    /// <summary>
    /// Static, so every ItemPage shares this flag; a page's picture and description only follow it
    /// when that page's own colExButton is clicked.
    /// </summary>
    static bool Collapsed = false;
    /// <summary>
    /// Toggled by movementButton and priceButton; LoadHistoryData reads both to decide which curves
    /// to draw and whether the Y2 axis shows.
    /// </summary>
    private bool HideMovement = false;
    private bool HidePrice = false;    
    private int m_typeID;
    /// <summary>
    /// Unit prices refreshed by every LoadAssets call; only the sell (ask) price is used to value
    /// the asset rows and the totals.
    /// </summary>
    private decimal m_SellitemPrice;
    private decimal m_BuyitemPrice;    
    /// <summary>
    /// One sorter per list view; listView_ColumnClick reaches each one again through its list's
    /// ListViewItemSorter.
    /// </summary>
    private ListViewColumnSorter assetslvwColumnSorter;
    private ListViewColumnSorter buyListlvwColumnSorter;
    private ListViewColumnSorter sellListlvwColumnSorter;
    /// <summary>
    /// Panel passed to Initialize; the container buttons open a ContainerPage through it.
    /// </summary>
    private UserControls.PageContentPanel m_parent;

    public ItemPage()
    {
      // The controls must exist before the sorters, combo boxes and graph below are set up on
      // them.
      InitializeComponent();

      this.assetslvwColumnSorter = new ListViewColumnSorter(assetListView);

      this.buyListlvwColumnSorter = new ListViewColumnSorter(buyListView);
      this.sellListlvwColumnSorter = new ListViewColumnSorter(sellListView);

      LoadComboboxes();

      InitializeHistoryGraph();      
    }
   
    /// <summary>
    /// Calls Prices.GetAllItemPrices for the type and points the price panel at it; the rest of the
    /// page is only filled when Initialize runs.
    /// </summary>
    public ItemPage(int typeID): this()
    {
      m_typeID = typeID;
      
      Prices.GetAllItemPrices(m_typeID);
      priceInformation1.ChangeTypeID(m_typeID);

      
    }

    /// <summary>
    /// m_parent is stored first because the container navigation buttons switch pages through it.
    /// The page listens to the static Prices.PriceChanged event while it is shown: each Initialize
    /// subscribes it once, also when a closed page is shown again, and Close unsubscribes it.
    /// </summary>
    public void Initialize(UserControls.PageContentPanel parent)
    {
      m_parent = parent;
      Prices.PriceChanged -= new EventHandler<Prices.PriceChangedEventArgs>(Prices_PriceChanged);
      Prices.PriceChanged += new EventHandler<Prices.PriceChangedEventArgs>(Prices_PriceChanged);
      LoadGeneralInfo();

      LoadPluginMenuItems();

      LoadAssets();
      DisplayOrders();
      priceInformation1.ChangeTypeID(m_typeID);
      // The designer leaves this button disabled; it becomes usable once the page is initialized.
      manageRegionsBt.Enabled = true;
            
      // History always starts from the default region, whatever historyComboBox shows.
      LoadHistoryData(Prices.DefaultRegionID);
    }

    /// <summary>
    /// Fills both region boxes once per page. The entries with a leading space are fixed choices
    /// that the download, settings and selection handlers compare by exact string, space included;
    /// region names follow them.
    /// </summary>
    private void LoadComboboxes()
    {
      regionSelectComboBox.BeginUpdate();
      historyComboBox.BeginUpdate();

      regionSelectComboBox.Items.Clear();
      regionSelectComboBox.Items.Add(" All");
      regionSelectComboBox.Items.Add(" Default Region");
      regionSelectComboBox.Items.Add(" Selected Regions");

      historyComboBox.Items.Clear();
      historyComboBox.Items.Add(" Default Region");

      // Keys are region names; the handlers turn a chosen name back into an ID with
      // Helpers.GetRegion.
      Dictionary<string, long> regs = Core.Helpers.getRegionDictionary();      
      foreach ( KeyValuePair<string, long> kv in regs)
      {
        regionSelectComboBox.Items.Add(kv.Key);
        historyComboBox.Items.Add(kv.Key);
      }

      regionSelectComboBox.SelectedItem = " Default Region";
      historyComboBox.SelectedItem = " Default Region";

      regionSelectComboBox.EndUpdate();
      historyComboBox.EndUpdate();

    }

    /// <summary>
    /// Adds one menu entry per IRefining plugin, each after its own separator. The plugin name
    /// stored in Tag marks entries already added, so repeated Initialize calls (each ChangeTypeID
    /// makes one) do not duplicate them.
    /// </summary>
    private void LoadPluginMenuItems()
    {
      if (Common.Plugins.AvailablePlugins.Count == 0) return;
      bool found = false;
      ToolStripMenuItem tsmi;
      foreach (AvailablePlugin ap in Common.Plugins.AvailablePlugins)
      {
        if (ap.Instance is PluginInterface.IRefining)
        {
          found = false;
          foreach (ToolStripItem tsi in assetMenuStrip.Items)
          {
            if ((string)tsi.Tag == ap.Instance.Name)
            {
              found = true;
              break;
            }
          }
          if (!found)
          {
            assetMenuStrip.Items.Add(new ToolStripSeparator());
            tsmi = new ToolStripMenuItem(ap.Instance.Name, ap.Instance.TabIcon);
            tsmi.Tag = ap.Instance.Name;

            tsmi.Click += new EventHandler(menu_Click);

            assetMenuStrip.Items.Add(tsmi);
          }
        }
      }
    }

    /// <summary>
    /// Hands the selected asset to the plugin named in the clicked entry's Tag. The checks turn
    /// away the Totals row, whose Tag and group Tag are null, and any asset no longer found in its
    /// owner's asset table.
    /// </summary>
    private void menu_Click(object sender, EventArgs e)
    {
      if (assetListView.SelectedItems.Count == 0) return;
      ListViewItem lvi =  assetListView.SelectedItems[0];
      if (lvi.Tag == null || lvi.Tag.GetType() != typeof(Int64)) return;
      long itemID = (Int64)lvi.Tag;

      ListViewGroup lvg = lvi.Group;
      if (lvg == null || lvg.Tag == null || lvg.Tag.GetType() != typeof(int)) return;
      int charId = (int)lvg.Tag;

      BaseEntity be = Common.Profile.GetEntity(charId);
      if (be == null) { return; }
      EntityDataset.AssetsRow ar = be.API.Assets.FindByitemID(itemID);
      if (ar == null) return;

      if (sender.GetType() == typeof(ToolStripMenuItem))
      {
        if ( ((ToolStripMenuItem)sender).Tag != null && 
          ((ToolStripMenuItem)sender).Tag.GetType() == typeof(string))
        {
          string name = (string)((ToolStripMenuItem)sender).Tag;
          AvailablePlugin ap = Common.Plugins.AvailablePlugins.Find(name);         

          if (ap.Instance is PluginInterface.IRefining)
          {
            // The plugin's page is shown first, then Refine receives the asset row's typeID.
            MainForm.SwitchPage(ap.Instance.MainPage);
            ((PluginInterface.IRefining)ap.Instance).Refine(ar.typeID);
          }
        }
      }

    }


    /// <summary>
    /// Swaps the page to another type in place. The container buttons are disabled because the
    /// asset list is rebuilt with no selection, and Initialize reuses the parent stored by the
    /// previous Initialize call.
    /// </summary>
    public void ChangeTypeID(int typeID)
    {
      m_typeID = typeID;                 

      Prices.GetAllItemPrices(m_typeID);
      openParentButton.Enabled = false;
      openItemButton.Enabled = false;      
      Initialize(m_parent);
    }

    /// <summary>
    /// Shared by all three lists. The comparison type follows the column layout: the order lists
    /// have Location, Region, Range, Quantity, Price, Expires; the asset list has Location Name,
    /// Quantity, Total Price. A click on the sorted column flips the direction, and any other
    /// column starts ascending. DisplayOrders also calls this directly to set its default order.
    /// </summary>
    private void listView_ColumnClick(object sender, ColumnClickEventArgs e)
    {
      if (!sender.GetType().Equals(typeof(ListView))) return;
      ListView tosort = (ListView)sender;

      // The cast expects the sorter the constructor built for this list.
      ListViewColumnSorter so = (ListViewColumnSorter)tosort.ListViewItemSorter;
      tosort.BeginUpdate();

      if (sender == buyListView || sender == sellListView)
      {
        switch (e.Column)
        {
          // Range, Quantity and Price compare as numbers and Expires as a date; Location and
          // Region stay text.
          case 2:
          case 3: // Quantity
          case 4: // Price
            so.UseType = TypeCode.Double;
            break;
          case 5: // Expires
            so.UseType = TypeCode.DateTime;
            break;
          default:
            so.UseType = TypeCode.String;
            break;
        }
      }
      else
      {
        // Asset list: Quantity and Total Price compare as numbers, the location as text.
        switch (e.Column)
        {
          case 1:
          case 2: 
            so.UseType = TypeCode.Double;
            break;
          default:
            so.UseType = TypeCode.String;
            break;
        }
      }
      
      // Determine if clicked column is already the column that is being sorted.
      if (e.Column == so.SortColumn)
      {
        // Reverse the current sort direction for this column.
        if (so.Order == SortOrder.Ascending)        
          so.Order = SortOrder.Descending;        
        else        
          so.Order = SortOrder.Ascending;        
      }
      else
      {
        // Set the column number that is to be sorted; default to ascending.
        so.SortColumn = e.Column;
        so.Order = SortOrder.Ascending;
      }
      
      // Perform the sort with these new sort options.
      tosort.Sort();      

      tosort.EndUpdate();
    }

    /// <summary>
    /// If the type is not in invTypes, the name, description and picture keep whatever they showed
    /// before.
    /// </summary>
    private void LoadGeneralInfo()
    {
      Core.Database.EveDatabaseDataSet.invTypesRow it = CoreClass.EveDataset.invTypes.FindBytypeID(m_typeID);
      
      if (it != null)
      {
        nameLabel.Text = it.typeName;
        // The description text is converted to HTML; links in it are handled by
        // descLabel_Navigating.
        descLabel.DocumentText = Helpers.ConvEVEInfoText2HTML(it.description);
        Images.LoadItemImage(m_typeID, itemPicturebox);
      }
      
    }

    /// <summary>
    /// Rebuilds the asset list with one group per profile entity, holding that entity's stacks of
    /// this type, and then a Totals group. Every entity gets a group even when it owns none of the
    /// type. With no profile, nothing is cleared.
    /// </summary>
    private void LoadAssets()
    {
      if (Common.Profile == null) return;

      // Called from Prices_PriceChanged, possibly off the UI thread; Invoke reruns the whole
      // method on the UI thread.
      if (assetListView.InvokeRequired)
      {
        this.Invoke(new MethodInvoker(LoadAssets));
        return;
      }

      int count = 0;
      decimal total = 0;
      assetListView.BeginUpdate();
      assetListView.Items.Clear();
      assetListView.Groups.Clear();

      // Both prices are refreshed here, but only the sell price enters the list.
      m_SellitemPrice = Prices.GetItemPrice(m_typeID, PricingDefault.VolumeDefaultAsk);
      m_BuyitemPrice = Prices.GetItemPrice(m_typeID, PricingDefault.VolumeDefaultBid);


      foreach (BaseEntity be in Common.Profile.EntityList)
      {
        IEnumerable<EntityDataset.AssetsRow> aTable = from a in be.API.Assets where a.typeID == m_typeID select a;
        // The group key is the entity name; the entity ID in Tag is what the selection handlers
        // use to find the owner again.
        ListViewGroup lvg = assetListView.Groups.Add(be.Name, "Collections of " + nameLabel.Text + " owned by " + be.Name);
        lvg.Tag = be.ID;
        foreach (EntityDataset.AssetsRow ar in aTable)
        {
          ListViewItem lvi;        

          string location = Assets.FindItemLocation(be, ar.locationID);

          lvi = new ListViewItem(location, lvg);
          lvi.SubItems.Add(ar.quantity.ToString("N0"));        
          // Row value is sell price times quantity; for example, 250 units at 4.00 give 1,000.00.
          lvi.SubItems.Add((m_SellitemPrice * ar.quantity).ToString("N2"));
          // The itemID in Tag lets the selection and menu handlers find the asset row again.
          lvi.Tag = ar.itemID;

          assetListView.Items.Add(lvi);
          // Running quantity across every entity, used for the Totals row.
          count += ar.quantity;
        }

      }
      // The Totals row carries no Tag, so the selection handlers ignore it.
      ListViewGroup lvgTotals = assetListView.Groups.Add("Totals", "Totals");
      ListViewItem lviTotals = new ListViewItem("Total of all items", lvgTotals);
      lviTotals.SubItems.Add(count.ToString("N0"));
      // Total is the summed quantity times the sell price: stacks of 10 and 5 at 2.50 give 15
      // units and 37.50.
      total = count * m_SellitemPrice;
      lviTotals.SubItems.Add(total.ToString("N2"));

      assetListView.Items.Add(lviTotals);

      assetListView.EndUpdate();
    }
    /// <summary>
    /// Only reacts to the type on show. History reloads for the event's region, which may differ
    /// from the one historyComboBox shows. The refresh methods move to the UI thread themselves.
    /// </summary>
    void Prices_PriceChanged(object sender, Prices.PriceChangedEventArgs e)
    {
      if (e.TypeID != m_typeID) return;
           
      LoadAssets();
      DisplayOrders();
      priceInformation1.ChangeTypeID(m_typeID);
      LoadHistoryData(e.RegionID);      
    }

    private string getRelativeTimeString(DateTime dt)
    {
      // DateTime.FromBinary(0) means "never updated" and shows as blank padding. The stored UTC
      // time is compared and shown in local time, by calendar date, so a value from the same day
      // of an earlier year is no "Today", and on 1 January a value from 31 December gives
      // "Yesterday". The "m" format prints the month and day.
      if (dt != DateTime.FromBinary(0))
        if (dt.ToLocalTime().Date == DateTime.Now.Date) return "Today";
        else if (dt.ToLocalTime().AddDays(1).Date == DateTime.Now.Date) return "Yesterday";
        else return dt.ToLocalTime().ToString("m");
      else return "         ";
    }
    /// <summary>
    /// Loads each region in turn; each region not yet cached starts its own background download.
    /// </summary>
    private void LoadOrders(List<long> regionList)
    {
      foreach (long rID in regionList)
        LoadOrders(rID);
    }
    /// <summary>
    /// Cached orders are shown at once. Otherwise GetMarketOrders runs on a thread-pool thread
    /// through the delegate's BeginInvoke, and DisplayOrders then moves itself back to the UI
    /// thread. The lambda captures regionID, so each call downloads its own region.
    /// </summary>
    private void LoadOrders(long regionID)
    {
      if (!Prices.OrdersCached(m_typeID, regionID))
      {
        Action downorders = () =>
        {
          Prices.GetMarketOrders(m_typeID, regionID, false);
          DisplayOrders();
        };
        downorders.BeginInvoke(null, null);                
      }
      else DisplayOrders();
    }

    /// <summary>
    /// Redraws both order lists from every Orders row of this type in the Prices dataset, whatever
    /// its region, then sets the update label from those regions' cache times. buyListView receives
    /// rows whose bid flag is false, and sellListView rows whose bid flag is true. The Remove
    /// Region(s) button is enabled only when at least one such row exists.
    /// </summary>
    private void DisplayOrders()
    {
      if (buyListView.InvokeRequired || sellListView.InvokeRequired)
      {
        this.Invoke(new MethodInvoker(DisplayOrders));
        return;
      }

      try
      {
        List<long> regionList = new List<long>();
        
        List<Pricing.PricesDataSet.OrdersRow> buyOrders = 
          (from o in Prices.PDataSet.Orders 
           where o.typeID == m_typeID && o.bid==false select o).ToList();

        List<Pricing.PricesDataSet.OrdersRow> sellOrders =
        (from o in Prices.PDataSet.Orders
         where o.typeID == m_typeID && o.bid == true select o).ToList();

        if (buyOrders.Count > 0 || sellOrders.Count > 0) removeRegionsBt.Enabled = true;
        else removeRegionsBt.Enabled = false;      

        // Clearing also removes the wait message that the download handlers add.
        buyListView.Items.Clear();

        buyListView.BeginUpdate();

        // With no rows, the list stays empty and no average is computed.
        if (buyOrders.Count > 0)
        {
        
          // Max, min and the volume-weighted average go to DisplayOrder, which uses them to colour
          // the rows.
          decimal max = buyOrders.Max(w => w.price);
          decimal min = buyOrders.Min(w => w.price);
          decimal aveprice = 0;
          decimal tVolume = 0;

          foreach (Pricing.PricesDataSet.OrdersRow orow in buyOrders)
          {
            
            aveprice +=  orow.price*orow.volEntered;
            tVolume += orow.volEntered;
          }
          // Weighted by volEntered: 100 units at 10 and 300 at 12 give (1000 + 3600) / 400 = 11.5.
          // If every row has volEntered zero, the decimal division throws DivideByZeroException,
          // which the catch rethrows.
          aveprice /= tVolume;

          foreach (Pricing.PricesDataSet.OrdersRow orow in buyOrders)
          {

            // Collects each distinct region for the cache-time lookup below.
            if (!regionList.Contains(orow.regionID))
            {              
              regionList.Add(orow.regionID);
            }
            DisplayOrder(orow, buyListView, max, min, aveprice);
          }       
        }

        
        buyListView.EndUpdate();

        ((ListViewColumnSorter)buyListView.ListViewItemSorter).SortColumn = 4;
        ((ListViewColumnSorter)buyListView.ListViewItemSorter).Order = SortOrder.Ascending;
        listView_ColumnClick(buyListView, new ColumnClickEventArgs(4));

        sellListView.Items.Clear();

        sellListView.BeginUpdate();

        if (sellOrders.Count > 0)
        {
          decimal max = sellOrders.Max(w => w.price);
          decimal min = sellOrders.Min(w => w.price);
          decimal aveprice = 0;
          decimal tVolume = 0;

          foreach (Pricing.PricesDataSet.OrdersRow orow in sellOrders)
          {
            aveprice += orow.price * orow.volEntered;
            tVolume += orow.volEntered;
          }
          aveprice /= tVolume;
          foreach (Pricing.PricesDataSet.OrdersRow orow in sellOrders)
          {           

            if (!regionList.Contains(orow.regionID))
            {
              regionList.Add(orow.regionID);
            }
            DisplayOrder(orow, sellListView, max, min, aveprice);
          }
        }

        sellListView.EndUpdate();

        // Each list is reset before the click below turns its direction round: the buy list ends
        // descending by price, the sell list ascending, on every call.
        ((ListViewColumnSorter)sellListView.ListViewItemSorter).SortColumn = 4;
        ((ListViewColumnSorter)sellListView.ListViewItemSorter).Order = SortOrder.Descending;
        listView_ColumnClick(sellListView, new ColumnClickEventArgs(4));      

        // FromBinary(0) marks "no time yet". The loop keeps the oldest lastUpdated across all
        // regions on show, so the label reflects the least recently updated region. With no orders
        // it stays FromBinary(0) and the label goes blank.
        DateTime minUpdate = DateTime.FromBinary(0);

        // regionList holds longs; foreach converts each one to int.
        foreach (int rid in regionList)
        {
          IEnumerable<Pricing.PricesDataSet.OrdersCacheTimeRow> cd =
          from a in Prices.PDataSet.OrdersCacheTime where a.typeID == m_typeID && a.regionID == rid select a;

          foreach (Pricing.PricesDataSet.OrdersCacheTimeRow ocr in cd)
          {
            if (ocr.lastUpdated < minUpdate || minUpdate == DateTime.FromBinary(0))
              minUpdate = ocr.lastUpdated;
          }          
        }

        ordersCacheLabel.Text = getRelativeTimeString(minUpdate);
      }
      catch
      {
        throw; 
      }
    }

    /// <summary>
    /// Adds one order row to the first group of lv, which the designer created for each list. The
    /// cells are location, region, range, remaining volume, price and expiry. The user's own orders
    /// are light blue; all others are tinted against the average price.
    /// </summary>
    private void DisplayOrder(Pricing.PricesDataSet.OrdersRow orow, ListView lv, decimal max, decimal min, decimal aveprice)
    {
      Double normalizedPercent = 0;
      
      // The station ID is preferred; the system ID is used when there is no station.
      long locationID = 0;
      if (!orow.IsstationIDNull()) locationID = orow.stationID;
      if (locationID == 0 && !orow.IssystemIDNull()) locationID = orow.systemID;

      ListViewItem lvi;
      
      string name = "";
      // The outposts table is checked first with the same ID; any other ID gets its name from
      // Helpers.GetLocationName.
      GlobalDataset.OutpostsRow outRow = Profile.GlobalAPI.Outposts.FindBystationID(locationID);
      if (outRow != null)
      {
        name = outRow.stationName;
      }
      else
      {
        name=Helpers.GetLocationName(locationID);
      }
                        
      lvi = new ListViewItem(name, lv.Groups[0]);      
      
      // When the region is null or unknown, no region cell is added, and each later cell sits one
      // column further left.
      if (!orow.IsregionIDNull())
      {
        Core.Database.EveDatabaseDataSet.mapRegionsRow rr = CoreClass.EveDataset.mapRegions.FindByregionID(orow.regionID);
        if (rr!= null) lvi.SubItems.Add(rr.regionName);
      }

      // Any value not listed prints as a jump count, for example 5 gives "5 jumps"; 1 has its own
      // singular text.
      string range;
      switch (orow.range)
      {
        case -2: // -2 region
          range = "region";
          break;
        case -1: // -1 station
        case 65535: //UInt16.Max station
          range = "station";
          break;
        case 0: // 0 system
          range = "solar system";
          break;
        case 32767: // Int16.Max
          range = "region";
          break;
        case 1:
          range = "1 jump";
          break;
        default:
          range = string.Format("{0} jumps", orow.range);
          break;
      }

      lvi.SubItems.Add(range);
      lvi.SubItems.Add(orow.volRemaining.ToString("N0"));
      lvi.SubItems.Add(orow.price.ToString("N2"));
      // Expiry is the issue time plus duration in days, shown as a short date in the current
      // culture.
      lvi.SubItems.Add((orow.issued.AddDays(orow.duration)).ToShortDateString());

      // An order counts as the user's when any profile entity's Orders table holds the same
      // orderID; that colour takes precedence over the price tint.
      bool mine = false;
      if (Common.Profile != null)
      {
        foreach (BaseEntity be in Common.Profile.EntityList)
        {
          if (be.API.Orders.Count(w => w.orderID == orow.orderID) > 0)
          {            
            EntityDataset.OrdersRow myOrderRow =
              (from o in be.API.Orders where o.orderID == orow.orderID select o).First();
            if (myOrderRow != null)
            {
              mine = true;
              break;
            }
          }
        }
      }
      if (mine)
      {
        lvi.BackColor= Color.LightBlue;
      }        
      else if (aveprice > 0)
      {
        // Percent above the average: with an average of 11.5, a price of 12 gives about 4.35 and a
        // price of 11 about -4.35. A zero average leaves the row uncoloured.
        Double percIncrease = (double)((orow.price - aveprice) / aveprice * 100);

        normalizedPercent = 1;
        if (percIncrease > 0 && (max - aveprice) != 0)
          normalizedPercent = (double)((orow.price - aveprice) / (max - aveprice));
        else if ((min - aveprice) != 0)
          normalizedPercent = Math.Abs((double)((orow.price - aveprice) / (min - aveprice)));
        else normalizedPercent = 0;

        // Rows with the bid flag are red above the average and green at or below it, almost
        // opaque. Other rows are red below the average and green at or above it, at alpha 100.
        if (orow.bid)
        {
          if (percIncrease > 0)
            lvi.BackColor = Color.FromArgb(240, 220, 100, 100);
          else 
            lvi.BackColor = Color.FromArgb(240, 100, 220, 100);
        }
        else
        {
          if (percIncrease < 0)
            lvi.BackColor = Color.FromArgb(100, 220, 100, 100);
          else
            lvi.BackColor = Color.FromArgb(100, 100, 220, 100);
        } 
      }
      
      lv.Items.Add(lvi);
    }
    /// <summary>
    /// Downloads again each region that already has orders of this type, or the default region when
    /// none do. The wait message is replaced once DisplayOrders runs.
    /// </summary>
    private void refreshOrders_Click(object sender, EventArgs e)
    {      
      // Get Current Regions
      List<long> rList = GetCurrentUsedRegions();
      if (rList.Count == 0)
      {        
        rList.Add(Prices.DefaultRegionID);
      }

      buyListView.Items.Clear();
      buyListView.Items.Add("Please wait while orders update...");
      sellListView.Items.Clear();
      sellListView.Items.Add("Please wait while orders update...");

      LoadOrders(rList);
    }
    /// <summary>
    /// Returns the distinct region IDs over all Orders rows of this type, in the order first seen,
    /// with rows whose bid flag is false scanned first.
    /// </summary>
    private List<long> GetCurrentUsedRegions()
    {
      try
      {
        List<long> regionList = new List<long>();

        List<Pricing.PricesDataSet.OrdersRow> buyOrders =
          (from o in Prices.PDataSet.Orders
           where o.typeID == m_typeID && o.bid == false select o).ToList();

        List<Pricing.PricesDataSet.OrdersRow> sellOrders =
        (from o in Prices.PDataSet.Orders
         where o.typeID == m_typeID && o.bid == true select o).ToList();

        foreach (Pricing.PricesDataSet.OrdersRow orow in buyOrders)
        {
          if (!regionList.Contains(orow.regionID)) regionList.Add(orow.regionID);            
        }

        foreach (Pricing.PricesDataSet.OrdersRow orow in sellOrders)
        {
          if (!regionList.Contains(orow.regionID)) regionList.Add(orow.regionID);
        }

        return regionList;

      }
      catch
      {
        throw;
      }
    }
    /// <summary>
    /// Only the Default Region and Selected Regions choices open the dialog; any other selection
    /// returns. For the default region, every name the dialog returns is assigned in turn, so the
    /// last one becomes Prices.DefaultRegionID. For selected regions, the whole list goes to
    /// SetPriceDefaultRegions. Nothing changes unless the dialog returns OK with regionsChanged
    /// set.
    /// </summary>
    private void settings_Click(object sender, EventArgs e)
    {
      UserControls.RegionBox pr = new UserControls.RegionBox();
      if ((string)regionSelectComboBox.SelectedItem == " Selected Regions")
        pr.Initialize(false);
      else if ((string)regionSelectComboBox.SelectedItem == " Default Region")
        pr.Initialize(true);
      else return;

      if (pr.ShowDialog() == DialogResult.OK)
      {
        if (pr.regionsChanged)
        {
          if ((string)regionSelectComboBox.SelectedItem == " Default Region")
          {
            foreach (string s in pr.GetDefaultPriceRegions())
            {
              Prices.DefaultRegionID = Core.Helpers.GetRegion(s).RegionID;
            }
          }
          else
          {
            List<long> rids = new List<long>();
            foreach (string s in pr.GetDefaultPriceRegions())
            {
              rids.Add(Core.Helpers.GetRegion(s).RegionID);
            }
            Prices.SetPriceDefaultRegions(rids);
          }
        }
      }
    }
    /// <summary>
    /// Downloads for the chosen entry: the default region, region ID 0 for All, the configured list
    /// for Selected Regions, or the named region. An empty selection leaves the wait message in
    /// place.
    /// </summary>
    private void downloadOrders_Click(object sender, EventArgs e)
    {
      buyListView.Items.Clear();
      buyListView.Items.Add("Please wait while orders update...");
      sellListView.Items.Clear();
      sellListView.Items.Add("Please wait while orders update...");

      string region = (string)regionSelectComboBox.SelectedItem;
      switch (region)
      {
        case " Default Region":
          LoadOrders(Prices.DefaultRegionID);
          break;
        case " All":
          LoadOrders(0);
          break;
        case " Selected Regions":
          LoadOrders(Prices.GetPriceDefaultRegions());
          break;
        case "": break;
        default:
          LoadOrders(Helpers.GetRegion(region).RegionID);
          break;
      }
    }
    /// <summary>
    /// Only the two configurable entries change the button text; for a region name it keeps its
    /// previous text. The button is enabled on every selection.
    /// </summary>
    private void regionSelectComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      string selected = (string)regionSelectComboBox.SelectedItem;
      if (selected == " Default Region")
        manageRegionsBt.Text = "Configure DefaultRegion";
      else if (selected == " Selected Regions")
        manageRegionsBt.Text = "Configure SelectedRegions";

      manageRegionsBt.Enabled = true;

    }
    /// <summary>
    /// Lets the user keep a subset of the regions that now hold orders. On OK with a change, every
    /// Orders row of this type, in either list, whose region name the dialog does not contain is
    /// removed. The query is copied to a list first, so removing rows does not disturb the loop.
    /// AcceptChanges then commits the table's pending changes before the redraw.
    /// </summary>
    private void removeRegionsBt_Click(object sender, EventArgs e)
    {
      UserControls.RegionBox pr = new UserControls.RegionBox();
      pr.Initialize(GetCurrentUsedRegions());
      if (pr.ShowDialog() == DialogResult.OK)
      {        
        if (pr.regionsChanged)
        {
          List<Pricing.PricesDataSet.OrdersRow> buyOrders =
          (from o in Prices.PDataSet.Orders
           where o.typeID == m_typeID select o).ToList();
          
          foreach (Pricing.PricesDataSet.OrdersRow orow in buyOrders)
          {
            if (!pr.IsInRegions(Core.Helpers.GetRegion(orow.regionID).RegionName))
            {
              Prices.PDataSet.Orders.RemoveOrdersRow(orow);
            }
          }          
          Prices.PDataSet.Orders.AcceptChanges();
          DisplayOrders();
        }
      }
    }
    /// <summary>
    /// Prices.PriceChanged is static, so its handler list keeps this page reachable, and reacting
    /// to price changes, until the handler is removed here.
    /// </summary>
    public void Close()
    {
      Prices.PriceChanged -= new EventHandler<Prices.PriceChangedEventArgs>(Prices_PriceChanged);
    }
    /// <summary>
    /// All four container commands start disabled. They are enabled together only when some asset
    /// of the same owner has a locationID equal to the selected itemID, that is, when something
    /// sits inside the selected stack. The Totals row, and rows whose owner is gone, fail the
    /// checks and leave the commands disabled.
    /// </summary>
    private void assetListView_SelectedIndexChanged(object sender, EventArgs e)
    {      
      openParentButton.Enabled = openParentToolStripMenuItem.Enabled = openItemButton.Enabled = lookInsideToolStripMenuItem.Enabled = false;
      
      if (Common.Profile == null || assetListView.SelectedItems.Count == 0) return;
      ListViewItem lvi = assetListView.SelectedItems[0];
      if (lvi.Tag == null || lvi.Tag.GetType() != typeof(Int64)) return;
      long itemID = (Int64)lvi.Tag;      

      ListViewGroup lvg = lvi.Group;
      if (lvg == null || lvg.Tag == null || lvg.Tag.GetType() != typeof(int)) return;
      int charId = (int)lvg.Tag;

      BaseEntity be = Common.Profile.GetEntity(charId);
      if (be == null) { return; }
     
      if (be.API.Assets.Where(w => w.locationID == itemID).Count() > 0) // item is a container
      {
        openParentButton.Enabled = openParentToolStripMenuItem.Enabled = openItemButton.Enabled = lookInsideToolStripMenuItem.Enabled = true;
      }
    }
    /// <summary>
    /// Opens the selected container itself: ContainerPage gets the container's own itemID.
    /// </summary>
    private void openItemButton_Click(object sender, EventArgs e)
    {
      if (Common.Profile == null || assetListView.SelectedItems.Count == 0) return;
      ListViewItem lvi = assetListView.SelectedItems[0];
      if (lvi.Tag == null || lvi.Tag.GetType() != typeof(Int64)) return;
      long itemID = (Int64)lvi.Tag;

      ListViewGroup lvg = lvi.Group;
      if (lvg == null || lvg.Tag == null || lvg.Tag.GetType() != typeof(int)) return;
      int charId = (int)lvg.Tag;

      BaseEntity be = Common.Profile.GetEntity(charId);
      if (be == null) { return; }

      // The container's contents are located in the container itself.
      EntityDataset.AssetsRow ar = be.API.Assets.FindByitemID(itemID);
      if (ar != null && !ar.IslocationIDNull())
        m_parent.SwitchPage(new ContainerPage(be,itemID));
    }
    /// <summary>
    /// Opens whatever holds the selected asset: ContainerPage gets the asset's locationID.
    /// </summary>
    private void openParentButton_Click(object sender, EventArgs e)
    {
      if (Common.Profile == null || assetListView.SelectedItems.Count == 0) return;
      ListViewItem lvi = assetListView.SelectedItems[0];
      if (lvi.Tag == null || lvi.Tag.GetType() != typeof(Int64)) return;
      long itemID = (Int64)lvi.Tag;

      ListViewGroup lvg = lvi.Group;
      if (lvg == null || lvg.Tag == null || lvg.Tag.GetType() != typeof(int)) return;
      int charId = (int)lvg.Tag;

      BaseEntity be = Common.Profile.GetEntity(charId);
      if (be == null) { return; }
      EntityDataset.AssetsRow ar = be.API.Assets.FindByitemID(itemID);
      if (ar == null || ar.IslocationIDNull()) return;

      m_parent.SwitchPage(new ContainerPage(be, ar.locationID));
      
    }
    private void AddSubItem(ListViewItem lvi, string subitem, string value)
    {
      ListViewItem.ListViewSubItem lvsi = new ListViewItem.ListViewSubItem(lvi, value);
      lvsi.Tag = subitem;
      lvi.SubItems.Add(lvsi);
    }

    /// <summary>
    /// Opens a modeless info window for the type on show; each click makes a new one.
    /// </summary>
    private void showInfoButton_Click(object sender, EventArgs e)
    {
      ShowInfoForm sif = new ShowInfoForm(this.m_typeID);
      sif.Show();
    }

    #region Market History
    
    
    /// <summary>
    /// Sets up the empty chart once, from the constructor. DateAsOrdinal spaces points evenly by
    /// index and labels them with dates, so days without trading leave no gaps. The right-hand Y2
    /// axis carries the movement bars.
    /// </summary>
    private void InitializeHistoryGraph()
    {
      GraphPane pane = historyGraph.GraphPane;

      pane.CurveList.Clear();
      pane.Title.Text = "Market History";
      pane.Title.FontSpec.Size = 10;
      pane.XAxis.Title.Text = "Trading Date";
      pane.YAxis.Title.Text = "Market History Price";     

      pane.Border.IsVisible = false;

      pane.Legend.IsVisible = false;

      pane.XAxis.Scale.MinAuto = true;
      pane.XAxis.Scale.MaxAuto = true;

      pane.YAxis.Scale.MinAuto = true;
      pane.YAxis.Scale.MaxAuto = true;

      pane.XAxis.Type = AxisType.DateAsOrdinal;

      pane.YAxis.MajorGrid.IsVisible = true;


      pane.Y2Axis.IsVisible = true;
      pane.Y2Axis.Scale.Align = AlignP.Inside;


      // Setup a color gradient for the Chart background
      pane.Chart.Fill = new Fill(Color.White,
                                       Color.LightGoldenrodYellow, 45.0f);
      
      historyGraph.AxisChange();
      historyGraph.Invalidate();
    }    
    /// <summary>
    /// Redraws the history chart for one region from the PriceHistory rows of this type. A region
    /// of 0 clears the chart first and then goes through the same steps. HidePrice and HideMovement
    /// decide whether the candles and the movement bars are added.
    /// </summary>
    private void LoadHistoryData(long region)
    {
      // Invoke on the graph reruns this call with the same region on the UI thread.
      if (historyGraph.InvokeRequired)
      {
        Action action = delegate(){ LoadHistoryData(region); };
        historyGraph.Invoke(action);
        return;
      }
      if (region == 0)
      {
        historyGraph.GraphPane.CurveList.Clear();
        historyGraph.AxisChange();
        historyGraph.Invalidate();
      }

      historyGraph.GraphPane.CurveList.Clear();

      historyGraph.GraphPane.Y2Axis.IsVisible = !HideMovement;

      StockPointList spl = new StockPointList();

      List<StockPt> list = new List<StockPt>();
      // The PriceHistory table is locked while it is read; historyExportButton_Click takes the
      // same lock.
      lock (Prices.PDataSet.PriceHistory)
      {
        if (Prices.PDataSet.PriceHistory.Count(w => w.regionID == region && w.typeID == m_typeID) > 0)
        {
          // Restores the gradient that historyDownloadButton_Click replaces with grey.
          historyGraph.GraphPane.Chart.Fill = new Fill(Color.White,
                                               Color.LightGoldenrodYellow, 45.0f);
          EnumerableRowCollection<Pricing.PricesDataSet.PriceHistoryRow> phist =
            (from ph in Prices.PDataSet.PriceHistory
             where ph.regionID == region && ph.typeID == m_typeID
             orderby ph.date
             select ph);

          // Each candle opens at the previous day's average and closes at that day's average; high
          // and low are widened to include the open. With a previous average of 10 and a day of
          // min 11, max 12 and average 11.5, the point has high 12, low 10, open 10 and close
          // 11.5. The first day opens at its own average.
          double last = -1;
          foreach (Pricing.PricesDataSet.PriceHistoryRow ph in phist)
          {
            if (last < 0) last = (double)ph.average;
            double max = last > (double)ph.maximum ? last : (double)ph.maximum;
            double min = last < (double)ph.minimum ? last : (double)ph.minimum;

            // StockPt takes date, high, low, open, close and volume, with movement used as the
            // volume.
            list.Add(new StockPt(new XDate(ph.date.Date), max, min, last, (double)ph.average, (double)ph.movement));
            last = (double)ph.average;
          }

          spl.AddRange(list);

          if (!HidePrice)
          {
            JapaneseCandleStickItem OHLCColumn = historyGraph.GraphPane.AddJapaneseCandleStick("Orders", spl);
            OHLCColumn.Stick.IsAutoSize = true;
            OHLCColumn.Stick.Color = Color.Black;
            OHLCColumn.IsSelectable = true;
          }

          if (!HideMovement)
          {

            DataSourcePointList dspl = new DataSourcePointList();
            // A list: Mono's binding source resets the enumerator, which a sorted query refuses.
            dspl.DataSource = phist.ToList();
            // The member names are PriceHistory column names, read by the data source list.
            dspl.XDataMember = "date";
            dspl.YDataMember = "movement";
            BarItem myCurve =  historyGraph.GraphPane.AddBar("Movement", dspl, Color.Yellow);
            myCurve.IsY2Axis = true;
            historyGraph.GraphPane.Y2Axis.Title.Text = "Movement";
          }

          // Stores the region just drawn; export and the two hide buttons read it back. It is set
          // only when rows were found.
          historyExportButton.Tag = (int)region;
          historyGraph.AxisChange();
          historyGraph.Invalidate();
          historyGraph.Refresh();
        }
        else
        {
          // With no rows for the region, the chart is left empty and the Tag keeps the region
          // drawn before.
          historyGraph.GraphPane.CurveList.Clear();
          historyGraph.AxisChange();
          historyGraph.Invalidate();
          historyGraph.Refresh();
        }
      }
    }
    /// <summary>
    /// Greys the chart and the movement bars, then asks Prices.LoadPriceHistory for the chosen
    /// region. LoadHistoryData restores the gradient the next time it finds rows; an unknown region
    /// name loads nothing and the chart stays grey.
    /// </summary>
    private void historyDownloadButton_Click(object sender, EventArgs e)
    {
      if (historyGraph != null)
        if (historyGraph.GraphPane != null)
        {
          if (historyGraph.GraphPane.Chart != null) historyGraph.GraphPane.Chart.Fill = new Fill(Color.WhiteSmoke);
          if (historyGraph.GraphPane.CurveList["Movement"] != null) historyGraph.GraphPane.CurveList["Movement"].Color = Color.WhiteSmoke;
        }
      historyGraph.Invalidate();
      historyGraph.Refresh();
      
      string region = (string)historyComboBox.SelectedItem;

      if (region == " Default Region")
        Prices.LoadPriceHistory(m_typeID, Prices.DefaultRegionID);
      else
      {
        Core.MapRegions mr = Helpers.GetRegion(region);
        if (mr != null) Prices.LoadPriceHistory(m_typeID, mr.RegionID);
      }
    }
    /// <summary>
    /// Writes the drawn region's history of this type as comma-separated text: a header with all
    /// PriceHistory column names, then each row's values in column order. Every value is followed
    /// by a comma, so every line ends with one. Nothing is written when the region has no rows,
    /// because the file is opened only inside that branch.
    /// </summary>
    private void historyExportButton_Click(object sender, EventArgs e)
    {
      if (historyExportButton.Tag != null && historyExportButton.Tag.GetType() == typeof(int))
      {
        int region = (int)historyExportButton.Tag;
        // Zero or negative Tag values mean there is no region to export.
        if (region <= 0) return;
        Core.MapRegions r = Core.Helpers.GetRegion(region);
        if (r == null) return;
        Core.Database.EveDatabaseDataSet.invTypesRow i = CoreClass.EveDataset.invTypes.FindBytypeID(m_typeID);
        if (i == null) return;

        SaveFileDialog diag = new SaveFileDialog();
        diag.InitialDirectory = System.Environment.CurrentDirectory;
        diag.Title = "Save Exported Historical Data";

        // Default file name
        diag.FileName = "History - " + i.typeName + " - " + r.RegionName + ".txt";

        // Set filters for file extension and default file extension 
        diag.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";

        if (diag.ShowDialog() == DialogResult.OK)
        {          

          IEnumerable<Pricing.PricesDataSet.PriceHistoryRow> phist;

          lock (Prices.PDataSet.PriceHistory)
          {
            if (Prices.PDataSet.PriceHistory.Count(w => w.regionID == region && w.typeID == m_typeID) > 0)
            {
              phist = (from ph in Prices.PDataSet.PriceHistory
                       where ph.regionID == region && ph.typeID == m_typeID
                       orderby ph.date
                       select ph);
              // The writer is opened while the table lock is held, so the whole file is written
              // under that lock.
              StreamWriter sw = new StreamWriter(diag.OpenFile());
              StringBuilder csv = new StringBuilder();
              for (int i1 = 0; i1 < Prices.PDataSet.PriceHistory.Columns.Count; i1++)
                csv.Append(Prices.PDataSet.PriceHistory.Columns[i1].ColumnName + ",");

              sw.WriteLine(csv.ToString());

              foreach (Pricing.PricesDataSet.PriceHistoryRow ph in phist)
              {
                csv.Clear();
                for (int i1 = 0; i1 < ph.ItemArray.Length; i1++)
                  csv.Append(ph.ItemArray[i1] + ",");

                sw.WriteLine(csv.ToString());
              }
              sw.Close();
            }
          }
        }
      }
    }
    /// <summary>
    /// Toggles the candles, with the button text holding the state. The chart is redrawn only if
    /// some region has already been drawn.
    /// </summary>
    private void priceButton_Click(object sender, EventArgs e)
    {
      if (priceButton.Text == "Hide Price")
      {
        HidePrice = true;
        priceButton.Text = "Show Price";
      }
      else
      {
        HidePrice = false;
        priceButton.Text = "Hide Price";
      }
      
      if (historyExportButton.Tag != null && historyExportButton.Tag.GetType() == typeof(int))
      {
        int region = (int)historyExportButton.Tag;
        if (region <= 0) return;
        LoadHistoryData(region);
      }
    }
    /// <summary>
    /// The same toggle for the movement bars and the Y2 axis.
    /// </summary>
    private void movementButton_Click(object sender, EventArgs e)
    {
      if (movementButton.Text == "Hide Movement")
      {
        HideMovement = true;
        movementButton.Text = "Show Movement";
      }
      else
      {
        HideMovement = false;
        movementButton.Text = "Hide Movement";
      }

      if (historyExportButton.Tag != null && historyExportButton.Tag.GetType() == typeof(int))
      {
        int region = (int)historyExportButton.Tag;
        if (region <= 0) return;
        LoadHistoryData(region);
      }
    }
    #endregion

    /// <summary>
    /// Flips the shared flag and hides or shows the picture and description; image index 2 is the
    /// expand icon, 1 the collapse icon.
    /// </summary>
    private void colExButton_Click(object sender, EventArgs e)
    {
      if (!Collapsed)
      {
        Collapsed = true;
      }
      else Collapsed = false;

      itemPicturebox.Visible = !Collapsed;
      descLabel.Visible = !Collapsed;

      colExButton.ImageIndex = Collapsed ? 2 : 1;
    }

    /// <summary>
    /// Links containing "showinfo:" open an info window for the ID that Helpers.convertLink2ItemID
    /// returns, unless that ID is 0. Such links are always cancelled, so the browser stays on the
    /// description; other URLs navigate normally.
    /// </summary>
    private void descLabel_Navigating(object sender, WebBrowserNavigatingEventArgs e)
    {

      string paramstring = e.Url.ToString();

      // handles showinfo and localization links
      if (paramstring.Contains("showinfo:"))
      {
        int id = 0;
        id = Helpers.convertLink2ItemID(paramstring);
        if (id != 0)
        {          
          ShowInfoForm sif = new ShowInfoForm(id);
          sif.Show();
        }
        e.Cancel = true;
      }
    }
  }
}
