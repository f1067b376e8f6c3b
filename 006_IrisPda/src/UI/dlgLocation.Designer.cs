namespace IrisPda.UI {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Renvaren.Controls.DetailView;
    using Renvaren.Controls.CommonControls;
    using Renvaren.Controls.SmartGrid;
    using Renvaren.Controls.AdvancedList;
    using Renvaren.Controls.AdvancedComboBox;
    using Renvaren.Controls.AdvancedTree;
    using IrisPda.Data;
    using IrisPda.UI.Extentions;


    public partial class dlgLocation {
        private System.ComponentModel.IContainer components;
        private Renvaren.Controls.KeyboardPro.KeyboardPro mainKeyboard;
        private Renvaren.Controls.CommonControls.ToolbarControl mainToolbar;
        private Renvaren.Controls.CommonControls.ToolbarItem tbBack;
        private Renvaren.Controls.CommonControls.ToolbarItem tbConfirm;
        private Renvaren.Controls.AdvancedList.AdvancedList alLocations;
        private Renvaren.Controls.AdvancedList.RowTemplate rtDefault;
        private Renvaren.Controls.AdvancedList.TextCell tcdPlaceCodeTree;
        private Renvaren.Controls.AdvancedList.TextCell tcdPlaceName;
        private Renvaren.Controls.AdvancedList.RowTemplate rtSelected;
        private Renvaren.Controls.AdvancedList.TextCell tcsPlaceCodeTree;
        private Renvaren.Controls.AdvancedList.TextCell tcsPlaceName;
        private Renvaren.Controls.AdvancedList.ButtonCell tcsSelect;

        protected override void Dispose(bool disposing) {
            if( disposing && (components != null) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
this.components = new System.ComponentModel.Container();
System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgLocation));
this.mainKeyboard = new Renvaren.Controls.KeyboardPro.KeyboardPro(this, this.components);
this.mainToolbar = new Renvaren.Controls.CommonControls.ToolbarControl();
this.tbBack = new Renvaren.Controls.CommonControls.ToolbarItem();
this.tbConfirm = new Renvaren.Controls.CommonControls.ToolbarItem();
this.alLocations = new Renvaren.Controls.AdvancedList.AdvancedList();
this.rtDefault = new Renvaren.Controls.AdvancedList.RowTemplate();
this.tcdPlaceCodeTree = new Renvaren.Controls.AdvancedList.TextCell();
this.tcdPlaceName = new Renvaren.Controls.AdvancedList.TextCell();
this.rtSelected = new Renvaren.Controls.AdvancedList.RowTemplate();
this.tcsPlaceCodeTree = new Renvaren.Controls.AdvancedList.TextCell();
this.tcsPlaceName = new Renvaren.Controls.AdvancedList.TextCell();
this.tcsSelect = new Renvaren.Controls.AdvancedList.ButtonCell();
this.SuspendLayout();
//
// mainKeyboard
//
this.mainKeyboard.PanelPlacement = Renvaren.Controls.KeyboardPro.PanelPlacementType.LowerCenter;
this.mainKeyboard.TapNotification = "No Sound";
this.mainKeyboard.VisibilityChanged += new System.EventHandler(this.mainKeyboard_VisibilityChanged);
//
// mainToolbar
//
this.mainToolbar.BackColor = System.Drawing.Color.Black;
this.mainToolbar.Dock = System.Windows.Forms.DockStyle.Bottom;
this.mainToolbar.ForeColor = System.Drawing.SystemColors.WindowText;
this.mainToolbar.Items.Add(this.tbBack);
this.mainToolbar.Items.Add(this.tbConfirm);
this.mainToolbar.ItemSpacing = 16;
this.mainToolbar.Location = new System.Drawing.Point(0, 262);
this.mainToolbar.Name = "mainToolbar";
this.mainToolbar.Size = new System.Drawing.Size(240, 32);
this.mainToolbar.TabIndex = 7;
this.mainToolbar.ItemEntered += new System.EventHandler(this.mainToolbar_ItemEntered);
//
// tbBack
//
this.tbBack.CustomSize = new System.Drawing.Size(32, 32);
this.tbBack.ForeColor = System.Drawing.SystemColors.ControlText;
this.tbBack.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.CustomSize;
this.tbBack.Name = "tbBack";
this.tbBack.StretchImage = true;
this.tbBack.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.Selectable;
//
// tbConfirm
//
this.tbConfirm.CustomSize = new System.Drawing.Size(32, 32);
this.tbConfirm.ForeColor = System.Drawing.SystemColors.ControlText;
this.tbConfirm.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.CustomSize;
this.tbConfirm.Name = "tbConfirm";
this.tbConfirm.StretchImage = true;
this.tbConfirm.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.Selectable;
//
// alLocations
//
this.alLocations.DataRows.Clear();
this.alLocations.DataRows.Add(new Renvaren.Controls.AdvancedList.Row(0, 0, -1, -1, new string[] {
resources.GetString("alLocations.DataRows"),
resources.GetString("alLocations.DataRows1"),
resources.GetString("alLocations.DataRows2"),
resources.GetString("alLocations.DataRows3"),
resources.GetString("alLocations.DataRows4")}));
this.alLocations.DataRows.Add(new Renvaren.Controls.AdvancedList.Row(0, 0, -1, -1, new string[] {
resources.GetString("alLocations.DataRows5"),
resources.GetString("alLocations.DataRows6"),
resources.GetString("alLocations.DataRows7"),
resources.GetString("alLocations.DataRows8"),
resources.GetString("alLocations.DataRows9")}));
this.alLocations.Dock = System.Windows.Forms.DockStyle.Fill;
this.alLocations.GridColor = System.Drawing.Color.Gainsboro;
this.alLocations.Location = new System.Drawing.Point(0, 0);
this.alLocations.Name = "alLocations";
this.alLocations.SelectedTemplateIndex = 1;
this.alLocations.Size = new System.Drawing.Size(240, 262);
this.alLocations.TabIndex = 8;
this.alLocations.Templates.Add(this.rtDefault);
this.alLocations.Templates.Add(this.rtSelected);
this.alLocations.TouchScrolling = true;
this.alLocations.ButtonClick += new Renvaren.Controls.AdvancedList.ButtonEventHandler(this.alLocations_ButtonClick);
//
// rtDefault
//
this.rtDefault.BackColor = System.Drawing.Color.WhiteSmoke;
this.rtDefault.CellTemplates.Add(this.tcdPlaceCodeTree);
this.rtDefault.CellTemplates.Add(this.tcdPlaceName);
this.rtDefault.Height = 60;
this.rtDefault.Name = "rtDefault";
//
// tcdPlaceCodeTree
//
this.tcdPlaceCodeTree.CellSource.ColumnIndex = 4;
this.tcdPlaceCodeTree.DesignName = "tcdPlaceCodeTree";
this.tcdPlaceCodeTree.Location = new System.Drawing.Point(0, 0);
this.tcdPlaceCodeTree.Size = new System.Drawing.Size(-1, 15);
//
// tcdPlaceName
//
this.tcdPlaceName.AutoHeight = true;
this.tcdPlaceName.CellSource.ColumnIndex = 3;
this.tcdPlaceName.DesignName = "tcdPlaceName";
this.tcdPlaceName.Location = new System.Drawing.Point(0, 16);
this.tcdPlaceName.Size = new System.Drawing.Size(210, 44);
this.tcdPlaceName.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
//
// rtSelected
//
this.rtSelected.CellTemplates.Add(this.tcsPlaceCodeTree);
this.rtSelected.CellTemplates.Add(this.tcsPlaceName);
this.rtSelected.CellTemplates.Add(this.tcsSelect);
this.rtSelected.Height = 60;
this.rtSelected.Name = "rtSelected";
//
// tcsPlaceCodeTree
//
this.tcsPlaceCodeTree.CellSource.ColumnIndex = 4;
this.tcsPlaceCodeTree.DesignName = "tcsPlaceCodeTree";
this.tcsPlaceCodeTree.Location = new System.Drawing.Point(0, 0);
this.tcsPlaceCodeTree.Size = new System.Drawing.Size(-1, 15);
this.tcsPlaceCodeTree.TextFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
//
// tcsPlaceName
//
this.tcsPlaceName.AutoHeight = true;
this.tcsPlaceName.CellSource.ColumnIndex = 3;
this.tcsPlaceName.DesignName = "tcsPlaceName";
this.tcsPlaceName.Location = new System.Drawing.Point(0, 16);
this.tcsPlaceName.Size = new System.Drawing.Size(200, 44);
this.tcsPlaceName.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
//
// tcsSelect
//
this.tcsSelect.BorderColor = System.Drawing.Color.Transparent;
this.tcsSelect.DesignName = "tcsSelect";
this.tcsSelect.ImageDefault = Images.GetImage("Buttons.PlusSml");
this.tcsSelect.Location = new System.Drawing.Point(195, 16);
this.tcsSelect.PressedBackColor = System.Drawing.Color.Transparent;
this.tcsSelect.PressedBorderColor = System.Drawing.Color.Transparent;
this.tcsSelect.Selectable = true;
this.tcsSelect.Size = new System.Drawing.Size(24, 44);
//
// dlgLocation
//
this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
this.AutoScroll = true;
this.BackColor = System.Drawing.Color.Black;
this.ClientSize = new System.Drawing.Size(240, 294);
this.ControlBox = false;
this.Controls.Add(this.alLocations);
this.Controls.Add(this.mainToolbar);
this.KeyPreview = true;
this.Name = "dlgLocation";
this.Text = "IrisBG Mobile";
this.Load += new System.EventHandler(this.dlgLocation_Load);
this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dlgLocation_KeyDown);
this.ResumeLayout(false);
}

        #endregion
    }
}
