namespace IrisPda.UI
{
    partial class dlgTaxon
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Renvaren.Controls.CommonControls.ToolbarControl mainToolbar;
        private Renvaren.Controls.CommonControls.ToolbarItem tbBack;
        private Renvaren.Controls.CommonControls.ToolbarItem tbKeyboard;
        private Renvaren.Controls.KeyboardPro.KeyboardPro mainKeyboard;
        private Renvaren.Controls.ScrollBar.LetterBar ExplorerLetterBar;
        private Renvaren.Controls.ScrollBar.ScrollBarTrack atTrack;
        private Renvaren.Controls.AdvancedTree.NodeTemplate dttNotSelected;
        private Renvaren.Controls.AdvancedTree.TextCell textCell1;
        private Renvaren.Controls.AdvancedTree.NodeTemplate dttSelected;
        private Renvaren.Controls.AdvancedTree.TextCell textCell2;
        private Renvaren.Controls.AdvancedTree.NodeTemplate dttCultivationNotSelected;
        private Renvaren.Controls.AdvancedTree.TextCell actAddIdent;
        private Renvaren.Controls.AdvancedTree.TextCell actCultNo;
        private Renvaren.Controls.AdvancedTree.TextCell actPlacename;
        private Renvaren.Controls.AdvancedTree.ButtonCell actSelect;
        private Renvaren.Controls.ScrollBar.ScrollBarThumb atThumb;
        private Renvaren.Controls.AdvancedTree.NodeTemplate nodeTemplate1;
        private Renvaren.Controls.AdvancedTree.TextCell textCell3;
        private Renvaren.Controls.AdvancedTree.NodeTemplate nodeTemplate2;
        private Renvaren.Controls.AdvancedTree.TextCell textCell4;
        private Renvaren.Controls.AdvancedTree.NodeTemplate nodeTemplate3;
        private Renvaren.Controls.AdvancedTree.TextCell textCell5;
        private Renvaren.Controls.AdvancedTree.TextCell textCell6;
        private Renvaren.Controls.AdvancedTree.TextCell textCell7;
        private Renvaren.Controls.AdvancedTree.ButtonCell buttonCell1;
        private Renvaren.Controls.AdvancedTree.NodeTemplate nodeTemplate4;
        private Renvaren.Controls.AdvancedTree.TextCell textCell8;
        private Renvaren.Controls.AdvancedTree.NodeTemplate nodeTemplate5;
        private Renvaren.Controls.AdvancedTree.TextCell textCell9;
        private Renvaren.Controls.AdvancedTree.NodeTemplate nodeTemplate6;
        private Renvaren.Controls.AdvancedTree.TextCell textCell10;
        private Renvaren.Controls.AdvancedTree.TextCell textCell11;
        private Renvaren.Controls.AdvancedTree.TextCell textCell12;
        private Renvaren.Controls.AdvancedTree.ButtonCell buttonCell2;
        private Renvaren.Controls.ScrollBar.VScrollBar ExplorerScrollbar;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Renvaren.Controls.AdvancedTree.Node node1 = new Renvaren.Controls.AdvancedTree.Node();
            Renvaren.Controls.AdvancedTree.Node node2 = new Renvaren.Controls.AdvancedTree.Node();
            Renvaren.Controls.AdvancedTree.Node node3 = new Renvaren.Controls.AdvancedTree.Node();
            Renvaren.Controls.AdvancedTree.Node node4 = new Renvaren.Controls.AdvancedTree.Node();
            Renvaren.Controls.AdvancedTree.Node node5 = new Renvaren.Controls.AdvancedTree.Node();
            Renvaren.Controls.AdvancedTree.Node node6 = new Renvaren.Controls.AdvancedTree.Node();
            this.mainToolbar = new Renvaren.Controls.CommonControls.ToolbarControl();
            this.tbBack = new Renvaren.Controls.CommonControls.ToolbarItem();
            this.tbKeyboard = new Renvaren.Controls.CommonControls.ToolbarItem();
            this.mainKeyboard = new Renvaren.Controls.KeyboardPro.KeyboardPro(this, this.components);
            this.ExplorerLetterBar = new Renvaren.Controls.ScrollBar.LetterBar();
            this.atTrack = new Renvaren.Controls.ScrollBar.ScrollBarTrack();
            this.dttNotSelected = new Renvaren.Controls.AdvancedTree.NodeTemplate();
            this.textCell1 = new Renvaren.Controls.AdvancedTree.TextCell();
            this.dttSelected = new Renvaren.Controls.AdvancedTree.NodeTemplate();
            this.textCell2 = new Renvaren.Controls.AdvancedTree.TextCell();
            this.dttCultivationNotSelected = new Renvaren.Controls.AdvancedTree.NodeTemplate();
            this.actAddIdent = new Renvaren.Controls.AdvancedTree.TextCell();
            this.actCultNo = new Renvaren.Controls.AdvancedTree.TextCell();
            this.actPlacename = new Renvaren.Controls.AdvancedTree.TextCell();
            this.actSelect = new Renvaren.Controls.AdvancedTree.ButtonCell();
            this.atThumb = new Renvaren.Controls.ScrollBar.ScrollBarThumb();
            this.nodeTemplate1 = new Renvaren.Controls.AdvancedTree.NodeTemplate();
            this.textCell3 = new Renvaren.Controls.AdvancedTree.TextCell();
            this.nodeTemplate2 = new Renvaren.Controls.AdvancedTree.NodeTemplate();
            this.textCell4 = new Renvaren.Controls.AdvancedTree.TextCell();
            this.nodeTemplate3 = new Renvaren.Controls.AdvancedTree.NodeTemplate();
            this.textCell5 = new Renvaren.Controls.AdvancedTree.TextCell();
            this.textCell6 = new Renvaren.Controls.AdvancedTree.TextCell();
            this.textCell7 = new Renvaren.Controls.AdvancedTree.TextCell();
            this.buttonCell1 = new Renvaren.Controls.AdvancedTree.ButtonCell();
            this.nodeTemplate4 = new Renvaren.Controls.AdvancedTree.NodeTemplate();
            this.textCell8 = new Renvaren.Controls.AdvancedTree.TextCell();
            this.nodeTemplate5 = new Renvaren.Controls.AdvancedTree.NodeTemplate();
            this.textCell9 = new Renvaren.Controls.AdvancedTree.TextCell();
            this.nodeTemplate6 = new Renvaren.Controls.AdvancedTree.NodeTemplate();
            this.textCell10 = new Renvaren.Controls.AdvancedTree.TextCell();
            this.textCell11 = new Renvaren.Controls.AdvancedTree.TextCell();
            this.textCell12 = new Renvaren.Controls.AdvancedTree.TextCell();
            this.buttonCell2 = new Renvaren.Controls.AdvancedTree.ButtonCell();
            this.ExplorerScrollbar = new Renvaren.Controls.ScrollBar.VScrollBar();
            this.atGenus = new Renvaren.Controls.AdvancedTree.AdvancedTree();
            this.tnGenus = new Renvaren.Controls.AdvancedTree.NodeTemplate();
            this.atcGenus = new Renvaren.Controls.AdvancedTree.TextCell();
            this.ntTaxonName = new Renvaren.Controls.AdvancedTree.NodeTemplate();
            this.textCell14 = new Renvaren.Controls.AdvancedTree.TextCell();
            this.ntSelectedTaxonName = new Renvaren.Controls.AdvancedTree.NodeTemplate();
            this.atsTaxonName = new Renvaren.Controls.AdvancedTree.TextCell();
            this.atbTaxonName = new Renvaren.Controls.AdvancedTree.ButtonCell();
            this.atGenus.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainToolbar
            // 
            this.mainToolbar.BackColor = System.Drawing.Color.Black;
            this.mainToolbar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mainToolbar.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mainToolbar.Items.Add(this.tbBack);
            this.mainToolbar.Items.Add(this.tbKeyboard);
            this.mainToolbar.ItemSpacing = 16;
            this.mainToolbar.Location = new System.Drawing.Point(0, 262);
            this.mainToolbar.Name = "mainToolbar";
            this.mainToolbar.Size = new System.Drawing.Size(240, 32);
            this.mainToolbar.TabIndex = 8;
            this.mainToolbar.ItemEntered += new System.EventHandler(this.mainToolbar_ItemEntered);
            // 
            // tbBack
            // 
            this.tbBack.CustomSize = new System.Drawing.Size(32, 32);
            this.tbBack.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbBack.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Custom;
            this.tbBack.Name = "tbBack";
            this.tbBack.StretchImage = true;
            this.tbBack.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.PushButtonOnce;
            // 
            // tbKeyboard
            // 
            this.tbKeyboard.CustomSize = new System.Drawing.Size(32, 32);
            this.tbKeyboard.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbKeyboard.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Custom;
            this.tbKeyboard.Name = "tbKeyboard";
            this.tbKeyboard.StretchImage = true;
            this.tbKeyboard.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.PushButtonOnce;
            // 
            // mainKeyboard
            // 
            this.mainKeyboard.PanelPlacement = Renvaren.Controls.KeyboardPro.PanelPlacementType.FixedInScreenBottom;
            this.mainKeyboard.TapNotification = "No Sound";
            // 
            // ExplorerLetterBar
            // 
            this.ExplorerLetterBar.BorderColor = System.Drawing.Color.White;
            this.ExplorerLetterBar.BorderStyle = Renvaren.Controls.ScrollBar.ScrollBarBorderStyle.None;
            this.ExplorerLetterBar.Color = System.Drawing.Color.White;
            this.ExplorerLetterBar.ForeColor = System.Drawing.Color.Silver;
            this.ExplorerLetterBar.HighlightColor = System.Drawing.Color.Black;
            this.ExplorerLetterBar.IndexToValue += new Renvaren.Controls.ScrollBar.ScrollBarExtensionBase.ValueIndexConversionHandler(this.ExplorerLetterBar_IndexToValue);
            this.ExplorerLetterBar.ValueToIndex += new Renvaren.Controls.ScrollBar.ScrollBarExtensionBase.ValueIndexConversionHandler(this.ExplorerLetterBar_ValueToIndex);
            // 
            // atTrack
            // 
            this.atTrack.BorderStyle = Renvaren.Controls.ScrollBar.ScrollBarBorderStyle.None;
            // 
            // dttNotSelected
            // 
            this.dttNotSelected.CellTemplates.Add(this.textCell1);
            this.dttNotSelected.GradientBackColor = new Renvaren.Controls.AdvancedTree.GradientColor(System.Drawing.SystemColors.ControlLightLight, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Renvaren.Controls.AdvancedTree.FillDirection.BottomToTop);
            this.dttNotSelected.Height = 24;
            this.dttNotSelected.Name = "dttNotSelected";
            // 
            // textCell1
            // 
            this.textCell1.CellSource.ColumnIndex = 1;
            this.textCell1.DesignName = "textCell1";
            this.textCell1.Location = new System.Drawing.Point(0, 0);
            this.textCell1.Name = "atcFirstColumn";
            this.textCell1.Size = new System.Drawing.Size(-1, 24);
            this.textCell1.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            // 
            // dttSelected
            // 
            this.dttSelected.BackColor = System.Drawing.SystemColors.Highlight;
            this.dttSelected.CellTemplates.Add(this.textCell2);
            this.dttSelected.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.dttSelected.GradientBackColor = new Renvaren.Controls.AdvancedTree.GradientColor(System.Drawing.SystemColors.ControlLightLight, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Renvaren.Controls.AdvancedTree.FillDirection.BottomToTop);
            this.dttSelected.Height = 24;
            this.dttSelected.Name = "dttSelected";
            // 
            // textCell2
            // 
            this.textCell2.CellSource.ColumnIndex = 1;
            this.textCell2.DesignName = "textCell2";
            this.textCell2.Location = new System.Drawing.Point(0, 0);
            this.textCell2.Name = "atcFirstColumnSelected";
            this.textCell2.Size = new System.Drawing.Size(-1, 24);
            this.textCell2.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            // 
            // dttCultivationNotSelected
            // 
            this.dttCultivationNotSelected.CellTemplates.Add(this.actAddIdent);
            this.dttCultivationNotSelected.CellTemplates.Add(this.actCultNo);
            this.dttCultivationNotSelected.CellTemplates.Add(this.actPlacename);
            this.dttCultivationNotSelected.CellTemplates.Add(this.actSelect);
            this.dttCultivationNotSelected.GradientBackColor = new Renvaren.Controls.AdvancedTree.GradientColor(System.Drawing.SystemColors.ControlLightLight, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Renvaren.Controls.AdvancedTree.FillDirection.BottomToTop);
            this.dttCultivationNotSelected.Height = 36;
            this.dttCultivationNotSelected.Name = "dttCultivationNotSelected";
            // 
            // actAddIdent
            // 
            this.actAddIdent.CellSource.ColumnIndex = 0;
            this.actAddIdent.DesignName = "actAddIdent";
            this.actAddIdent.Location = new System.Drawing.Point(0, 0);
            this.actAddIdent.Name = "actAddIdent";
            this.actAddIdent.Size = new System.Drawing.Size(159, 18);
            this.actAddIdent.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            // 
            // actCultNo
            // 
            this.actCultNo.Alignment = Renvaren.Controls.AdvancedTree.Alignment.MiddleRight;
            this.actCultNo.CellSource.ColumnIndex = 1;
            this.actCultNo.DesignName = "actCultNo";
            this.actCultNo.Location = new System.Drawing.Point(0, 0);
            this.actCultNo.Name = "actCultNo";
            this.actCultNo.Size = new System.Drawing.Size(159, 18);
            this.actCultNo.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.actCultNo.Visible = false;
            // 
            // actPlacename
            // 
            this.actPlacename.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.actPlacename.AutoHeight = true;
            this.actPlacename.CellSource.ColumnIndex = 2;
            this.actPlacename.DesignName = "actPlacename";
            this.actPlacename.Location = new System.Drawing.Point(0, 18);
            this.actPlacename.Name = "actPlacename";
            this.actPlacename.Size = new System.Drawing.Size(159, 18);
            this.actPlacename.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // actSelect
            // 
            this.actSelect.BorderColor = System.Drawing.Color.Transparent;
            this.actSelect.DesignName = "actSelect";
            this.actSelect.Location = new System.Drawing.Point(160, 0);
            this.actSelect.Name = "actSelect";
            this.actSelect.PressedBackColor = System.Drawing.Color.Transparent;
            this.actSelect.PressedBorderColor = System.Drawing.Color.Transparent;
            this.actSelect.Size = new System.Drawing.Size(25, 36);
            this.actSelect.TransparentColor = System.Drawing.Color.White;
            // 
            // atThumb
            // 
            this.atThumb.BorderStyle = Renvaren.Controls.ScrollBar.ScrollBarBorderStyle.Solid;
            this.atThumb.Color = System.Drawing.Color.Black;
            this.atThumb.GradientColor = new Renvaren.Controls.ScrollBar.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Black, System.Drawing.Color.Black, System.Drawing.Color.Transparent, 30, 70, Renvaren.Controls.ScrollBar.FillDirection.BottomToTop);
            this.atThumb.GripStyle = Renvaren.Controls.ScrollBar.ScrollBarThumb.ScrollBarThumbGripStyle.None;
            // 
            // nodeTemplate1
            // 
            this.nodeTemplate1.CellTemplates.Add(this.textCell3);
            this.nodeTemplate1.GradientBackColor = new Renvaren.Controls.AdvancedTree.GradientColor(System.Drawing.SystemColors.ControlLightLight, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Renvaren.Controls.AdvancedTree.FillDirection.BottomToTop);
            this.nodeTemplate1.Height = 24;
            this.nodeTemplate1.Name = "nodeTemplate1";
            // 
            // textCell3
            // 
            this.textCell3.CellSource.ColumnIndex = 1;
            this.textCell3.DesignName = "textCell3";
            this.textCell3.Location = new System.Drawing.Point(0, 0);
            this.textCell3.Name = "atcFirstColumn";
            this.textCell3.Size = new System.Drawing.Size(-1, 24);
            this.textCell3.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            // 
            // nodeTemplate2
            // 
            this.nodeTemplate2.BackColor = System.Drawing.SystemColors.Highlight;
            this.nodeTemplate2.CellTemplates.Add(this.textCell4);
            this.nodeTemplate2.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.nodeTemplate2.GradientBackColor = new Renvaren.Controls.AdvancedTree.GradientColor(System.Drawing.SystemColors.ControlLightLight, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Renvaren.Controls.AdvancedTree.FillDirection.BottomToTop);
            this.nodeTemplate2.Height = 24;
            this.nodeTemplate2.Name = "nodeTemplate2";
            // 
            // textCell4
            // 
            this.textCell4.CellSource.ColumnIndex = 1;
            this.textCell4.DesignName = "textCell4";
            this.textCell4.Location = new System.Drawing.Point(0, 0);
            this.textCell4.Name = "atcFirstColumnSelected";
            this.textCell4.Size = new System.Drawing.Size(-1, 24);
            this.textCell4.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            // 
            // nodeTemplate3
            // 
            this.nodeTemplate3.CellTemplates.Add(this.textCell5);
            this.nodeTemplate3.CellTemplates.Add(this.textCell6);
            this.nodeTemplate3.CellTemplates.Add(this.textCell7);
            this.nodeTemplate3.CellTemplates.Add(this.buttonCell1);
            this.nodeTemplate3.GradientBackColor = new Renvaren.Controls.AdvancedTree.GradientColor(System.Drawing.SystemColors.ControlLightLight, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Renvaren.Controls.AdvancedTree.FillDirection.BottomToTop);
            this.nodeTemplate3.Height = 36;
            this.nodeTemplate3.Name = "nodeTemplate3";
            // 
            // textCell5
            // 
            this.textCell5.CellSource.ColumnIndex = 0;
            this.textCell5.DesignName = "textCell5";
            this.textCell5.Location = new System.Drawing.Point(0, 0);
            this.textCell5.Name = "actAddIdent";
            this.textCell5.Size = new System.Drawing.Size(159, 18);
            this.textCell5.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            // 
            // textCell6
            // 
            this.textCell6.Alignment = Renvaren.Controls.AdvancedTree.Alignment.MiddleRight;
            this.textCell6.CellSource.ColumnIndex = 1;
            this.textCell6.DesignName = "textCell6";
            this.textCell6.Location = new System.Drawing.Point(0, 0);
            this.textCell6.Name = "actCultNo";
            this.textCell6.Size = new System.Drawing.Size(159, 18);
            this.textCell6.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.textCell6.Visible = false;
            // 
            // textCell7
            // 
            this.textCell7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell7.AutoHeight = true;
            this.textCell7.CellSource.ColumnIndex = 2;
            this.textCell7.DesignName = "textCell7";
            this.textCell7.Location = new System.Drawing.Point(0, 18);
            this.textCell7.Name = "actPlacename";
            this.textCell7.Size = new System.Drawing.Size(159, 18);
            this.textCell7.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // buttonCell1
            // 
            this.buttonCell1.BorderColor = System.Drawing.Color.Transparent;
            this.buttonCell1.DesignName = "buttonCell1";
            this.buttonCell1.Location = new System.Drawing.Point(160, 0);
            this.buttonCell1.Name = "actSelect";
            this.buttonCell1.PressedBackColor = System.Drawing.Color.Transparent;
            this.buttonCell1.PressedBorderColor = System.Drawing.Color.Transparent;
            this.buttonCell1.Size = new System.Drawing.Size(25, 36);
            this.buttonCell1.TransparentColor = System.Drawing.Color.White;
            // 
            // nodeTemplate4
            // 
            this.nodeTemplate4.CellTemplates.Add(this.textCell8);
            this.nodeTemplate4.GradientBackColor = new Renvaren.Controls.AdvancedTree.GradientColor(System.Drawing.SystemColors.ControlLightLight, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Renvaren.Controls.AdvancedTree.FillDirection.BottomToTop);
            this.nodeTemplate4.Height = 24;
            this.nodeTemplate4.Name = "nodeTemplate4";
            // 
            // textCell8
            // 
            this.textCell8.CellSource.ColumnIndex = 1;
            this.textCell8.DesignName = "textCell8";
            this.textCell8.Location = new System.Drawing.Point(0, 0);
            this.textCell8.Name = "atcFirstColumn";
            this.textCell8.Size = new System.Drawing.Size(-1, 24);
            this.textCell8.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            // 
            // nodeTemplate5
            // 
            this.nodeTemplate5.BackColor = System.Drawing.SystemColors.Highlight;
            this.nodeTemplate5.CellTemplates.Add(this.textCell9);
            this.nodeTemplate5.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.nodeTemplate5.GradientBackColor = new Renvaren.Controls.AdvancedTree.GradientColor(System.Drawing.SystemColors.ControlLightLight, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Renvaren.Controls.AdvancedTree.FillDirection.BottomToTop);
            this.nodeTemplate5.Height = 24;
            this.nodeTemplate5.Name = "nodeTemplate5";
            // 
            // textCell9
            // 
            this.textCell9.CellSource.ColumnIndex = 1;
            this.textCell9.DesignName = "textCell9";
            this.textCell9.Location = new System.Drawing.Point(0, 0);
            this.textCell9.Name = "atcFirstColumnSelected";
            this.textCell9.Size = new System.Drawing.Size(-1, 24);
            this.textCell9.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            // 
            // nodeTemplate6
            // 
            this.nodeTemplate6.CellTemplates.Add(this.textCell10);
            this.nodeTemplate6.CellTemplates.Add(this.textCell11);
            this.nodeTemplate6.CellTemplates.Add(this.textCell12);
            this.nodeTemplate6.CellTemplates.Add(this.buttonCell2);
            this.nodeTemplate6.GradientBackColor = new Renvaren.Controls.AdvancedTree.GradientColor(System.Drawing.SystemColors.ControlLightLight, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Renvaren.Controls.AdvancedTree.FillDirection.BottomToTop);
            this.nodeTemplate6.Height = 36;
            this.nodeTemplate6.Name = "nodeTemplate6";
            // 
            // textCell10
            // 
            this.textCell10.CellSource.ColumnIndex = 0;
            this.textCell10.DesignName = "textCell10";
            this.textCell10.Location = new System.Drawing.Point(0, 0);
            this.textCell10.Name = "actAddIdent";
            this.textCell10.Size = new System.Drawing.Size(159, 18);
            this.textCell10.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            // 
            // textCell11
            // 
            this.textCell11.Alignment = Renvaren.Controls.AdvancedTree.Alignment.MiddleRight;
            this.textCell11.CellSource.ColumnIndex = 1;
            this.textCell11.DesignName = "textCell11";
            this.textCell11.Location = new System.Drawing.Point(0, 0);
            this.textCell11.Name = "actCultNo";
            this.textCell11.Size = new System.Drawing.Size(159, 18);
            this.textCell11.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.textCell11.Visible = false;
            // 
            // textCell12
            // 
            this.textCell12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textCell12.AutoHeight = true;
            this.textCell12.CellSource.ColumnIndex = 2;
            this.textCell12.DesignName = "textCell12";
            this.textCell12.Location = new System.Drawing.Point(0, 18);
            this.textCell12.Name = "actPlacename";
            this.textCell12.Size = new System.Drawing.Size(159, 18);
            this.textCell12.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            // 
            // buttonCell2
            // 
            this.buttonCell2.BorderColor = System.Drawing.Color.Transparent;
            this.buttonCell2.DesignName = "buttonCell2";
            this.buttonCell2.Location = new System.Drawing.Point(160, 0);
            this.buttonCell2.Name = "actSelect";
            this.buttonCell2.PressedBackColor = System.Drawing.Color.Transparent;
            this.buttonCell2.PressedBorderColor = System.Drawing.Color.Transparent;
            this.buttonCell2.Size = new System.Drawing.Size(25, 36);
            this.buttonCell2.TransparentColor = System.Drawing.Color.White;
            // 
            // ExplorerScrollbar
            // 
            this.ExplorerScrollbar.ArrowButtonsLayout = Renvaren.Controls.ScrollBar.ScrollBarArrowButtonsLayout.TopLeftBottomRight;
            this.ExplorerScrollbar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ExplorerScrollbar.Extension = this.ExplorerLetterBar;
            this.ExplorerScrollbar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.ExplorerScrollbar.HighTrack = this.atTrack;
            this.ExplorerScrollbar.HighTrackDisabled = this.atTrack;
            this.ExplorerScrollbar.HighTrackHighlight = this.atTrack;
            this.ExplorerScrollbar.LargeChange = 50;
            this.ExplorerScrollbar.Location = new System.Drawing.Point(222, 0);
            this.ExplorerScrollbar.LowTrack = this.atTrack;
            this.ExplorerScrollbar.LowTrackDisabled = this.atTrack;
            this.ExplorerScrollbar.LowTrackHighlight = this.atTrack;
            this.ExplorerScrollbar.Maximum = 49;
            this.ExplorerScrollbar.Name = "ExplorerScrollbar";
            this.ExplorerScrollbar.Size = new System.Drawing.Size(18, 262);
            this.ExplorerScrollbar.SmallChange = 16;
            this.ExplorerScrollbar.TabIndex = 3;
            this.ExplorerScrollbar.TabStop = false;
            this.ExplorerScrollbar.Thumb = this.atThumb;
            this.ExplorerScrollbar.ThumbDisabled = this.atThumb;
            this.ExplorerScrollbar.ThumbHighlight = this.atThumb;
            // 
            // atGenus
            // 
            this.atGenus.Controls.Add(this.ExplorerScrollbar);
            this.atGenus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.atGenus.GridColor = System.Drawing.Color.Gainsboro;
            this.atGenus.KeyNavigation = true;
            this.atGenus.LevelIndentation = 6;
            this.atGenus.Location = new System.Drawing.Point(0, 0);
            this.atGenus.Name = "atGenus";
            node1.SelectedTemplateIndex = 1;
            node1.StringData = new string[] {
        "A",
        "Acaena caesiigluaca"};
            node1.TemplateIndex = 1;
            node2.SelectedTemplateIndex = 1;
            node2.StringData = new string[] {
        "A",
        "Acaena saccaticupula \'Blue Haze\'"};
            node2.TemplateIndex = 1;
            node3.Nodes.Add(node1);
            node3.Nodes.Add(node2);
            node3.StringData = new string[] {
        "A",
        "Acaena"};
            node4.SelectedTemplateIndex = 1;
            node4.StringData = new string[] {
        "A",
        "Aconitum lycoctonum subsp. moldavicum"};
            node4.TemplateIndex = 1;
            node5.SelectedTemplateIndex = 1;
            node5.StringData = new string[] {
        "A",
        "Aconitum lycoctonum subsp. septentrionale"};
            node5.TemplateIndex = 1;
            node6.Nodes.Add(node4);
            node6.Nodes.Add(node5);
            node6.StringData = new string[] {
        "A",
        "Aconitum"};
            this.atGenus.Nodes.Add(node3);
            this.atGenus.Nodes.Add(node6);
            this.atGenus.PlusMinusSize = new System.Drawing.Size(23, 23);
            this.atGenus.ScrollBar = this.ExplorerScrollbar;
            this.atGenus.ScrollbarWidth = 18;
            this.atGenus.Size = new System.Drawing.Size(240, 262);
            this.atGenus.TabIndex = 9;
            this.atGenus.Templates.Add(this.tnGenus);
            this.atGenus.Templates.Add(this.ntTaxonName);
            this.atGenus.Templates.Add(this.ntSelectedTaxonName);
            this.atGenus.TouchScrolling = true;
            this.atGenus.ButtonClick += new Renvaren.Controls.AdvancedTree.ButtonEventHandler(this.atGenus_ButtonClick);
            this.atGenus.BeforeExpand += new Renvaren.Controls.AdvancedTree.NodeCancelEventHandler(this.atGenus_BeforeExpand);
            this.atGenus.CellClick += new Renvaren.Controls.AdvancedTree.CellEventHandler(this.atGenus_CellClick);
            // 
            // tnGenus
            // 
            this.tnGenus.CellTemplates.Add(this.atcGenus);
            this.tnGenus.GradientBackColor = new Renvaren.Controls.AdvancedTree.GradientColor(System.Drawing.SystemColors.ControlLightLight, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Renvaren.Controls.AdvancedTree.FillDirection.BottomToTop);
            this.tnGenus.Height = 24;
            this.tnGenus.Name = "tnGenus";
            // 
            // atcGenus
            // 
            this.atcGenus.CellSource.ColumnIndex = 1;
            this.atcGenus.DesignName = "atcGenus";
            this.atcGenus.Location = new System.Drawing.Point(0, 0);
            this.atcGenus.Name = "atcGenus";
            this.atcGenus.Size = new System.Drawing.Size(-1, 24);
            this.atcGenus.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            // 
            // ntTaxonName
            // 
            this.ntTaxonName.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ntTaxonName.CellTemplates.Add(this.textCell14);
            this.ntTaxonName.GradientBackColor = new Renvaren.Controls.AdvancedTree.GradientColor(System.Drawing.SystemColors.ControlLightLight, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Renvaren.Controls.AdvancedTree.FillDirection.BottomToTop);
            this.ntTaxonName.Height = 48;
            this.ntTaxonName.Name = "ntTaxonName";
            // 
            // textCell14
            // 
            this.textCell14.CellSource.ColumnIndex = 1;
            this.textCell14.DesignName = "textCell14";
            this.textCell14.Location = new System.Drawing.Point(0, 0);
            this.textCell14.Name = "atcTaxonName";
            this.textCell14.Size = new System.Drawing.Size(180, 48);
            this.textCell14.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            // 
            // ntSelectedTaxonName
            // 
            this.ntSelectedTaxonName.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ntSelectedTaxonName.CellTemplates.Add(this.atsTaxonName);
            this.ntSelectedTaxonName.CellTemplates.Add(this.atbTaxonName);
            this.ntSelectedTaxonName.GradientBackColor = new Renvaren.Controls.AdvancedTree.GradientColor(System.Drawing.SystemColors.ControlLightLight, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Renvaren.Controls.AdvancedTree.FillDirection.BottomToTop);
            this.ntSelectedTaxonName.Height = 48;
            this.ntSelectedTaxonName.Name = "ntSelectedTaxonName";
            // 
            // atsTaxonName
            // 
            this.atsTaxonName.CellSource.ColumnIndex = 1;
            this.atsTaxonName.DesignName = "atsTaxonName";
            this.atsTaxonName.Location = new System.Drawing.Point(0, 0);
            this.atsTaxonName.Name = "atsTaxonName";
            this.atsTaxonName.Size = new System.Drawing.Size(175, 48);
            this.atsTaxonName.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            // 
            // atbTaxonName
            // 
            this.atbTaxonName.BorderColor = System.Drawing.Color.Transparent;
            this.atbTaxonName.DesignName = "atbTaxonName";
            this.atbTaxonName.Location = new System.Drawing.Point(165, 0);
            this.atbTaxonName.PressedBackColor = System.Drawing.Color.Transparent;
            this.atbTaxonName.PressedBorderColor = System.Drawing.Color.Transparent;
            this.atbTaxonName.Size = new System.Drawing.Size(24, 48);
            // 
            // dlgTaxon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.atGenus);
            this.Controls.Add(this.mainToolbar);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "dlgTaxon";
            this.Text = "IrisBG Mobile";
            this.Load += new System.EventHandler(this.dlgTaxon_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dlgTaxon_KeyDown);
            this.atGenus.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


        private Renvaren.Controls.AdvancedTree.AdvancedTree atGenus;
        private Renvaren.Controls.AdvancedTree.NodeTemplate tnGenus;
        private Renvaren.Controls.AdvancedTree.TextCell atcGenus;
        private Renvaren.Controls.AdvancedTree.NodeTemplate ntTaxonName;
        private Renvaren.Controls.AdvancedTree.TextCell textCell14;
        private Renvaren.Controls.AdvancedTree.NodeTemplate ntSelectedTaxonName;
        private Renvaren.Controls.AdvancedTree.TextCell atsTaxonName;
        private Renvaren.Controls.AdvancedTree.ButtonCell atbTaxonName;





    }
}
