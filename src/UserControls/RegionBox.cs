/*
 * A modal WinForms dialog that moves region names between a left "all regions" list and a right
 * "selected" list. One of the two Initialize overloads must run before the dialog is shown: it
 * sets the mode, the captions and the action button text, fills the lists, and clears
 * regionsChanged. The ">>" and "<<" buttons move names between the lists, and the action button
 * removes names or reloads the lists depending on the mode. After the dialog closes through Accept
 * or Cancel, callers read the right list through GetDefaultPriceRegions and IsInRegions.
 */
using Core;
using Pricing;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace EveMeep3Main.UserControls
{
    public class RegionBox : Form
    {
        /// <summary>
        /// Set only by Initialize; actionBt_Click branches on it to decide what the action button
        /// does.
        /// </summary>
        private enum RegionBoxFormType { RegionRemove, DefaultRegion, MultiRegion }

        private System.Windows.Forms.ListBox regionsLB;
        private System.Windows.Forms.Label regionsLBLabel;
        private System.Windows.Forms.Button acceptBt;
        private System.Windows.Forms.Button cancelBt;
        private System.Windows.Forms.Button actionBt;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ListBox selectedRegionListbox;
        private System.Windows.Forms.Button addSelectedRegionButton;
        private System.Windows.Forms.Button removeSelectedRegionButton;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;

        private RegionBoxFormType type;
        /// <summary>
        /// Set true by every list-editing click, even when nothing was selected, and reset to false
        /// by each Initialize call and therefore by each reset.
        /// </summary>
        public bool regionsChanged;

        #region Static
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegionBox));
            this.actionBt = new System.Windows.Forms.Button();
            this.regionsLB = new System.Windows.Forms.ListBox();
            this.regionsLBLabel = new System.Windows.Forms.Label();
            this.acceptBt = new System.Windows.Forms.Button();
            this.cancelBt = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.selectedRegionListbox = new System.Windows.Forms.ListBox();
            this.addSelectedRegionButton = new System.Windows.Forms.Button();
            this.removeSelectedRegionButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // actionBt
            // 
            this.actionBt.Location = new System.Drawing.Point(162, 3);
            this.actionBt.Name = "actionBt";
            this.actionBt.Size = new System.Drawing.Size(118, 25);
            this.actionBt.TabIndex = 5;
            this.actionBt.Text = "action";
            this.actionBt.UseVisualStyleBackColor = true;
            this.actionBt.Click += new System.EventHandler(this.actionBt_Click);
            // 
            // regionsLB
            // 
            this.regionsLB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.regionsLB.FormattingEnabled = true;
            this.regionsLB.Location = new System.Drawing.Point(3, 47);
            this.regionsLB.Name = "regionsLB";
            this.tableLayoutPanel1.SetRowSpan(this.regionsLB, 2);
            this.regionsLB.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.regionsLB.Size = new System.Drawing.Size(118, 199);
            this.regionsLB.Sorted = true;
            this.regionsLB.TabIndex = 1;
            // 
            // regionsLBLabel
            // 
            this.regionsLBLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.regionsLBLabel.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.regionsLBLabel, 2);
            this.regionsLBLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.regionsLBLabel.Location = new System.Drawing.Point(3, 16);
            this.regionsLBLabel.Name = "regionsLBLabel";
            this.regionsLBLabel.Size = new System.Drawing.Size(93, 15);
            this.regionsLBLabel.TabIndex = 3;
            this.regionsLBLabel.Text = "Select Regions:";
            // 
            // acceptBt
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.acceptBt, 2);
            this.acceptBt.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.acceptBt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.acceptBt.Location = new System.Drawing.Point(3, 257);
            this.acceptBt.Name = "acceptBt";
            this.acceptBt.Size = new System.Drawing.Size(153, 35);
            this.acceptBt.TabIndex = 6;
            this.acceptBt.Text = "Accept Changes";
            this.acceptBt.UseVisualStyleBackColor = true;
            // 
            // cancelBt
            // 
            this.cancelBt.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBt.Location = new System.Drawing.Point(162, 257);
            this.cancelBt.Name = "cancelBt";
            this.cancelBt.Size = new System.Drawing.Size(118, 35);
            this.cancelBt.TabIndex = 7;
            this.cancelBt.Text = "Cancel";
            this.cancelBt.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.acceptBt, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.regionsLB, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.regionsLBLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.actionBt, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.cancelBt, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.selectedRegionListbox, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.addSelectedRegionButton, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.removeSelectedRegionButton, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 2, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(283, 295);
            this.tableLayoutPanel1.TabIndex = 8;
            // 
            // selectedRegionListbox
            // 
            this.selectedRegionListbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selectedRegionListbox.FormattingEnabled = true;
            this.selectedRegionListbox.Location = new System.Drawing.Point(162, 47);
            this.selectedRegionListbox.Name = "selectedRegionListbox";
            this.tableLayoutPanel1.SetRowSpan(this.selectedRegionListbox, 2);
            this.selectedRegionListbox.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.selectedRegionListbox.Size = new System.Drawing.Size(118, 199);
            this.selectedRegionListbox.Sorted = true;
            this.selectedRegionListbox.TabIndex = 8;
            // 
            // addSelectedRegionButton
            // 
            this.addSelectedRegionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.addSelectedRegionButton.AutoSize = true;
            this.addSelectedRegionButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.addSelectedRegionButton.Location = new System.Drawing.Point(127, 108);
            this.addSelectedRegionButton.Name = "addSelectedRegionButton";
            this.addSelectedRegionButton.Size = new System.Drawing.Size(29, 23);
            this.addSelectedRegionButton.TabIndex = 9;
            this.addSelectedRegionButton.Text = ">>";
            this.addSelectedRegionButton.UseVisualStyleBackColor = true;
            this.addSelectedRegionButton.Click += new System.EventHandler(this.addSelectedRegionButton_Click);
            // 
            // removeSelectedRegionButton
            // 
            this.removeSelectedRegionButton.AutoSize = true;
            this.removeSelectedRegionButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.removeSelectedRegionButton.Location = new System.Drawing.Point(127, 137);
            this.removeSelectedRegionButton.Name = "removeSelectedRegionButton";
            this.removeSelectedRegionButton.Size = new System.Drawing.Size(29, 23);
            this.removeSelectedRegionButton.TabIndex = 10;
            this.removeSelectedRegionButton.Text = "<<";
            this.removeSelectedRegionButton.UseVisualStyleBackColor = true;
            this.removeSelectedRegionButton.Click += new System.EventHandler(this.removeSelectedRegionButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "All Regions";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(162, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(97, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Selected Region(s)";
            // 
            // RegionBox
            // 
            this.AcceptButton = this.acceptBt;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelBt;
            this.ClientSize = new System.Drawing.Size(283, 295);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegionBox";
            this.Text = "Manage Regions";            
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        #region Public Members
        public RegionBox()
        {
            InitializeComponent();
        }

        public void Initialize(List<long> currentRegions)
        {
            this.Text = "removing loaded price region(s)";
            regionsLBLabel.Text = "select regions to be removed:";

            regionsLB.Items.Clear();
            selectedRegionListbox.Items.Clear();
            
            regionsLB.SelectionMode = SelectionMode.MultiSimple;
            selectedRegionListbox.SelectionMode = SelectionMode.MultiSimple;

            // Each long ID is converted to int before the region lookup.
            foreach (int i in currentRegions)
            {                
                // Both list boxes are Sorted, so names appear alphabetically whatever order
                // currentRegions has.
                selectedRegionListbox.Items.Add(Helpers.GetRegion(i).RegionName);
            }
            type = RegionBoxFormType.RegionRemove;
            this.actionBt.Text = "Remove Region(s)";

            this.regionsChanged = false;
        }

        public void Initialize(bool bSingleSelect)
        {
            if (bSingleSelect)
            {
                //this part is used if the default price region has to be set
                this.regionsLB.SelectionMode = SelectionMode.One;

                this.Text = "Select Default Region";
                this.regionsLBLabel.Text = "Select Default Region:";

                this.type = RegionBoxFormType.DefaultRegion;
                this.actionBt.Text = "Reset Default";
            }
            else
            {    //multiselelect to display the current list of price regions searched
                this.regionsLB.SelectionMode = SelectionMode.MultiSimple;

                this.Text = "Set default price loading regions";
                this.regionsLBLabel.Text = "Select regions:";

                this.type = RegionBoxFormType.MultiRegion;
                this.actionBt.Text = "Reset to current values";
            }

            // Suspends redrawing while the whole region dictionary is loaded; the matching
            // EndUpdate call below must stay paired with it.
            regionsLB.BeginUpdate();
            regionsLB.Items.Clear();
            selectedRegionListbox.Items.Clear();

            //get all possible regions
            Dictionary<String, long> regionDic = Helpers.getRegionDictionary();

            //load up the list
            foreach (KeyValuePair<String, long> kvp in regionDic)
            {
                if (bSingleSelect)
                {
                    // Only the region whose ID equals the default goes to the right list; if no ID
                    // matches, the right list stays empty.
                    if (Prices.DefaultRegionID == kvp.Value)
                        selectedRegionListbox.Items.Add(kvp.Key);
                    else
                        regionsLB.Items.Add(kvp.Key);
                }
                else
                {
                    // The default region list is fetched again for every region in the dictionary.
                    if (Prices.GetPriceDefaultRegions().Contains(kvp.Value))
                        selectedRegionListbox.Items.Add(kvp.Key);
                    else
                        regionsLB.Items.Add(kvp.Key);
                }
            }
            
            regionsLB.EndUpdate();
            this.regionsChanged = false;
        }

        public List<String> GetDefaultPriceRegions()
        {
			List<String> Regions = new List<String>();
			
			// The cast holds because only names taken from the region dictionary or from
			// Helpers.GetRegion are ever added to the lists.
			for (int i = 0; i < selectedRegionListbox.Items.Count; i++) Regions.Add((String)selectedRegionListbox.Items[i]);
			return Regions;             
        }

        public bool IsInRegions(string s)
        {
            // Strings compare by value, so this needs an exact, case-sensitive name match.
            return selectedRegionListbox.Items.Contains(s);
        }
        #endregion

        #region Private Members
        private void actionBt_Click(object sender, EventArgs e)
        {
            if (this.type == RegionBoxFormType.RegionRemove)
            {
                if (regionsLB.SelectedIndices.Count > 0)
                {
                    // Removing from the highest selected index down keeps the lower indices valid;
                    // with items 1 and 4 selected, 4 is removed and then 1.
                    for (int i = regionsLB.SelectedIndices.Count - 1; i >= 0; i--)
                    {                        
                        regionsLB.Items.RemoveAt(regionsLB.SelectedIndices[i]);
                    }
                    this.regionsChanged = true;
                }
            }
            else if (this.type == RegionBoxFormType.DefaultRegion)
            {
                // Resetting reloads the lists from stored prices, discarding any moves and
                // clearing regionsChanged.
                this.Initialize(true);
            }
            else if (this.type == RegionBoxFormType.MultiRegion)
            {
                this.Initialize(false);
            }
        }

        private void addSelectedRegionButton_Click(object sender, EventArgs e)
        {
            //if current type is single only de the list of any previous selection
            // and give it back to the all list once the picked region has left it
            object[] previousRegions = new object[0];
            // In single-select mode the right list may hold only one region, so the old entry is
            // saved and cleared here and then returned to the left list further down. With A on
            // the right and B picked, the right list ends with B and the left list loses B and
            // regains A.
            if (regionsLB.SelectionMode == SelectionMode.One)
            {
                previousRegions = new object[selectedRegionListbox.Items.Count];
                selectedRegionListbox.Items.CopyTo(previousRegions, 0);
                selectedRegionListbox.Items.Clear();
            }
            
            //add the selected region to selected listbox if not already added!
            for (int i = 0; i < regionsLB.SelectedItems.Count; i++)
                if (!selectedRegionListbox.Items.Contains(regionsLB.SelectedItems[i]))
                selectedRegionListbox.Items.Add(regionsLB.SelectedItems[i]);
            
            //now remove the selected items from regions box
            int[] selectedRegionsArray = new int[regionsLB.SelectedIndices.Count];

            // The indices are copied into an array because removing items changes the live
            // SelectedIndices collection.
            regionsLB.SelectedIndices.CopyTo(selectedRegionsArray, 0);

            for (int i = selectedRegionsArray.Length - 1; i >= 0; i--)
                regionsLB.Items.RemoveAt(selectedRegionsArray[i]);
            // In multi-select mode previousRegions is empty, so nothing is added back; because the
            // list is sorted, a returned name lands in alphabetical order.
            regionsLB.Items.AddRange(previousRegions);

            this.regionsChanged = true;
        }

        private void removeSelectedRegionButton_Click(object sender, EventArgs e)
        {
            // The indices are captured before any items are moved, so the removal loop below uses
            // the original positions.
            int[] selectedRegionsArray = new int[selectedRegionListbox.SelectedIndices.Count];

            selectedRegionListbox.SelectedIndices.CopyTo(selectedRegionsArray, 0);

            // The Contains check keeps the same name from being added to the left list twice.
            for (int i = 0; i < selectedRegionListbox.SelectedItems.Count; i++)
                if (!regionsLB.Items.Contains(selectedRegionListbox.SelectedItems[i]))
                regionsLB.Items.Add(selectedRegionListbox.SelectedItems[i]);

            for (int i = selectedRegionsArray.Length - 1; i >= 0; i--) selectedRegionListbox.Items.RemoveAt(selectedRegionsArray[i]);

            // In single-select mode the add button is re-enabled once a region has been moved
            // back, in case it had been disabled.
            if (regionsLB.SelectionMode == SelectionMode.One && !this.addSelectedRegionButton.Enabled)
                this.addSelectedRegionButton.Enabled = true;

            this.regionsChanged = true;
        }
        #endregion
    }
}
