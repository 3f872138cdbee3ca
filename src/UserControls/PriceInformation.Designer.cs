namespace EveMeep3Main.UserControls
{
    partial class PriceInformation
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.ToolStripButton downloadPriceBt;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PriceInformation));
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.PricesListView = new System.Windows.Forms.ListView();
            this.marketStatRegion = new System.Windows.Forms.ColumnHeader();
            this.marketStatBuyAvg = new System.Windows.Forms.ColumnHeader();
            this.marketStatBuyMax = new System.Windows.Forms.ColumnHeader();
            this.marketStatBuyMin = new System.Windows.Forms.ColumnHeader();
            this.marketStatBuyMed = new System.Windows.Forms.ColumnHeader();
            this.marketStatBuyLast = new System.Windows.Forms.ColumnHeader();
            this.marketStatSellAvg = new System.Windows.Forms.ColumnHeader();
            this.marketStatSellMax = new System.Windows.Forms.ColumnHeader();
            this.marketStatSellMin = new System.Windows.Forms.ColumnHeader();
            this.marketStatSellMed = new System.Windows.Forms.ColumnHeader();
            this.marketFreePurpose = new System.Windows.Forms.ColumnHeader();
            this.marketStatLastUpdate = new System.Windows.Forms.ColumnHeader();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.defaultPTAcceptBt = new System.Windows.Forms.Button();
            this.customPTEditBox = new System.Windows.Forms.TextBox();
            this.addPriceTypeBt = new System.Windows.Forms.Button();
            this.removePriceTypeBt = new System.Windows.Forms.Button();
            this.downBt = new System.Windows.Forms.Button();
            this.upBt = new System.Windows.Forms.Button();
            this.defaultPricePicker = new System.Windows.Forms.Button();
            this.defaultSelectionsListView = new System.Windows.Forms.ListView();
            this.selector = new System.Windows.Forms.ColumnHeader();
            this.defRegionSel = new System.Windows.Forms.ColumnHeader();
            this.defPriceType = new System.Windows.Forms.ColumnHeader();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.priceRegionSelectComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.priceRefreshBt = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.removePriceBt = new System.Windows.Forms.ToolStripButton();
            this.priceManageRegionBt = new System.Windows.Forms.ToolStripButton();
            this.AddManualBt = new System.Windows.Forms.ToolStripButton();
            this.reset = new System.Windows.Forms.Button();
            downloadPriceBt = new System.Windows.Forms.ToolStripButton();
            this.tableLayoutPanel4.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.panel1.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.SuspendLayout();
            // 
            // downloadPriceBt
            // 
            downloadPriceBt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            downloadPriceBt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            downloadPriceBt.Image = ((System.Drawing.Image)(resources.GetObject("downloadPriceBt.Image")));
            downloadPriceBt.ImageTransparentColor = System.Drawing.Color.Magenta;
            downloadPriceBt.Name = "downloadPriceBt";
            downloadPriceBt.Size = new System.Drawing.Size(79, 22);
            downloadPriceBt.Text = "Download:";
            downloadPriceBt.Click += new System.EventHandler(this.downloadPriceBt_Click);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.splitContainer2, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.toolStrip3, 0, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(766, 499);
            this.tableLayoutPanel4.TabIndex = 3;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 25);
            this.splitContainer2.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.PricesListView);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.tableLayoutPanel5);
            this.splitContainer2.Size = new System.Drawing.Size(766, 474);
            this.splitContainer2.SplitterDistance = 219;
            this.splitContainer2.TabIndex = 0;
            // 
            // PricesListView
            // 
            this.PricesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.marketStatRegion,
            this.marketStatBuyAvg,
            this.marketStatBuyMax,
            this.marketStatBuyMin,
            this.marketStatBuyMed,
            this.marketStatBuyLast,
            this.marketStatSellAvg,
            this.marketStatSellMax,
            this.marketStatSellMin,
            this.marketStatSellMed,
            this.marketFreePurpose,
            this.marketStatLastUpdate});
            this.PricesListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PricesListView.FullRowSelect = true;
            this.PricesListView.Location = new System.Drawing.Point(0, 0);
            this.PricesListView.Margin = new System.Windows.Forms.Padding(0);
            this.PricesListView.Name = "PricesListView";
            this.PricesListView.Size = new System.Drawing.Size(766, 219);
            this.PricesListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.PricesListView.TabIndex = 0;
            this.PricesListView.UseCompatibleStateImageBehavior = false;
            this.PricesListView.View = System.Windows.Forms.View.Details;
            this.PricesListView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseClickPricesList);
            this.PricesListView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.PricesListView_ItemSelectionChanged);
            // 
            // marketStatRegion
            // 
            this.marketStatRegion.Text = "Location";
            this.marketStatRegion.Width = 102;
            // 
            // marketStatBuyAvg
            // 
            this.marketStatBuyAvg.Text = "Buy Mean";
            this.marketStatBuyAvg.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.marketStatBuyAvg.Width = 80;
            // 
            // marketStatBuyMax
            // 
            this.marketStatBuyMax.Text = "Buy High";
            this.marketStatBuyMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.marketStatBuyMax.Width = 80;
            // 
            // marketStatBuyMin
            // 
            this.marketStatBuyMin.Text = "Buy Low";
            this.marketStatBuyMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.marketStatBuyMin.Width = 80;
            // 
            // marketStatBuyMed
            // 
            this.marketStatBuyMed.Text = "Buy Median";
            this.marketStatBuyMed.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.marketStatBuyMed.Width = 80;
            // 
            // marketStatBuyLast
            // 
            this.marketStatBuyLast.Text = "Buy Last";
            this.marketStatBuyLast.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.marketStatBuyLast.Width = 80;
            // 
            // marketStatSellAvg
            // 
            this.marketStatSellAvg.Text = "Sell Mean";
            this.marketStatSellAvg.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.marketStatSellAvg.Width = 80;
            // 
            // marketStatSellMax
            // 
            this.marketStatSellMax.Text = "Sell High";
            this.marketStatSellMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.marketStatSellMax.Width = 80;
            // 
            // marketStatSellMin
            // 
            this.marketStatSellMin.Text = "Sell Low";
            this.marketStatSellMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.marketStatSellMin.Width = 80;
            // 
            // marketStatSellMed
            // 
            this.marketStatSellMed.Text = "Sell Median";
            this.marketStatSellMed.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.marketStatSellMed.Width = 80;
            // 
            // marketFreePurpose
            // 
            this.marketFreePurpose.Text = "Costs";
            this.marketFreePurpose.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.marketFreePurpose.Width = 100;
            // 
            // marketStatLastUpdate
            // 
            this.marketStatLastUpdate.Text = "LastUpdate";
            this.marketStatLastUpdate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.marketStatLastUpdate.Width = 120;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.defaultSelectionsListView, 0, 0);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 251F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(766, 251);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.reset);
            this.panel1.Controls.Add(this.defaultPTAcceptBt);
            this.panel1.Controls.Add(this.customPTEditBox);
            this.panel1.Controls.Add(this.addPriceTypeBt);
            this.panel1.Controls.Add(this.removePriceTypeBt);
            this.panel1.Controls.Add(this.downBt);
            this.panel1.Controls.Add(this.upBt);
            this.panel1.Controls.Add(this.defaultPricePicker);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(386, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(377, 245);
            this.panel1.TabIndex = 7;
            // 
            // defaultPTAcceptBt
            // 
            this.defaultPTAcceptBt.AutoSize = true;
            this.defaultPTAcceptBt.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.defaultPTAcceptBt.Location = new System.Drawing.Point(244, 118);
            this.defaultPTAcceptBt.Name = "defaultPTAcceptBt";
            this.defaultPTAcceptBt.Size = new System.Drawing.Size(88, 23);
            this.defaultPTAcceptBt.TabIndex = 12;
            this.defaultPTAcceptBt.Text = "Apply Changes";
            this.defaultPTAcceptBt.UseVisualStyleBackColor = true;
            this.defaultPTAcceptBt.Click += new System.EventHandler(this.defaultPTAcceptBt_Click);
            // 
            // customPTEditBox
            // 
            this.customPTEditBox.Location = new System.Drawing.Point(160, 90);
            this.customPTEditBox.Name = "customPTEditBox";
            this.customPTEditBox.Size = new System.Drawing.Size(172, 20);
            this.customPTEditBox.TabIndex = 10;
            // 
            // addPriceTypeBt
            // 
            this.addPriceTypeBt.Location = new System.Drawing.Point(5, 89);
            this.addPriceTypeBt.Name = "addPriceTypeBt";
            this.addPriceTypeBt.Size = new System.Drawing.Size(149, 23);
            this.addPriceTypeBt.TabIndex = 9;
            this.addPriceTypeBt.Text = "Add custom DefaultPrice:";
            this.addPriceTypeBt.UseVisualStyleBackColor = true;
            this.addPriceTypeBt.Click += new System.EventHandler(this.addPriceTypeBt_Click);
            // 
            // removePriceTypeBt
            // 
            this.removePriceTypeBt.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.removePriceTypeBt.Location = new System.Drawing.Point(5, 118);
            this.removePriceTypeBt.Name = "removePriceTypeBt";
            this.removePriceTypeBt.Size = new System.Drawing.Size(149, 23);
            this.removePriceTypeBt.TabIndex = 8;
            this.removePriceTypeBt.Text = "Remove custom DefaultPrice";
            this.removePriceTypeBt.UseVisualStyleBackColor = true;
            this.removePriceTypeBt.Click += new System.EventHandler(this.removePriceTypeBt_Click);
            // 
            // downBt
            // 
            this.downBt.Image = ((System.Drawing.Image)(resources.GetObject("downBt.Image")));
            this.downBt.Location = new System.Drawing.Point(3, 56);
            this.downBt.Name = "downBt";
            this.downBt.Size = new System.Drawing.Size(22, 27);
            this.downBt.TabIndex = 7;
            this.downBt.UseVisualStyleBackColor = true;
            this.downBt.Click += new System.EventHandler(this.downBt_Click);
            // 
            // upBt
            // 
            this.upBt.Image = ((System.Drawing.Image)(resources.GetObject("upBt.Image")));
            this.upBt.Location = new System.Drawing.Point(3, 24);
            this.upBt.Name = "upBt";
            this.upBt.Size = new System.Drawing.Size(22, 28);
            this.upBt.TabIndex = 6;
            this.upBt.UseVisualStyleBackColor = true;
            this.upBt.Click += new System.EventHandler(this.upBt_Click);
            // 
            // defaultPricePicker
            // 
            this.defaultPricePicker.Location = new System.Drawing.Point(160, 8);
            this.defaultPricePicker.Name = "defaultPricePicker";
            this.defaultPricePicker.Size = new System.Drawing.Size(172, 75);
            this.defaultPricePicker.TabIndex = 0;
            this.defaultPricePicker.Text = "use selected price type as selection for  ...";
            this.defaultPricePicker.UseVisualStyleBackColor = true;
            this.defaultPricePicker.Click += new System.EventHandler(this.defaultPricePicker_Click);
            // 
            // defaultSelectionsListView
            // 
            this.defaultSelectionsListView.CausesValidation = false;
            this.defaultSelectionsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.selector,
            this.defRegionSel,
            this.defPriceType});
            this.defaultSelectionsListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.defaultSelectionsListView.FullRowSelect = true;
            this.defaultSelectionsListView.HideSelection = false;
            this.defaultSelectionsListView.Location = new System.Drawing.Point(0, 0);
            this.defaultSelectionsListView.Margin = new System.Windows.Forms.Padding(0);
            this.defaultSelectionsListView.MultiSelect = false;
            this.defaultSelectionsListView.Name = "defaultSelectionsListView";
            this.defaultSelectionsListView.ShowGroups = false;
            this.defaultSelectionsListView.Size = new System.Drawing.Size(383, 251);
            this.defaultSelectionsListView.TabIndex = 5;
            this.defaultSelectionsListView.UseCompatibleStateImageBehavior = false;
            this.defaultSelectionsListView.View = System.Windows.Forms.View.Details;
            this.defaultSelectionsListView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.defaultSelectionsListView_ItemSelectionChanged);
            // 
            // selector
            // 
            this.selector.Text = "Default Price Name";
            this.selector.Width = 125;
            // 
            // defRegionSel
            // 
            this.defRegionSel.Text = "Region";
            this.defRegionSel.Width = 80;
            // 
            // defPriceType
            // 
            this.defPriceType.Text = "used price type";
            this.defPriceType.Width = 109;
            // 
            // toolStrip3
            // 
            this.toolStrip3.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            downloadPriceBt,
            this.priceRegionSelectComboBox,
            this.priceRefreshBt,
            this.toolStripSeparator3,
            this.removePriceBt,
            this.priceManageRegionBt,
            this.AddManualBt});
            this.toolStrip3.Location = new System.Drawing.Point(0, 0);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new System.Drawing.Size(766, 25);
            this.toolStrip3.TabIndex = 1;
            this.toolStrip3.Text = "toolStrip3";
            // 
            // priceRegionSelectComboBox
            // 
            this.priceRegionSelectComboBox.Name = "priceRegionSelectComboBox";
            this.priceRegionSelectComboBox.Size = new System.Drawing.Size(121, 25);
            this.priceRegionSelectComboBox.Sorted = true;
            this.priceRegionSelectComboBox.SelectedIndexChanged += new System.EventHandler(this.priceRegionSelectComboBox_SelectedIndexChanged);
            // 
            // priceRefreshBt
            // 
            this.priceRefreshBt.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.priceRefreshBt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.priceRefreshBt.Image = ((System.Drawing.Image)(resources.GetObject("priceRefreshBt.Image")));
            this.priceRefreshBt.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.priceRefreshBt.Name = "priceRefreshBt";
            this.priceRefreshBt.Size = new System.Drawing.Size(94, 22);
            this.priceRefreshBt.Text = "Refresh All Prices";
            this.priceRefreshBt.Click += new System.EventHandler(this.priceRefreshBt_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // removePriceBt
            // 
            this.removePriceBt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.removePriceBt.Image = ((System.Drawing.Image)(resources.GetObject("removePriceBt.Image")));
            this.removePriceBt.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.removePriceBt.Name = "removePriceBt";
            this.removePriceBt.Size = new System.Drawing.Size(89, 22);
            this.removePriceBt.Text = "Remove Price(s)";
            this.removePriceBt.Click += new System.EventHandler(this.removePriceBt_Click);
            // 
            // priceManageRegionBt
            // 
            this.priceManageRegionBt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.priceManageRegionBt.Enabled = false;
            this.priceManageRegionBt.Image = ((System.Drawing.Image)(resources.GetObject("priceManageRegionBt.Image")));
            this.priceManageRegionBt.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.priceManageRegionBt.Name = "priceManageRegionBt";
            this.priceManageRegionBt.Size = new System.Drawing.Size(76, 22);
            this.priceManageRegionBt.Text = "Set Region(s)";
            this.priceManageRegionBt.Click += new System.EventHandler(this.priceManageRegionBt_Click);
            // 
            // AddManualBt
            // 
            this.AddManualBt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.AddManualBt.Image = ((System.Drawing.Image)(resources.GetObject("AddManualBt.Image")));
            this.AddManualBt.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddManualBt.Name = "AddManualBt";
            this.AddManualBt.Size = new System.Drawing.Size(122, 22);
            this.AddManualBt.Text = "Add/Copy Manual Price";
            this.AddManualBt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.AddManualBt.Click += new System.EventHandler(this.AddManualPriceBt_Click);
            // 
            // reset
            // 
            this.reset.Location = new System.Drawing.Point(50, 36);
            this.reset.Name = "reset";
            this.reset.Size = new System.Drawing.Size(90, 23);
            this.reset.TabIndex = 13;
            this.reset.Text = "reset to default";
            this.reset.UseVisualStyleBackColor = true;
            this.reset.Click += new System.EventHandler(this.reset_Click);
            // 
            // PriceInformation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel4);
            this.Name = "PriceInformation";
            this.Size = new System.Drawing.Size(766, 499);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ListView PricesListView;
        private System.Windows.Forms.ColumnHeader marketStatRegion;
        private System.Windows.Forms.ColumnHeader marketStatBuyAvg;
        private System.Windows.Forms.ColumnHeader marketStatBuyMax;
        private System.Windows.Forms.ColumnHeader marketStatBuyMin;
        private System.Windows.Forms.ColumnHeader marketStatBuyMed;
        private System.Windows.Forms.ColumnHeader marketStatBuyLast;
        private System.Windows.Forms.ColumnHeader marketStatSellAvg;
        private System.Windows.Forms.ColumnHeader marketStatSellMax;
        private System.Windows.Forms.ColumnHeader marketStatSellMin;
        private System.Windows.Forms.ColumnHeader marketStatSellMed;
        private System.Windows.Forms.ColumnHeader marketFreePurpose;
        private System.Windows.Forms.ColumnHeader marketStatLastUpdate;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button defaultPTAcceptBt;
        private System.Windows.Forms.TextBox customPTEditBox;
        private System.Windows.Forms.Button addPriceTypeBt;
        private System.Windows.Forms.Button removePriceTypeBt;
        private System.Windows.Forms.Button downBt;
        private System.Windows.Forms.Button upBt;
        private System.Windows.Forms.Button defaultPricePicker;
        private System.Windows.Forms.ListView defaultSelectionsListView;
        private System.Windows.Forms.ColumnHeader selector;
        private System.Windows.Forms.ColumnHeader defRegionSel;
        private System.Windows.Forms.ColumnHeader defPriceType;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripComboBox priceRegionSelectComboBox;
        private System.Windows.Forms.ToolStripButton priceRefreshBt;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton removePriceBt;
        private System.Windows.Forms.ToolStripButton priceManageRegionBt;
        private System.Windows.Forms.ToolStripButton AddManualBt;
        private System.Windows.Forms.Button reset;
    }
}
