namespace EveMeep3Main.Pages
{
  partial class ItemPage
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("Sell Orders", System.Windows.Forms.HorizontalAlignment.Left);
        System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("Buy Orders", System.Windows.Forms.HorizontalAlignment.Left);
        System.Windows.Forms.ToolStripButton historyDownloadButton;
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemPage));
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.colExButton = new System.Windows.Forms.Button();
        this.imageList1 = new System.Windows.Forms.ImageList(this.components);
        this.itemPicturebox = new System.Windows.Forms.PictureBox();
        this.nameLabel = new System.Windows.Forms.Label();
        this.ItemTabControl = new System.Windows.Forms.TabControl();
        this.assetsTab = new System.Windows.Forms.TabPage();
        this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
        this.assetListView = new System.Windows.Forms.ListView();
        this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
        this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
        this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
        this.assetMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.openParentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.lookInsideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStrip1 = new System.Windows.Forms.ToolStrip();
        this.openParentButton = new System.Windows.Forms.ToolStripButton();
        this.openItemButton = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.ordersTab = new System.Windows.Forms.TabPage();
        this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
        this.splitContainer1 = new System.Windows.Forms.SplitContainer();
        this.sellListView = new System.Windows.Forms.ListView();
        this.locationSell = new System.Windows.Forms.ColumnHeader();
        this.regSell = new System.Windows.Forms.ColumnHeader();
        this.rangeSell = new System.Windows.Forms.ColumnHeader();
        this.quantitySell = new System.Windows.Forms.ColumnHeader();
        this.priceSell = new System.Windows.Forms.ColumnHeader();
        this.expireSell = new System.Windows.Forms.ColumnHeader();
        this.buyListView = new System.Windows.Forms.ListView();
        this.locationBuy = new System.Windows.Forms.ColumnHeader();
        this.regBuy = new System.Windows.Forms.ColumnHeader();
        this.rangeBuy = new System.Windows.Forms.ColumnHeader();
        this.quantityBuy = new System.Windows.Forms.ColumnHeader();
        this.priceBuy = new System.Windows.Forms.ColumnHeader();
        this.expiresBuy = new System.Windows.Forms.ColumnHeader();
        this.toolStrip2 = new System.Windows.Forms.ToolStrip();
        this.ordersCacheLabel = new System.Windows.Forms.ToolStripLabel();
        this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
        this.downloadOrders = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
        this.regionSelectComboBox = new System.Windows.Forms.ToolStripComboBox();
        this.refreshOrders = new System.Windows.Forms.ToolStripButton();
        this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        this.removeRegionsBt = new System.Windows.Forms.ToolStripButton();
        this.manageRegionsBt = new System.Windows.Forms.ToolStripButton();
        this.priceDetailsTabPage = new System.Windows.Forms.TabPage();
        this.historyPage = new System.Windows.Forms.TabPage();
        this.historyGraph = new ZedGraph.ZedGraphControl();
        this.toolStrip4 = new System.Windows.Forms.ToolStrip();
        this.historyComboBox = new System.Windows.Forms.ToolStripComboBox();
        this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
        this.historyExportButton = new System.Windows.Forms.ToolStripButton();
        this.movementButton = new System.Windows.Forms.ToolStripButton();
        this.priceButton = new System.Windows.Forms.ToolStripButton();
        this.showInfoButton = new System.Windows.Forms.Button();
        this.descLabel = new System.Windows.Forms.WebBrowser();
        this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
        this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
        this.priceInformation1 = new EveMeep3Main.UserControls.PriceInformation();
        historyDownloadButton = new System.Windows.Forms.ToolStripButton();
        this.tableLayoutPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.itemPicturebox)).BeginInit();
        this.ItemTabControl.SuspendLayout();
        this.assetsTab.SuspendLayout();
        this.tableLayoutPanel2.SuspendLayout();
        this.assetMenuStrip.SuspendLayout();
        this.toolStrip1.SuspendLayout();
        this.ordersTab.SuspendLayout();
        this.tableLayoutPanel3.SuspendLayout();
        this.splitContainer1.Panel1.SuspendLayout();
        this.splitContainer1.Panel2.SuspendLayout();
        this.splitContainer1.SuspendLayout();
        this.toolStrip2.SuspendLayout();
        this.priceDetailsTabPage.SuspendLayout();
        this.historyPage.SuspendLayout();
        this.toolStrip4.SuspendLayout();
        this.SuspendLayout();
        // 
        // historyDownloadButton
        // 
        historyDownloadButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        historyDownloadButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        historyDownloadButton.Image = ((System.Drawing.Image)(resources.GetObject("historyDownloadButton.Image")));
        historyDownloadButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        historyDownloadButton.Name = "historyDownloadButton";
        historyDownloadButton.Size = new System.Drawing.Size(70, 22);
        historyDownloadButton.Text = "Download:";
        historyDownloadButton.Click += new System.EventHandler(this.historyDownloadButton_Click);
        // 
        // tableLayoutPanel1
        // 
        this.tableLayoutPanel1.ColumnCount = 4;
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 98F));
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 22F));
        this.tableLayoutPanel1.Controls.Add(this.colExButton, 3, 0);
        this.tableLayoutPanel1.Controls.Add(this.itemPicturebox, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this.nameLabel, 2, 0);
        this.tableLayoutPanel1.Controls.Add(this.ItemTabControl, 0, 2);
        this.tableLayoutPanel1.Controls.Add(this.showInfoButton, 1, 0);
        this.tableLayoutPanel1.Controls.Add(this.descLabel, 1, 1);
        this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        this.tableLayoutPanel1.RowCount = 3;
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.tableLayoutPanel1.Size = new System.Drawing.Size(726, 532);
        this.tableLayoutPanel1.TabIndex = 0;
        // 
        // colExButton
        // 
        this.colExButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
        this.colExButton.FlatAppearance.BorderSize = 0;
        this.colExButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.colExButton.ImageIndex = 1;
        this.colExButton.ImageList = this.imageList1;
        this.colExButton.Location = new System.Drawing.Point(707, 3);
        this.colExButton.Name = "colExButton";
        this.colExButton.Size = new System.Drawing.Size(16, 16);
        this.colExButton.TabIndex = 8;
        this.toolTip1.SetToolTip(this.colExButton, "Show Info");
        this.colExButton.UseVisualStyleBackColor = true;
        this.colExButton.Click += new System.EventHandler(this.colExButton_Click);
        // 
        // imageList1
        // 
        this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
        this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
        this.imageList1.Images.SetKeyName(0, "Information.bmp");
        this.imageList1.Images.SetKeyName(1, "Collapse_large.bmp");
        this.imageList1.Images.SetKeyName(2, "Expand_large.bmp");
        // 
        // itemPicturebox
        //         
        this.itemPicturebox.BackgroundImage = global::EveMeep3Main.Properties.Resources.NotFound;
        this.itemPicturebox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.itemPicturebox.ErrorImage = global::EveMeep3Main.Properties.Resources.NotFound;
        this.itemPicturebox.InitialImage = global::EveMeep3Main.Properties.Resources.NotFound;
        this.itemPicturebox.Location = new System.Drawing.Point(3, 3);
        this.itemPicturebox.Name = "itemPicturebox";
        this.tableLayoutPanel1.SetRowSpan(this.itemPicturebox, 2);
        this.itemPicturebox.Size = new System.Drawing.Size(92, 92);
        this.itemPicturebox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.itemPicturebox.TabIndex = 0;
        this.itemPicturebox.TabStop = false;
        // 
        // nameLabel
        // 
        this.nameLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.nameLabel.AutoSize = true;
        this.nameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.nameLabel.Location = new System.Drawing.Point(123, 3);
        this.nameLabel.Name = "nameLabel";
        this.nameLabel.Size = new System.Drawing.Size(77, 15);
        this.nameLabel.TabIndex = 4;
        this.nameLabel.Text = "Item Name";
        // 
        // ItemTabControl
        // 
        this.tableLayoutPanel1.SetColumnSpan(this.ItemTabControl, 4);
        this.ItemTabControl.Controls.Add(this.assetsTab);
        this.ItemTabControl.Controls.Add(this.ordersTab);
        this.ItemTabControl.Controls.Add(this.priceDetailsTabPage);
        this.ItemTabControl.Controls.Add(this.historyPage);
        this.ItemTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.ItemTabControl.Location = new System.Drawing.Point(0, 278);
        this.ItemTabControl.Margin = new System.Windows.Forms.Padding(0);
        this.ItemTabControl.Name = "ItemTabControl";
        this.ItemTabControl.Padding = new System.Drawing.Point(50, 3);
        this.ItemTabControl.SelectedIndex = 0;
        this.ItemTabControl.Size = new System.Drawing.Size(726, 254);
        this.ItemTabControl.TabIndex = 6;
        // 
        // assetsTab
        // 
        this.assetsTab.Controls.Add(this.tableLayoutPanel2);
        this.assetsTab.Location = new System.Drawing.Point(4, 22);
        this.assetsTab.Margin = new System.Windows.Forms.Padding(0);
        this.assetsTab.Name = "assetsTab";
        this.assetsTab.Size = new System.Drawing.Size(718, 228);
        this.assetsTab.TabIndex = 0;
        this.assetsTab.Text = "Asset Details";
        this.assetsTab.UseVisualStyleBackColor = true;
        // 
        // tableLayoutPanel2
        // 
        this.tableLayoutPanel2.ColumnCount = 1;
        this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel2.Controls.Add(this.assetListView, 0, 1);
        this.tableLayoutPanel2.Controls.Add(this.toolStrip1, 0, 0);
        this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanel2.Name = "tableLayoutPanel2";
        this.tableLayoutPanel2.RowCount = 2;
        this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        this.tableLayoutPanel2.Size = new System.Drawing.Size(718, 228);
        this.tableLayoutPanel2.TabIndex = 6;
        // 
        // assetListView
        // 
        this.assetListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.assetListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader4});
        this.assetListView.ContextMenuStrip = this.assetMenuStrip;
        this.assetListView.Dock = System.Windows.Forms.DockStyle.Fill;
        this.assetListView.FullRowSelect = true;
        this.assetListView.Location = new System.Drawing.Point(0, 25);
        this.assetListView.Margin = new System.Windows.Forms.Padding(0);
        this.assetListView.MultiSelect = false;
        this.assetListView.Name = "assetListView";
        this.assetListView.Size = new System.Drawing.Size(718, 203);
        this.assetListView.TabIndex = 4;
        this.assetListView.UseCompatibleStateImageBehavior = false;
        this.assetListView.View = System.Windows.Forms.View.Details;
        this.assetListView.SelectedIndexChanged += new System.EventHandler(this.assetListView_SelectedIndexChanged);
        this.assetListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView_ColumnClick);
        // 
        // columnHeader1
        // 
        this.columnHeader1.Text = "Location Name";
        this.columnHeader1.Width = 200;
        // 
        // columnHeader2
        // 
        this.columnHeader2.Text = "Quantity";
        this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.columnHeader2.Width = 80;
        // 
        // columnHeader4
        // 
        this.columnHeader4.Text = "Total Price";
        this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.columnHeader4.Width = 120;
        // 
        // assetMenuStrip
        // 
        this.assetMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openParentToolStripMenuItem,
            this.lookInsideToolStripMenuItem});
        this.assetMenuStrip.Name = "assetMenuStrip";
        this.assetMenuStrip.Size = new System.Drawing.Size(141, 48);
        // 
        // openParentToolStripMenuItem
        // 
        this.openParentToolStripMenuItem.Enabled = false;
        this.openParentToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openParentToolStripMenuItem.Image")));
        this.openParentToolStripMenuItem.Name = "openParentToolStripMenuItem";
        this.openParentToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
        this.openParentToolStripMenuItem.Text = "Open Parent";
        this.openParentToolStripMenuItem.Click += new System.EventHandler(this.openParentButton_Click);
        // 
        // lookInsideToolStripMenuItem
        // 
        this.lookInsideToolStripMenuItem.Enabled = false;
        this.lookInsideToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("lookInsideToolStripMenuItem.Image")));
        this.lookInsideToolStripMenuItem.Name = "lookInsideToolStripMenuItem";
        this.lookInsideToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
        this.lookInsideToolStripMenuItem.Text = "Look Inside";
        this.lookInsideToolStripMenuItem.Click += new System.EventHandler(this.openItemButton_Click);
        // 
        // toolStrip1
        // 
        this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openParentButton,
            this.openItemButton,
            this.toolStripSeparator1});
        this.toolStrip1.Location = new System.Drawing.Point(0, 0);
        this.toolStrip1.Name = "toolStrip1";
        this.toolStrip1.Size = new System.Drawing.Size(718, 25);
        this.toolStrip1.TabIndex = 3;
        this.toolStrip1.Text = "toolStrip1";
        // 
        // openParentButton
        // 
        this.openParentButton.Enabled = false;
        this.openParentButton.Image = ((System.Drawing.Image)(resources.GetObject("openParentButton.Image")));
        this.openParentButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.openParentButton.Name = "openParentButton";
        this.openParentButton.Size = new System.Drawing.Size(93, 22);
        this.openParentButton.Text = "Open Parent";
        this.openParentButton.Click += new System.EventHandler(this.openParentButton_Click);
        // 
        // openItemButton
        // 
        this.openItemButton.Enabled = false;
        this.openItemButton.Image = ((System.Drawing.Image)(resources.GetObject("openItemButton.Image")));
        this.openItemButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.openItemButton.Name = "openItemButton";
        this.openItemButton.Size = new System.Drawing.Size(87, 22);
        this.openItemButton.Text = "Look Inside";
        this.openItemButton.Click += new System.EventHandler(this.openItemButton_Click);
        // 
        // toolStripSeparator1
        // 
        this.toolStripSeparator1.Name = "toolStripSeparator1";
        this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
        // 
        // ordersTab
        // 
        this.ordersTab.Controls.Add(this.tableLayoutPanel3);
        this.ordersTab.Location = new System.Drawing.Point(4, 22);
        this.ordersTab.Margin = new System.Windows.Forms.Padding(0);
        this.ordersTab.Name = "ordersTab";
        this.ordersTab.Size = new System.Drawing.Size(718, 228);
        this.ordersTab.TabIndex = 1;
        this.ordersTab.Text = "Market Orders";
        this.ordersTab.UseVisualStyleBackColor = true;
        // 
        // tableLayoutPanel3
        // 
        this.tableLayoutPanel3.ColumnCount = 1;
        this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel3.Controls.Add(this.splitContainer1, 0, 1);
        this.tableLayoutPanel3.Controls.Add(this.toolStrip2, 0, 0);
        this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanel3.Name = "tableLayoutPanel3";
        this.tableLayoutPanel3.RowCount = 2;
        this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel3.Size = new System.Drawing.Size(718, 228);
        this.tableLayoutPanel3.TabIndex = 1;
        // 
        // splitContainer1
        // 
        this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.splitContainer1.Location = new System.Drawing.Point(0, 25);
        this.splitContainer1.Margin = new System.Windows.Forms.Padding(0);
        this.splitContainer1.Name = "splitContainer1";
        this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
        // 
        // splitContainer1.Panel1
        // 
        this.splitContainer1.Panel1.Controls.Add(this.sellListView);
        // 
        // splitContainer1.Panel2
        // 
        this.splitContainer1.Panel2.Controls.Add(this.buyListView);
        this.splitContainer1.Size = new System.Drawing.Size(718, 203);
        this.splitContainer1.SplitterDistance = 95;
        this.splitContainer1.TabIndex = 0;
        // 
        // sellListView
        // 
        this.sellListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.sellListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.locationSell,
            this.regSell,
            this.rangeSell,
            this.quantitySell,
            this.priceSell,
            this.expireSell});
        this.sellListView.Dock = System.Windows.Forms.DockStyle.Fill;
        this.sellListView.FullRowSelect = true;
        listViewGroup1.Header = "Sell Orders";
        listViewGroup1.Name = "sellGroup";
        this.sellListView.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1});
        this.sellListView.Location = new System.Drawing.Point(0, 0);
        this.sellListView.Margin = new System.Windows.Forms.Padding(0);
        this.sellListView.Name = "sellListView";
        this.sellListView.Size = new System.Drawing.Size(716, 93);
        this.sellListView.TabIndex = 0;
        this.sellListView.UseCompatibleStateImageBehavior = false;
        this.sellListView.View = System.Windows.Forms.View.Details;
        this.sellListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView_ColumnClick);
        // 
        // locationSell
        // 
        this.locationSell.Text = "Location";
        this.locationSell.Width = 400;
        // 
        // regSell
        // 
        this.regSell.Text = "Region";
        this.regSell.Width = 80;
        // 
        // rangeSell
        // 
        this.rangeSell.Text = "Range";
        this.rangeSell.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        this.rangeSell.Width = 80;
        // 
        // quantitySell
        // 
        this.quantitySell.Text = "Quantity";
        this.quantitySell.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.quantitySell.Width = 80;
        // 
        // priceSell
        // 
        this.priceSell.Text = "Price";
        this.priceSell.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.priceSell.Width = 120;
        // 
        // expireSell
        // 
        this.expireSell.Text = "Expires";
        this.expireSell.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        this.expireSell.Width = 120;
        // 
        // buyListView
        // 
        this.buyListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.buyListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.locationBuy,
            this.regBuy,
            this.rangeBuy,
            this.quantityBuy,
            this.priceBuy,
            this.expiresBuy});
        this.buyListView.Dock = System.Windows.Forms.DockStyle.Fill;
        this.buyListView.FullRowSelect = true;
        listViewGroup2.Header = "Buy Orders";
        listViewGroup2.Name = "buyGroup";
        this.buyListView.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup2});
        this.buyListView.Location = new System.Drawing.Point(0, 0);
        this.buyListView.Margin = new System.Windows.Forms.Padding(0);
        this.buyListView.Name = "buyListView";
        this.buyListView.Size = new System.Drawing.Size(716, 102);
        this.buyListView.TabIndex = 0;
        this.buyListView.UseCompatibleStateImageBehavior = false;
        this.buyListView.View = System.Windows.Forms.View.Details;
        this.buyListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView_ColumnClick);
        // 
        // locationBuy
        // 
        this.locationBuy.Text = "Location";
        this.locationBuy.Width = 400;
        // 
        // regBuy
        // 
        this.regBuy.Text = "Region";
        this.regBuy.Width = 80;
        // 
        // rangeBuy
        // 
        this.rangeBuy.Text = "Range";
        this.rangeBuy.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        this.rangeBuy.Width = 80;
        // 
        // quantityBuy
        // 
        this.quantityBuy.Text = "Quantity";
        this.quantityBuy.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.quantityBuy.Width = 80;
        // 
        // priceBuy
        // 
        this.priceBuy.Text = "Price";
        this.priceBuy.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.priceBuy.Width = 120;
        // 
        // expiresBuy
        // 
        this.expiresBuy.Text = "Expires";
        this.expiresBuy.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        this.expiresBuy.Width = 120;
        // 
        // toolStrip2
        // 
        this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ordersCacheLabel,
            this.toolStripLabel1,
            this.downloadOrders,
            this.toolStripSeparator4,
            this.regionSelectComboBox,
            this.refreshOrders,
            this.toolStripSeparator2,
            this.removeRegionsBt,
            this.manageRegionsBt});
        this.toolStrip2.Location = new System.Drawing.Point(0, 0);
        this.toolStrip2.Name = "toolStrip2";
        this.toolStrip2.Size = new System.Drawing.Size(718, 25);
        this.toolStrip2.TabIndex = 1;
        this.toolStrip2.Text = "toolStrip2";
        // 
        // ordersCacheLabel
        // 
        this.ordersCacheLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        this.ordersCacheLabel.Name = "ordersCacheLabel";
        this.ordersCacheLabel.Size = new System.Drawing.Size(58, 22);
        this.ordersCacheLabel.Text = "Yesterday";
        // 
        // toolStripLabel1
        // 
        this.toolStripLabel1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        this.toolStripLabel1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.toolStripLabel1.Name = "toolStripLabel1";
        this.toolStripLabel1.Size = new System.Drawing.Size(117, 22);
        this.toolStripLabel1.Text = "Orders Last Updated:";
        // 
        // downloadOrders
        // 
        this.downloadOrders.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.downloadOrders.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.downloadOrders.Image = ((System.Drawing.Image)(resources.GetObject("downloadOrders.Image")));
        this.downloadOrders.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.downloadOrders.Name = "downloadOrders";
        this.downloadOrders.Size = new System.Drawing.Size(70, 22);
        this.downloadOrders.Text = "Download:";
        this.downloadOrders.Click += new System.EventHandler(this.downloadOrders_Click);
        // 
        // toolStripSeparator4
        // 
        this.toolStripSeparator4.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        this.toolStripSeparator4.Name = "toolStripSeparator4";
        this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
        // 
        // regionSelectComboBox
        // 
        this.regionSelectComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
        this.regionSelectComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
        this.regionSelectComboBox.Name = "regionSelectComboBox";
        this.regionSelectComboBox.Size = new System.Drawing.Size(121, 25);
        this.regionSelectComboBox.Sorted = true;
        this.regionSelectComboBox.SelectedIndexChanged += new System.EventHandler(this.regionSelectComboBox_SelectedIndexChanged);
        // 
        // refreshOrders
        // 
        this.refreshOrders.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        this.refreshOrders.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.refreshOrders.Image = ((System.Drawing.Image)(resources.GetObject("refreshOrders.Image")));
        this.refreshOrders.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.refreshOrders.Name = "refreshOrders";
        this.refreshOrders.Size = new System.Drawing.Size(88, 22);
        this.refreshOrders.Text = "Refresh Orders";
        this.refreshOrders.Click += new System.EventHandler(this.refreshOrders_Click);
        // 
        // toolStripSeparator2
        // 
        this.toolStripSeparator2.Name = "toolStripSeparator2";
        this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
        // 
        // removeRegionsBt
        // 
        this.removeRegionsBt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.removeRegionsBt.Image = ((System.Drawing.Image)(resources.GetObject("removeRegionsBt.Image")));
        this.removeRegionsBt.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.removeRegionsBt.Name = "removeRegionsBt";
        this.removeRegionsBt.Size = new System.Drawing.Size(107, 22);
        this.removeRegionsBt.Text = "Remove Region(s)";
        this.removeRegionsBt.Click += new System.EventHandler(this.removeRegionsBt_Click);
        // 
        // manageRegionsBt
        // 
        this.manageRegionsBt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.manageRegionsBt.Enabled = false;
        this.manageRegionsBt.Image = ((System.Drawing.Image)(resources.GetObject("manageRegionsBt.Image")));
        this.manageRegionsBt.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.manageRegionsBt.Name = "manageRegionsBt";
        this.manageRegionsBt.Size = new System.Drawing.Size(80, 22);
        this.manageRegionsBt.Text = "Set Region(s)";
        this.manageRegionsBt.Click += new System.EventHandler(this.settings_Click);
        // 
        // priceDetailsTabPage
        // 
        this.priceDetailsTabPage.Controls.Add(this.priceInformation1);
        this.priceDetailsTabPage.Location = new System.Drawing.Point(4, 22);
        this.priceDetailsTabPage.Margin = new System.Windows.Forms.Padding(0);
        this.priceDetailsTabPage.Name = "priceDetailsTabPage";
        this.priceDetailsTabPage.Size = new System.Drawing.Size(718, 228);
        this.priceDetailsTabPage.TabIndex = 3;
        this.priceDetailsTabPage.Text = "Price Information";
        this.priceDetailsTabPage.UseVisualStyleBackColor = true;
        // 
        // historyPage
        // 
        this.historyPage.Controls.Add(this.historyGraph);
        this.historyPage.Controls.Add(this.toolStrip4);
        this.historyPage.Location = new System.Drawing.Point(4, 22);
        this.historyPage.Name = "historyPage";
        this.historyPage.Size = new System.Drawing.Size(718, 228);
        this.historyPage.TabIndex = 4;
        this.historyPage.Text = "History";
        this.historyPage.UseVisualStyleBackColor = true;
        // 
        // historyGraph
        // 
        this.historyGraph.Dock = System.Windows.Forms.DockStyle.Fill;
        this.historyGraph.IsShowPointValues = true;
        this.historyGraph.Location = new System.Drawing.Point(0, 25);
        this.historyGraph.Name = "historyGraph";
        this.historyGraph.ScrollGrace = 0D;
        this.historyGraph.ScrollMaxX = 0D;
        this.historyGraph.ScrollMaxY = 0D;
        this.historyGraph.ScrollMaxY2 = 0D;
        this.historyGraph.ScrollMinX = 0D;
        this.historyGraph.ScrollMinY = 0D;
        this.historyGraph.ScrollMinY2 = 0D;
        this.historyGraph.Size = new System.Drawing.Size(718, 203);
        this.historyGraph.TabIndex = 1;
        // 
        // toolStrip4
        // 
        this.toolStrip4.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
        this.toolStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            historyDownloadButton,
            this.historyComboBox,
            this.toolStripSeparator5,
            this.historyExportButton,
            this.movementButton,
            this.priceButton});
        this.toolStrip4.Location = new System.Drawing.Point(0, 0);
        this.toolStrip4.Name = "toolStrip4";
        this.toolStrip4.Size = new System.Drawing.Size(718, 25);
        this.toolStrip4.TabIndex = 0;
        this.toolStrip4.Text = "toolStrip4";
        // 
        // historyComboBox
        // 
        this.historyComboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
        this.historyComboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
        this.historyComboBox.Name = "historyComboBox";
        this.historyComboBox.Size = new System.Drawing.Size(121, 25);
        this.historyComboBox.Sorted = true;
        // 
        // toolStripSeparator5
        // 
        this.toolStripSeparator5.Name = "toolStripSeparator5";
        this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
        // 
        // historyExportButton
        // 
        this.historyExportButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.historyExportButton.Image = ((System.Drawing.Image)(resources.GetObject("historyExportButton.Image")));
        this.historyExportButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.historyExportButton.Name = "historyExportButton";
        this.historyExportButton.Size = new System.Drawing.Size(82, 22);
        this.historyExportButton.Text = "Export to CSV";
        this.historyExportButton.Click += new System.EventHandler(this.historyExportButton_Click);
        // 
        // movementButton
        // 
        this.movementButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        this.movementButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.movementButton.Image = ((System.Drawing.Image)(resources.GetObject("movementButton.Image")));
        this.movementButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.movementButton.Name = "movementButton";
        this.movementButton.Size = new System.Drawing.Size(97, 22);
        this.movementButton.Text = "Hide Movement";
        this.movementButton.Click += new System.EventHandler(this.movementButton_Click);
        // 
        // priceButton
        // 
        this.priceButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
        this.priceButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
        this.priceButton.Image = ((System.Drawing.Image)(resources.GetObject("priceButton.Image")));
        this.priceButton.ImageTransparentColor = System.Drawing.Color.Magenta;
        this.priceButton.Name = "priceButton";
        this.priceButton.Size = new System.Drawing.Size(65, 22);
        this.priceButton.Text = "Hide Price";
        this.priceButton.Click += new System.EventHandler(this.priceButton_Click);
        // 
        // showInfoButton
        // 
        this.showInfoButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.showInfoButton.FlatAppearance.BorderSize = 0;
        this.showInfoButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.showInfoButton.ImageIndex = 0;
        this.showInfoButton.ImageList = this.imageList1;
        this.showInfoButton.Location = new System.Drawing.Point(101, 3);
        this.showInfoButton.Name = "showInfoButton";
        this.showInfoButton.Size = new System.Drawing.Size(16, 16);
        this.showInfoButton.TabIndex = 7;
        this.toolTip1.SetToolTip(this.showInfoButton, "Show Info");
        this.showInfoButton.UseVisualStyleBackColor = true;
        this.showInfoButton.Click += new System.EventHandler(this.showInfoButton_Click);
        // 
        // descLabel
        // 
        this.descLabel.AllowWebBrowserDrop = false;        
        this.tableLayoutPanel1.SetColumnSpan(this.descLabel, 3);
        this.descLabel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.descLabel.Location = new System.Drawing.Point(101, 25);
        this.descLabel.MinimumSize = new System.Drawing.Size(20, 20);
        this.descLabel.Name = "descLabel";
        this.descLabel.Size = new System.Drawing.Size(622, 250);
        this.descLabel.TabIndex = 9;
        this.descLabel.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.descLabel_Navigating);
        // 
        // columnHeader3
        // 
        this.columnHeader3.Text = "Buy Average";
        this.columnHeader3.Width = 80;
        // 
        // priceInformation1
        // 
        this.priceInformation1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.priceInformation1.Location = new System.Drawing.Point(0, 0);
        this.priceInformation1.Name = "priceInformation1";
        this.priceInformation1.Size = new System.Drawing.Size(718, 228);
        this.priceInformation1.TabIndex = 0;
        // 
        // ItemPage
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.Transparent;
        this.Controls.Add(this.tableLayoutPanel1);
        this.Name = "ItemPage";
        this.Size = new System.Drawing.Size(726, 532);
        this.tableLayoutPanel1.ResumeLayout(false);
        this.tableLayoutPanel1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.itemPicturebox)).EndInit();
        this.ItemTabControl.ResumeLayout(false);
        this.assetsTab.ResumeLayout(false);
        this.tableLayoutPanel2.ResumeLayout(false);
        this.tableLayoutPanel2.PerformLayout();
        this.assetMenuStrip.ResumeLayout(false);
        this.toolStrip1.ResumeLayout(false);
        this.toolStrip1.PerformLayout();
        this.ordersTab.ResumeLayout(false);
        this.tableLayoutPanel3.ResumeLayout(false);
        this.tableLayoutPanel3.PerformLayout();
        this.splitContainer1.Panel1.ResumeLayout(false);
        this.splitContainer1.Panel2.ResumeLayout(false);
        this.splitContainer1.ResumeLayout(false);
        this.toolStrip2.ResumeLayout(false);
        this.toolStrip2.PerformLayout();
        this.priceDetailsTabPage.ResumeLayout(false);
        this.historyPage.ResumeLayout(false);
        this.historyPage.PerformLayout();
        this.toolStrip4.ResumeLayout(false);
        this.toolStrip4.PerformLayout();
        this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.TextBox editBox = new System.Windows.Forms.TextBox();
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.PictureBox itemPicturebox;
    private System.Windows.Forms.ToolStrip toolStrip1;
    private System.Windows.Forms.Label nameLabel;
    private System.Windows.Forms.TabControl ItemTabControl;
    private System.Windows.Forms.TabPage assetsTab;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private System.Windows.Forms.TabPage ordersTab;
    private System.Windows.Forms.ListView assetListView;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private System.Windows.Forms.ColumnHeader columnHeader2;
    private System.Windows.Forms.ColumnHeader columnHeader4;
    private System.Windows.Forms.SplitContainer splitContainer1;
    private System.Windows.Forms.ListView buyListView;
    private System.Windows.Forms.ListView sellListView;
    private System.Windows.Forms.ColumnHeader locationBuy;
    private System.Windows.Forms.ColumnHeader quantityBuy;
    private System.Windows.Forms.ColumnHeader priceBuy;
    private System.Windows.Forms.ColumnHeader expiresBuy;
    private System.Windows.Forms.ColumnHeader locationSell;
    private System.Windows.Forms.ColumnHeader quantitySell;
    private System.Windows.Forms.ColumnHeader priceSell;
    private System.Windows.Forms.ColumnHeader expireSell;
    private System.Windows.Forms.ColumnHeader rangeBuy;
    private System.Windows.Forms.ColumnHeader rangeSell;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    private System.Windows.Forms.ToolStripButton openParentButton;
    private System.Windows.Forms.ToolStripButton openItemButton;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.TabPage priceDetailsTabPage;
    private System.Windows.Forms.ColumnHeader columnHeader3;
    private System.Windows.Forms.ContextMenuStrip assetMenuStrip;
    private System.Windows.Forms.ToolStripMenuItem openParentToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem lookInsideToolStripMenuItem;
    private System.Windows.Forms.Button showInfoButton;
    private System.Windows.Forms.ImageList imageList1;
    private System.Windows.Forms.ToolStrip toolStrip2;
    private System.Windows.Forms.ToolStripLabel ordersCacheLabel;
    private System.Windows.Forms.ToolStripLabel toolStripLabel1;
    private System.Windows.Forms.ToolStripButton downloadOrders;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    private System.Windows.Forms.ToolStripComboBox regionSelectComboBox; 
    private System.Windows.Forms.ToolStripButton refreshOrders;
    private System.Windows.Forms.ToolStripButton removeRegionsBt;
    private System.Windows.Forms.ToolStripButton manageRegionsBt;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ColumnHeader regSell;
    private System.Windows.Forms.ColumnHeader regBuy;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.TabPage historyPage;
    private System.Windows.Forms.ToolStrip toolStrip4;    
    private ZedGraph.ZedGraphControl historyGraph;
    private System.Windows.Forms.ToolStripComboBox historyComboBox;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
    private System.Windows.Forms.ToolStripButton historyExportButton;
    private System.Windows.Forms.ToolStripButton movementButton;
    private System.Windows.Forms.ToolStripButton priceButton;
    private System.Windows.Forms.Button colExButton;
    private EveMeep3Main.UserControls.PriceInformation priceInformation1;
    private System.Windows.Forms.WebBrowser descLabel;
  }
}
