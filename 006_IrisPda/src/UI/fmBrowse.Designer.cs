/*
 * Builds the five-tab screen, keypad layouts, lists, tree and toolbar, and wires their events.
 */
using System;
using System.Text;
using CslaCE;
using System.Windows.Forms;
using System.Drawing;

namespace IrisPda.UI
{
    public partial class fmBrowse : Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Renvaren.Controls.Keyboard.Layout layout1 = new Renvaren.Controls.Keyboard.Layout();
            Renvaren.Controls.Keyboard.Layout layout2 = new Renvaren.Controls.Keyboard.Layout();
            Renvaren.Controls.Keyboard.Layout layout3 = new Renvaren.Controls.Keyboard.Layout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IrisPda.UI.fmBrowse));
            Renvaren.Controls.AdvancedTree.Node node1 = new Renvaren.Controls.AdvancedTree.Node();
            Renvaren.Controls.AdvancedTree.Node node2 = new Renvaren.Controls.AdvancedTree.Node();
            Renvaren.Controls.AdvancedTree.Node node3 = new Renvaren.Controls.AdvancedTree.Node();
            Renvaren.Controls.AdvancedTree.Node node4 = new Renvaren.Controls.AdvancedTree.Node();
            this.keyDescriptor1 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            this.keyDescriptor2 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            this.keyDescriptor3 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            this.keyDescriptor4 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            this.keyDescriptor5 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            this.keyDescriptor6 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            this.keyDescriptor7 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            this.keyDescriptor8 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            this.keyDescriptor9 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            this.keyDescriptor10 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            this.keyDescriptor11 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            this.keyDescriptor12 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            this.keyDescriptor13 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            this.keyDescriptor14 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            this.keyDescriptor15 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            this.keyDescriptor16 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            this.keyDescriptor17 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            this.keyDescriptor18 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            this.keyDescriptor19 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            this.keyDescriptor20 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            this.keyDescriptor21 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            this.keyDescriptor22 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            this.keyDescriptor23 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            this.keyDescriptor24 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            this.keyDescriptor25 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            this.keyDescriptor26 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            this.keyDescriptor27 = new Renvaren.Controls.Keyboard.KeyDescriptor();
            this.dttNotSelected = new Renvaren.Controls.AdvancedTree.NodeTemplate();
            this.textCell1 = new Renvaren.Controls.AdvancedTree.TextCell();
            this.dttSelected = new Renvaren.Controls.AdvancedTree.NodeTemplate();
            this.textCell2 = new Renvaren.Controls.AdvancedTree.TextCell();
            this.dttCultivationNotSelected = new Renvaren.Controls.AdvancedTree.NodeTemplate();
            this.actAddIdent = new Renvaren.Controls.AdvancedTree.TextCell();
            this.actCultNo = new Renvaren.Controls.AdvancedTree.TextCell();
            this.actPlacename = new Renvaren.Controls.AdvancedTree.TextCell();
            this.actSelect = new Renvaren.Controls.AdvancedTree.ButtonCell();
            this.rowTemplate1 = new Renvaren.Controls.AdvancedList.RowTemplate();
            this.srAccident = new Renvaren.Controls.AdvancedList.TextCell();
            this.srCultno = new Renvaren.Controls.AdvancedList.TextCell();
            this.srCultPlaceName = new Renvaren.Controls.AdvancedList.TextCell();
            this.srSelect = new Renvaren.Controls.AdvancedList.ButtonCell();
            this.srTaxonNameFix = new Renvaren.Controls.AdvancedList.TextCell();
            this.srTaxonName = new Renvaren.Controls.AdvancedList.TextCell();
            this.rowTemplate2 = new Renvaren.Controls.AdvancedList.RowTemplate();
            this.rcAccident = new Renvaren.Controls.AdvancedList.TextCell();
            this.rcModifiedDate = new Renvaren.Controls.AdvancedList.TextCell();
            this.textCell10 = new Renvaren.Controls.AdvancedList.TextCell();
            this.rcCultno = new Renvaren.Controls.AdvancedList.TextCell();
            this.rcSelect = new Renvaren.Controls.AdvancedList.ButtonCell();
            this.rcTaxonNameFix = new Renvaren.Controls.AdvancedList.TextCell();
            this.rcTaxonName = new Renvaren.Controls.AdvancedList.TextCell();
            this.dvsTaxonName = new Renvaren.Controls.DetailView.ItemTextBox();
            this.pnlLookupKeybrd = new System.Windows.Forms.Panel();
            this.mnuContext = new System.Windows.Forms.ContextMenu();
            this.mnuHelp = new System.Windows.Forms.MenuItem();
            this.keybSearch = new Renvaren.Controls.Keyboard.CustomKeyboard();
            this.cbStatusUpdateMode = new Renvaren.Controls.CommonControls.TouchCheckBox();
            this.cbSearchByItemNo = new Renvaren.Controls.CommonControls.TouchCheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.alSearch = new Renvaren.Controls.AdvancedList.AdvancedList();
            this.dvSearch = new Renvaren.Controls.DetailView.DetailView();
            this.dvsAccessionNo = new Renvaren.Controls.DetailView.ItemTextBox();
            this.dvsaFamily = new Renvaren.Controls.DetailView.ItemAdvancedComboBox();
            this.SIZE14 = new Renvaren.Controls.AdvancedComboBox.ItemTemplate();
            this.textCell4 = new Renvaren.Controls.AdvancedComboBox.TextCell();
            this.SIZE12 = new Renvaren.Controls.AdvancedComboBox.ItemTemplate();
            this.textCell5 = new Renvaren.Controls.AdvancedComboBox.TextCell();
            this.dvsaGenus = new Renvaren.Controls.DetailView.ItemAdvancedComboBox();
            this.SIZEG14 = new Renvaren.Controls.AdvancedComboBox.ItemTemplate();
            this.textCell6 = new Renvaren.Controls.AdvancedComboBox.TextCell();
            this.SIZEG12 = new Renvaren.Controls.AdvancedComboBox.ItemTemplate();
            this.textCell7 = new Renvaren.Controls.AdvancedComboBox.TextCell();
            this.dvsaCultPlace = new Renvaren.Controls.DetailView.ItemAdvancedComboBox();
            this.SIZEC14 = new Renvaren.Controls.AdvancedComboBox.ItemTemplate();
            this.textCell12 = new Renvaren.Controls.AdvancedComboBox.TextCell();
            this.textCell14 = new Renvaren.Controls.AdvancedComboBox.TextCell();
            this.SIZEC12 = new Renvaren.Controls.AdvancedComboBox.ItemTemplate();
            this.textCell13 = new Renvaren.Controls.AdvancedComboBox.TextCell();
            this.SIZEC14A = new Renvaren.Controls.AdvancedComboBox.ItemTemplate();
            this.textCell15 = new Renvaren.Controls.AdvancedComboBox.TextCell();
            this.textCell16 = new Renvaren.Controls.AdvancedComboBox.TextCell();
            this.dvsSearchFor = new Renvaren.Controls.DetailView.ItemComboBox();
            this.atGenus = new Renvaren.Controls.AdvancedTree.AdvancedTree();
            this.ExplorerScrollbar = new Renvaren.Controls.ScrollBar.VScrollBar();
            this.ExplorerLetterBar = new Renvaren.Controls.ScrollBar.LetterBar();
            this.atTrack = new Renvaren.Controls.ScrollBar.ScrollBarTrack();
            this.atThumb = new Renvaren.Controls.ScrollBar.ScrollBarThumb();
            this.edtGenusSearch = new System.Windows.Forms.TextBox();
            this.alHistory = new Renvaren.Controls.AdvancedList.AdvancedList();
            this.rtcMain = new Renvaren.Controls.CommonControls.TabControl();
            this.rtpLookup = new Renvaren.Controls.CommonControls.TabPage();
            this.pnlEdit = new System.Windows.Forms.Panel();
            this.edtAccSearch = new Renvaren.Controls.CommonControls.TouchTextBox();
            this.rtpSearch = new Renvaren.Controls.CommonControls.TabPage();
            this.rtpExplore = new Renvaren.Controls.CommonControls.TabPage();
            this.rtpMap = new Renvaren.Controls.CommonControls.TabPage();
            this.splMap = new System.Windows.Forms.Splitter();
            this.pnlMap = new System.Windows.Forms.Panel();
            this.alSearchMap = new Renvaren.Controls.AdvancedList.AdvancedList();
            this.rowTemplate3 = new Renvaren.Controls.AdvancedList.RowTemplate();
            this.srmAccident = new Renvaren.Controls.AdvancedList.TextCell();
            this.srmCultno = new Renvaren.Controls.AdvancedList.TextCell();
            this.srmCultPlaceName = new Renvaren.Controls.AdvancedList.TextCell();
            this.srmSelect = new Renvaren.Controls.AdvancedList.ButtonCell();
            this.rtpHistory = new Renvaren.Controls.CommonControls.TabPage();
            this.srmTaxonName = new Renvaren.Controls.AdvancedList.TextCell();
            this.mainToolbar = new Renvaren.Controls.CommonControls.ToolbarControl();
            this.tbBack = new Renvaren.Controls.CommonControls.ToolbarItem();
            this.tbKeyboard = new Renvaren.Controls.CommonControls.ToolbarItem();
            this.tbClear = new Renvaren.Controls.CommonControls.ToolbarItem();
            this.tbQrCode = new Renvaren.Controls.CommonControls.ToolbarItem();
            this.tbAdd = new Renvaren.Controls.CommonControls.ToolbarItem();
            this.tbSearch = new Renvaren.Controls.CommonControls.ToolbarItem();
            this.tbOpenmap = new Renvaren.Controls.CommonControls.ToolbarItem();
            this.tbPrev = new Renvaren.Controls.CommonControls.ToolbarItem();
            this.tbNext = new Renvaren.Controls.CommonControls.ToolbarItem();
            this.tbZoomin = new Renvaren.Controls.CommonControls.ToolbarItem();
            this.tbZoomout = new Renvaren.Controls.CommonControls.ToolbarItem();
            this.mainKeyboard = new Renvaren.Controls.KeyboardPro.KeyboardPro(this, this.components);
            this.mnuAdvComboboxMenu = new System.Windows.Forms.ContextMenu();
            this.mnuAdvComboCancel = new System.Windows.Forms.MenuItem();
            this.pnlKeyboard = new System.Windows.Forms.Panel();
            this.pnlLookupKeybrd.SuspendLayout();
            this.atGenus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rtcMain)).BeginInit();
            this.rtcMain.SuspendLayout();
            this.rtpLookup.SuspendLayout();
            this.pnlEdit.SuspendLayout();
            this.rtpSearch.SuspendLayout();
            this.rtpExplore.SuspendLayout();
            this.rtpMap.SuspendLayout();
            this.rtpHistory.SuspendLayout();
            this.SuspendLayout();
            // 
            // keyDescriptor1
            // 
            this.keyDescriptor1.Bounds = new System.Drawing.Rectangle(0, 0, 32, 32);
            this.keyDescriptor1.DisabledGradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor1.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor1.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor1.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGreen, System.Drawing.Color.ForestGreen, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor1.KeyText = "7";
            this.keyDescriptor1.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            this.keyDescriptor1.Name = "kd7";
            this.keyDescriptor1.SelectedForeColor = System.Drawing.Color.Yellow;
            this.keyDescriptor1.Text = "7";
            this.keyDescriptor1.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyDescriptor2
            // 
            this.keyDescriptor2.Bounds = new System.Drawing.Rectangle(34, 0, 32, 32);
            this.keyDescriptor2.DisabledGradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor2.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor2.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor2.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGreen, System.Drawing.Color.ForestGreen, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor2.KeyText = "8";
            this.keyDescriptor2.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            this.keyDescriptor2.Name = "kd8";
            this.keyDescriptor2.SelectedForeColor = System.Drawing.Color.Yellow;
            this.keyDescriptor2.Text = "8";
            this.keyDescriptor2.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyDescriptor3
            // 
            this.keyDescriptor3.Bounds = new System.Drawing.Rectangle(68, 0, 32, 32);
            this.keyDescriptor3.DisabledGradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor3.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor3.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor3.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGreen, System.Drawing.Color.ForestGreen, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor3.KeyText = "9";
            this.keyDescriptor3.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            this.keyDescriptor3.Name = "kd9";
            this.keyDescriptor3.SelectedForeColor = System.Drawing.Color.Yellow;
            this.keyDescriptor3.Text = "9";
            this.keyDescriptor3.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyDescriptor4
            // 
            this.keyDescriptor4.Bounds = new System.Drawing.Rectangle(102, 0, 32, 32);
            this.keyDescriptor4.DisabledGradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor4.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor4.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor4.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.SandyBrown, System.Drawing.Color.SaddleBrown, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor4.KeyText = "*";
            this.keyDescriptor4.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            this.keyDescriptor4.Name = "kdAsterix";
            this.keyDescriptor4.SelectedForeColor = System.Drawing.Color.Yellow;
            this.keyDescriptor4.Text = "*";
            this.keyDescriptor4.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyDescriptor5
            // 
            this.keyDescriptor5.Bounds = new System.Drawing.Rectangle(0, 34, 32, 32);
            this.keyDescriptor5.DisabledGradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor5.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor5.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor5.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGreen, System.Drawing.Color.ForestGreen, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor5.KeyText = "4";
            this.keyDescriptor5.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            this.keyDescriptor5.Name = "kd4";
            this.keyDescriptor5.SelectedForeColor = System.Drawing.Color.Yellow;
            this.keyDescriptor5.Text = "4";
            this.keyDescriptor5.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyDescriptor6
            // 
            this.keyDescriptor6.Bounds = new System.Drawing.Rectangle(34, 34, 32, 32);
            this.keyDescriptor6.DisabledGradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor6.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor6.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor6.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGreen, System.Drawing.Color.ForestGreen, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor6.KeyText = "5";
            this.keyDescriptor6.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            this.keyDescriptor6.Name = "kd5";
            this.keyDescriptor6.SelectedForeColor = System.Drawing.Color.Yellow;
            this.keyDescriptor6.Text = "5";
            this.keyDescriptor6.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyDescriptor7
            // 
            this.keyDescriptor7.Bounds = new System.Drawing.Rectangle(68, 34, 32, 32);
            this.keyDescriptor7.DisabledGradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor7.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor7.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor7.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGreen, System.Drawing.Color.ForestGreen, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor7.KeyText = "6";
            this.keyDescriptor7.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            this.keyDescriptor7.Name = "kd6";
            this.keyDescriptor7.SelectedForeColor = System.Drawing.Color.Yellow;
            this.keyDescriptor7.Text = "6";
            this.keyDescriptor7.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyDescriptor8
            // 
            this.keyDescriptor8.Bounds = new System.Drawing.Rectangle(102, 34, 32, 32);
            this.keyDescriptor8.DisabledGradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor8.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor8.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor8.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.SandyBrown, System.Drawing.Color.SaddleBrown, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor8.KeyText = "?";
            this.keyDescriptor8.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            this.keyDescriptor8.Name = "kdQuestion";
            this.keyDescriptor8.SelectedForeColor = System.Drawing.Color.Yellow;
            this.keyDescriptor8.Text = "?";
            this.keyDescriptor8.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyDescriptor9
            // 
            this.keyDescriptor9.Bounds = new System.Drawing.Rectangle(0, 68, 32, 32);
            this.keyDescriptor9.DisabledGradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor9.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor9.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor9.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGreen, System.Drawing.Color.ForestGreen, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor9.KeyText = "1";
            this.keyDescriptor9.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            this.keyDescriptor9.Name = "kd1";
            this.keyDescriptor9.SelectedForeColor = System.Drawing.Color.Yellow;
            this.keyDescriptor9.Text = "1";
            this.keyDescriptor9.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyDescriptor10
            // 
            this.keyDescriptor10.Bounds = new System.Drawing.Rectangle(34, 68, 32, 32);
            this.keyDescriptor10.DisabledGradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor10.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor10.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor10.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGreen, System.Drawing.Color.ForestGreen, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor10.KeyText = "2";
            this.keyDescriptor10.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            this.keyDescriptor10.Name = "kd2";
            this.keyDescriptor10.SelectedForeColor = System.Drawing.Color.Yellow;
            this.keyDescriptor10.Text = "2";
            this.keyDescriptor10.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyDescriptor11
            // 
            this.keyDescriptor11.Bounds = new System.Drawing.Rectangle(68, 68, 32, 32);
            this.keyDescriptor11.DisabledGradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor11.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor11.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor11.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGreen, System.Drawing.Color.ForestGreen, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor11.KeyText = "3";
            this.keyDescriptor11.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            this.keyDescriptor11.Name = "kd3";
            this.keyDescriptor11.SelectedForeColor = System.Drawing.Color.Yellow;
            this.keyDescriptor11.Text = "3";
            this.keyDescriptor11.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyDescriptor12
            // 
            this.keyDescriptor12.Bounds = new System.Drawing.Rectangle(102, 68, 32, 32);
            this.keyDescriptor12.DisabledGradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor12.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor12.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor12.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.SandyBrown, System.Drawing.Color.SaddleBrown, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor12.KeyText = "!";
            this.keyDescriptor12.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            this.keyDescriptor12.Name = "kdClear";
            this.keyDescriptor12.SelectedForeColor = System.Drawing.Color.Yellow;
            this.keyDescriptor12.Text = "CLR";
            this.keyDescriptor12.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyDescriptor13
            // 
            this.keyDescriptor13.Bounds = new System.Drawing.Rectangle(0, 102, 66, 32);
            this.keyDescriptor13.DisabledGradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor13.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor13.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor13.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGreen, System.Drawing.Color.ForestGreen, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor13.KeyText = "0";
            this.keyDescriptor13.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            this.keyDescriptor13.Name = "kd0";
            this.keyDescriptor13.SelectedForeColor = System.Drawing.Color.Yellow;
            this.keyDescriptor13.Text = "0";
            this.keyDescriptor13.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyDescriptor14
            // 
            this.keyDescriptor14.Bounds = new System.Drawing.Rectangle(68, 102, 32, 32);
            this.keyDescriptor14.DisabledGradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor14.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor14.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor14.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGreen, System.Drawing.Color.ForestGreen, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor14.KeyText = "-";
            this.keyDescriptor14.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            this.keyDescriptor14.Name = "kdMinus";
            this.keyDescriptor14.SelectedForeColor = System.Drawing.Color.Yellow;
            this.keyDescriptor14.Text = "-";
            this.keyDescriptor14.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyDescriptor15
            // 
            this.keyDescriptor15.Bounds = new System.Drawing.Rectangle(102, 102, 32, 32);
            this.keyDescriptor15.DisabledGradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor15.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor15.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor15.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.SandyBrown, System.Drawing.Color.SaddleBrown, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor15.Keys = System.Windows.Forms.Keys.B;
            this.keyDescriptor15.KeyText = "\\b";
            this.keyDescriptor15.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            this.keyDescriptor15.Name = "kdBksp";
            this.keyDescriptor15.SelectedForeColor = System.Drawing.Color.Yellow;
            this.keyDescriptor15.Text = "BkSp";
            this.keyDescriptor15.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyDescriptor16
            // 
            this.keyDescriptor16.Bounds = new System.Drawing.Rectangle(0, 0, 42, 32);
            this.keyDescriptor16.DisabledGradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor16.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor16.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor16.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGreen, System.Drawing.Color.ForestGreen, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor16.KeyText = "7";
            this.keyDescriptor16.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            this.keyDescriptor16.Name = "kdc7";
            this.keyDescriptor16.SelectedForeColor = System.Drawing.Color.Yellow;
            this.keyDescriptor16.Text = "7";
            this.keyDescriptor16.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyDescriptor17
            // 
            this.keyDescriptor17.Bounds = new System.Drawing.Rectangle(46, 0, 42, 32);
            this.keyDescriptor17.DisabledGradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor17.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor17.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor17.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGreen, System.Drawing.Color.ForestGreen, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor17.KeyText = "8";
            this.keyDescriptor17.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            this.keyDescriptor17.Name = "kdc8";
            this.keyDescriptor17.SelectedForeColor = System.Drawing.Color.Yellow;
            this.keyDescriptor17.Text = "8";
            this.keyDescriptor17.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyDescriptor18
            // 
            this.keyDescriptor18.Bounds = new System.Drawing.Rectangle(92, 0, 42, 32);
            this.keyDescriptor18.DisabledGradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor18.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor18.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor18.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGreen, System.Drawing.Color.ForestGreen, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor18.KeyText = "9";
            this.keyDescriptor18.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            this.keyDescriptor18.Name = "kdc9";
            this.keyDescriptor18.SelectedForeColor = System.Drawing.Color.Yellow;
            this.keyDescriptor18.Text = "9";
            this.keyDescriptor18.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyDescriptor19
            // 
            this.keyDescriptor19.Bounds = new System.Drawing.Rectangle(0, 34, 42, 32);
            this.keyDescriptor19.DisabledGradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor19.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor19.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor19.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGreen, System.Drawing.Color.ForestGreen, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor19.KeyText = "4";
            this.keyDescriptor19.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            this.keyDescriptor19.Name = "kdc4";
            this.keyDescriptor19.SelectedForeColor = System.Drawing.Color.Yellow;
            this.keyDescriptor19.Text = "4";
            this.keyDescriptor19.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyDescriptor20
            // 
            this.keyDescriptor20.Bounds = new System.Drawing.Rectangle(46, 34, 42, 32);
            this.keyDescriptor20.DisabledGradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor20.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor20.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor20.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGreen, System.Drawing.Color.ForestGreen, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor20.KeyText = "5";
            this.keyDescriptor20.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            this.keyDescriptor20.Name = "kdc5";
            this.keyDescriptor20.SelectedForeColor = System.Drawing.Color.Yellow;
            this.keyDescriptor20.Text = "5";
            this.keyDescriptor20.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyDescriptor21
            // 
            this.keyDescriptor21.Bounds = new System.Drawing.Rectangle(92, 34, 42, 32);
            this.keyDescriptor21.DisabledGradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor21.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor21.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor21.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGreen, System.Drawing.Color.ForestGreen, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor21.KeyText = "6";
            this.keyDescriptor21.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            this.keyDescriptor21.Name = "kdc6";
            this.keyDescriptor21.SelectedForeColor = System.Drawing.Color.Yellow;
            this.keyDescriptor21.Text = "6";
            this.keyDescriptor21.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyDescriptor22
            // 
            this.keyDescriptor22.Bounds = new System.Drawing.Rectangle(0, 68, 42, 32);
            this.keyDescriptor22.DisabledGradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor22.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor22.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor22.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGreen, System.Drawing.Color.ForestGreen, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor22.KeyText = "1";
            this.keyDescriptor22.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            this.keyDescriptor22.Name = "kdc1";
            this.keyDescriptor22.SelectedForeColor = System.Drawing.Color.Yellow;
            this.keyDescriptor22.Text = "1";
            this.keyDescriptor22.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyDescriptor23
            // 
            this.keyDescriptor23.Bounds = new System.Drawing.Rectangle(46, 68, 42, 32);
            this.keyDescriptor23.DisabledGradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor23.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor23.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor23.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGreen, System.Drawing.Color.ForestGreen, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor23.KeyText = "2";
            this.keyDescriptor23.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            this.keyDescriptor23.Name = "kdc2";
            this.keyDescriptor23.SelectedForeColor = System.Drawing.Color.Yellow;
            this.keyDescriptor23.Text = "2";
            this.keyDescriptor23.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyDescriptor24
            // 
            this.keyDescriptor24.Bounds = new System.Drawing.Rectangle(92, 68, 42, 32);
            this.keyDescriptor24.DisabledGradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor24.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor24.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor24.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGreen, System.Drawing.Color.ForestGreen, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor24.KeyText = "3";
            this.keyDescriptor24.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            this.keyDescriptor24.Name = "kdc3";
            this.keyDescriptor24.SelectedForeColor = System.Drawing.Color.Yellow;
            this.keyDescriptor24.Text = "3";
            this.keyDescriptor24.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyDescriptor25
            // 
            this.keyDescriptor25.Bounds = new System.Drawing.Rectangle(0, 102, 42, 32);
            this.keyDescriptor25.DisabledGradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor25.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor25.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor25.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGreen, System.Drawing.Color.ForestGreen, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor25.KeyText = "0";
            this.keyDescriptor25.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            this.keyDescriptor25.Name = "0";
            this.keyDescriptor25.SelectedForeColor = System.Drawing.Color.Yellow;
            this.keyDescriptor25.Text = "0";
            this.keyDescriptor25.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyDescriptor26
            // 
            this.keyDescriptor26.Bounds = new System.Drawing.Rectangle(46, 102, 42, 32);
            this.keyDescriptor26.DisabledGradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor26.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor26.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor26.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.SandyBrown, System.Drawing.Color.SaddleBrown, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor26.KeyText = "!";
            this.keyDescriptor26.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            this.keyDescriptor26.Name = "kdcClear";
            this.keyDescriptor26.SelectedForeColor = System.Drawing.Color.Yellow;
            this.keyDescriptor26.Text = "CLR";
            this.keyDescriptor26.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // keyDescriptor27
            // 
            this.keyDescriptor27.Bounds = new System.Drawing.Rectangle(92, 102, 42, 32);
            this.keyDescriptor27.DisabledGradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.LightGray, System.Drawing.Color.DarkGray, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor27.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.keyDescriptor27.ForeColor = System.Drawing.Color.White;
            this.keyDescriptor27.GradientBackColor = new Renvaren.Controls.Keyboard.GradientColor(System.Drawing.Color.SandyBrown, System.Drawing.Color.SaddleBrown, Renvaren.Controls.Keyboard.FillDirection.Horizontal);
            this.keyDescriptor27.Keys = System.Windows.Forms.Keys.B;
            this.keyDescriptor27.KeyText = "B";
            this.keyDescriptor27.KeyValueSource = Renvaren.Controls.Keyboard.KeyDescriptor.KeyDataSource.KeyText;
            this.keyDescriptor27.Name = "kdcBkSp";
            this.keyDescriptor27.SelectedForeColor = System.Drawing.Color.Yellow;
            this.keyDescriptor27.Text = "BkSp";
            this.keyDescriptor27.TextAlignment = Renvaren.Controls.Keyboard.Alignment.MiddleCenter;
            // 
            // dttNotSelected
            // 
            this.dttNotSelected.CellTemplates.Add(this.textCell1);
            this.dttNotSelected.GradientBackColor = new Renvaren.Controls.AdvancedTree.GradientColor(System.Drawing.SystemColors.ControlLightLight, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Renvaren.Controls.AdvancedTree.FillDirection.Horizontal);
            this.dttNotSelected.Height = 24;
            this.dttNotSelected.Name = "dttNotSelected";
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
            this.dttSelected.GradientBackColor = new Renvaren.Controls.AdvancedTree.GradientColor(System.Drawing.SystemColors.ControlLightLight, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Renvaren.Controls.AdvancedTree.FillDirection.Horizontal);
            this.dttSelected.Height = 24;
            this.dttSelected.Name = "dttSelected";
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
            this.dttCultivationNotSelected.GradientBackColor = new Renvaren.Controls.AdvancedTree.GradientColor(System.Drawing.SystemColors.ControlLightLight, System.Drawing.Color.Transparent, System.Drawing.Color.Transparent, System.Drawing.SystemColors.ControlLightLight, Renvaren.Controls.AdvancedTree.FillDirection.Horizontal);
            this.dttCultivationNotSelected.Height = 36;
            this.dttCultivationNotSelected.Name = "dttCultivationNotSelected";
            this.actAddIdent.CellSource.ColumnIndex = 0;
            this.actAddIdent.DesignName = "actAddIdent";
            this.actAddIdent.Location = new System.Drawing.Point(0, 0);
            this.actAddIdent.Name = "actAddIdent";
            this.actAddIdent.Size = new System.Drawing.Size(159, 18);
            this.actAddIdent.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            // 
            // actCultNo
            // 
            this.actCultNo.Alignment = Renvaren.Controls.AdvancedTree.Alignment.BottomLeft;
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
            // rowTemplate1
            // 
            this.rowTemplate1.CellTemplates.Add(this.srAccident);
            this.rowTemplate1.CellTemplates.Add(this.srCultno);
            this.rowTemplate1.CellTemplates.Add(this.srCultPlaceName);
            this.rowTemplate1.CellTemplates.Add(this.srSelect);
            this.rowTemplate1.CellTemplates.Add(this.srTaxonNameFix);
            this.rowTemplate1.Height = 54;
            this.rowTemplate1.Name = "rowTemplate1";
            this.srAccident.Alignment = Renvaren.Controls.AdvancedList.Alignment.MiddleCenter;
            this.srAccident.CellSource.ColumnIndex = 0;
            this.srAccident.DesignName = "srAccident";
            this.srAccident.Location = new System.Drawing.Point(0, 2);
            this.srAccident.Name = "srAccident";
            this.srAccident.Size = new System.Drawing.Size(-1, 14);
            this.srCultno.Alignment = Renvaren.Controls.AdvancedList.Alignment.MiddleLeft;
            this.srCultno.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.srCultno.CellSource.ColumnIndex = 3;
            this.srCultno.DesignName = "srCultno";
            this.srCultno.Location = new System.Drawing.Point(0, 2);
            this.srCultno.Name = "srCultno";
            this.srCultno.Size = new System.Drawing.Size(215, 14);
            this.srCultno.Visible = false;
            this.srCultPlaceName.Alignment = Renvaren.Controls.AdvancedList.Alignment.MiddleCenter;
            this.srCultPlaceName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.srCultPlaceName.CellSource.ColumnIndex = 2;
            this.srCultPlaceName.DesignName = "srCultPlaceName";
            this.srCultPlaceName.Location = new System.Drawing.Point(0, 16);
            this.srCultPlaceName.Name = "srCultPlaceName";
            this.srCultPlaceName.Size = new System.Drawing.Size(215, 14);
            this.srSelect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.srSelect.BorderColor = System.Drawing.Color.Transparent;
            this.srSelect.DesignName = "srSelect";
            this.srSelect.ImageAlignment = Renvaren.Controls.AdvancedList.Alignment.MiddleLeft;
            this.srSelect.Location = new System.Drawing.Point(216, 0);
            this.srSelect.Name = "srSelect";
            this.srSelect.PressedBackColor = System.Drawing.Color.Transparent;
            this.srSelect.PressedBorderColor = System.Drawing.Color.Transparent;
            this.srSelect.Selectable = true;
            this.srSelect.Size = new System.Drawing.Size(24, 56);
            this.srTaxonNameFix.AutoHeight = true;
            this.srTaxonNameFix.CellSource.ColumnIndex = 1;
            this.srTaxonNameFix.DesignName = "srTaxonNameFix";
            this.srTaxonNameFix.Location = new System.Drawing.Point(0, 28);
            this.srTaxonNameFix.Size = new System.Drawing.Size(215, 40);
            this.srTaxonNameFix.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.srTaxonName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.srTaxonName.AutoHeight = true;
            this.srTaxonName.CellSource.ColumnIndex = 1;
            this.srTaxonName.DesignName = "srTaxonName";
            this.srTaxonName.Location = new System.Drawing.Point(0, 28);
            this.srTaxonName.Name = "srTaxonName";
            this.srTaxonName.Size = new System.Drawing.Size(215, 40);
            this.srTaxonName.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            // 
            // rowTemplate2
            // 
            this.rowTemplate2.CellTemplates.Add(this.rcAccident);
            this.rowTemplate2.CellTemplates.Add(this.rcModifiedDate);
            this.rowTemplate2.CellTemplates.Add(this.textCell10);
            this.rowTemplate2.CellTemplates.Add(this.rcCultno);
            this.rowTemplate2.CellTemplates.Add(this.rcSelect);
            this.rowTemplate2.CellTemplates.Add(this.rcTaxonNameFix);
            this.rowTemplate2.Height = 54;
            this.rowTemplate2.Name = "rowTemplate2";
            this.rcAccident.Alignment = Renvaren.Controls.AdvancedList.Alignment.MiddleCenter;
            this.rcAccident.CellSource.ColumnIndex = 0;
            this.rcAccident.DesignName = "rcAccident";
            this.rcAccident.Location = new System.Drawing.Point(0, 2);
            this.rcAccident.Size = new System.Drawing.Size(-1, 14);
            this.rcModifiedDate.Alignment = Renvaren.Controls.AdvancedList.Alignment.MiddleLeft;
            this.rcModifiedDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rcModifiedDate.CellSource.ColumnIndex = 5;
            this.rcModifiedDate.DesignName = "rcModifiedDate";
            this.rcModifiedDate.ForeColor = System.Drawing.Color.Gray;
            this.rcModifiedDate.Location = new System.Drawing.Point(0, 2);
            this.rcModifiedDate.Size = new System.Drawing.Size(215, 14);
            this.textCell10.Alignment = Renvaren.Controls.AdvancedList.Alignment.MiddleCenter;
            this.textCell10.CellSource.ColumnIndex = 2;
            this.textCell10.DesignName = "textCell10";
            this.textCell10.Location = new System.Drawing.Point(0, 16);
            this.textCell10.Name = "rcCultPlace";
            this.textCell10.Size = new System.Drawing.Size(-1, 14);
            this.rcCultno.Alignment = Renvaren.Controls.AdvancedList.Alignment.MiddleLeft;
            this.rcCultno.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rcCultno.CellSource.ColumnIndex = 3;
            this.rcCultno.DesignName = "rcCultno";
            this.rcCultno.Location = new System.Drawing.Point(0, 16);
            this.rcCultno.Name = "rcCultNo";
            this.rcCultno.Size = new System.Drawing.Size(215, 14);
            this.rcSelect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rcSelect.BorderColor = System.Drawing.Color.Transparent;
            this.rcSelect.DesignName = "rcSelect";
            this.rcSelect.Location = new System.Drawing.Point(216, 0);
            this.rcSelect.PressedBackColor = System.Drawing.Color.Transparent;
            this.rcSelect.PressedBorderColor = System.Drawing.Color.Transparent;
            this.rcSelect.Selectable = true;
            this.rcSelect.Size = new System.Drawing.Size(24, 54);
            this.rcSelect.TransparentColor = System.Drawing.Color.White;
            this.rcTaxonNameFix.AutoHeight = true;
            this.rcTaxonNameFix.CellSource.ColumnIndex = 1;
            this.rcTaxonNameFix.DesignName = "rcTaxonNameFix";
            this.rcTaxonNameFix.Location = new System.Drawing.Point(0, 28);
            this.rcTaxonNameFix.Size = new System.Drawing.Size(215, 40);
            this.rcTaxonNameFix.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.rcTaxonName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rcTaxonName.AutoHeight = true;
            this.rcTaxonName.CellSource.ColumnIndex = 1;
            this.rcTaxonName.DesignName = "rcTaxonName";
            this.rcTaxonName.Location = new System.Drawing.Point(0, 28);
            this.rcTaxonName.Name = "rcTaxonName";
            this.rcTaxonName.Size = new System.Drawing.Size(215, 40);
            this.rcTaxonName.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            // 
            // dvsTaxonName
            // 
            this.dvsTaxonName.Height = 21;
            this.dvsTaxonName.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
            this.dvsTaxonName.Label = "Taxon";
            this.dvsTaxonName.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.dvsTaxonName.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.dvsTaxonName.LabelForeColor = System.Drawing.Color.Gray;
            this.dvsTaxonName.LabelHeight = 22;
            this.dvsTaxonName.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Center;
            this.dvsTaxonName.Name = "dvsTaxonName";
            this.dvsTaxonName.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.Flat;
            this.dvsTaxonName.TextBackColor = System.Drawing.Color.LightGray;
            this.dvsTaxonName.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            // 
            // pnlLookupKeybrd
            // 
            this.pnlLookupKeybrd.ContextMenu = this.mnuContext;
            this.pnlLookupKeybrd.Controls.Add(this.keybSearch);
            this.pnlLookupKeybrd.Controls.Add(this.cbStatusUpdateMode);
            this.pnlLookupKeybrd.Controls.Add(this.cbSearchByItemNo);
            this.pnlLookupKeybrd.Controls.Add(this.label1);
            this.pnlLookupKeybrd.Controls.Add(this.label2);
            this.pnlLookupKeybrd.Controls.Add(this.pictureBox1);
            this.pnlLookupKeybrd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLookupKeybrd.Location = new System.Drawing.Point(0, 32);
            this.pnlLookupKeybrd.Name = "pnlLookupKeybrd";
            this.pnlLookupKeybrd.Size = new System.Drawing.Size(240, 194);
            // 
            // mnuContext
            // 
            this.mnuContext.MenuItems.Add(this.mnuHelp);
            this.mnuContext.Popup += new System.EventHandler(this.mnuContext_Popup_1);
            // 
            // mnuHelp
            // 
            this.mnuHelp.Text = "Help";
            this.mnuHelp.Click += new System.EventHandler(this.mnuHelp_Click);
            // 
            // keybSearch
            // 
            this.keybSearch.ActiveLayoutIndex = 2;
            this.keybSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.keybSearch.BackColor = System.Drawing.Color.White;
            layout1.Height = 134;
            layout1.KeyDescriptors.Add(this.keyDescriptor1);
            layout1.KeyDescriptors.Add(this.keyDescriptor2);
            layout1.KeyDescriptors.Add(this.keyDescriptor3);
            layout1.KeyDescriptors.Add(this.keyDescriptor4);
            layout1.KeyDescriptors.Add(this.keyDescriptor5);
            layout1.KeyDescriptors.Add(this.keyDescriptor6);
            layout1.KeyDescriptors.Add(this.keyDescriptor7);
            layout1.KeyDescriptors.Add(this.keyDescriptor8);
            layout1.KeyDescriptors.Add(this.keyDescriptor9);
            layout1.KeyDescriptors.Add(this.keyDescriptor10);
            layout1.KeyDescriptors.Add(this.keyDescriptor11);
            layout1.KeyDescriptors.Add(this.keyDescriptor12);
            layout1.KeyDescriptors.Add(this.keyDescriptor13);
            layout1.KeyDescriptors.Add(this.keyDescriptor14);
            layout1.KeyDescriptors.Add(this.keyDescriptor15);
            layout1.Name = "loAccession";
            layout1.UseSkin = Renvaren.Controls.Keyboard.SkinType.TouchEnabledForm;
            layout1.Width = 134;
            layout2.Height = 134;
            layout2.KeyDescriptors.Add(this.keyDescriptor16);
            layout2.KeyDescriptors.Add(this.keyDescriptor17);
            layout2.KeyDescriptors.Add(this.keyDescriptor18);
            layout2.KeyDescriptors.Add(this.keyDescriptor19);
            layout2.KeyDescriptors.Add(this.keyDescriptor20);
            layout2.KeyDescriptors.Add(this.keyDescriptor21);
            layout2.KeyDescriptors.Add(this.keyDescriptor22);
            layout2.KeyDescriptors.Add(this.keyDescriptor23);
            layout2.KeyDescriptors.Add(this.keyDescriptor24);
            layout2.KeyDescriptors.Add(this.keyDescriptor25);
            layout2.KeyDescriptors.Add(this.keyDescriptor26);
            layout2.KeyDescriptors.Add(this.keyDescriptor27);
            layout2.Name = "loCultno";
            layout2.UseSkin = Renvaren.Controls.Keyboard.SkinType.TouchEnabledForm;
            layout2.Width = 134;
            layout3.Height = 134;
            layout3.Name = "loStartup";
            layout3.UseSkin = Renvaren.Controls.Keyboard.SkinType.Highlight;
            layout3.Width = 134;
            this.keybSearch.KeyboardLayouts.Add(layout1);
            this.keybSearch.KeyboardLayouts.Add(layout2);
            this.keybSearch.KeyboardLayouts.Add(layout3);
            this.keybSearch.Location = new System.Drawing.Point(53, 5);
            this.keybSearch.Name = "keybSearch";
            this.keybSearch.Size = new System.Drawing.Size(134, 134);
            this.keybSearch.KeyboardKeyDown += new Renvaren.Controls.Keyboard.KeyPressedEventHandler(this.keybSearch_KeyboardKeyUp);
            // 
            // cbStatusUpdateMode
            // 
            this.cbStatusUpdateMode.BackColor = System.Drawing.Color.White;
            this.cbStatusUpdateMode.CheckBoxBorder = false;
            this.cbStatusUpdateMode.CheckBoxLocation = Renvaren.Controls.CommonControls.TouchCheckBox.RenvarenCheckBoxLocation.Top;
            this.cbStatusUpdateMode.CheckBoxSize = new System.Drawing.Size(60, 20);
            this.cbStatusUpdateMode.ForeColor = System.Drawing.Color.Gray;
            this.cbStatusUpdateMode.Location = new System.Drawing.Point(125, 174);
            this.cbStatusUpdateMode.Name = "cbStatusUpdateMode";
            this.cbStatusUpdateMode.Size = new System.Drawing.Size(62, 22);
            this.cbStatusUpdateMode.TabIndex = 30;
            this.cbStatusUpdateMode.TextAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // cbSearchByItemNo
            // 
            this.cbSearchByItemNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSearchByItemNo.BackColor = System.Drawing.Color.White;
            this.cbSearchByItemNo.CheckBoxBorder = false;
            this.cbSearchByItemNo.CheckBoxLocation = Renvaren.Controls.CommonControls.TouchCheckBox.RenvarenCheckBoxLocation.Top;
            this.cbSearchByItemNo.CheckBoxSize = new System.Drawing.Size(60, 20);
            this.cbSearchByItemNo.ForeColor = System.Drawing.Color.Gray;
            this.cbSearchByItemNo.Location = new System.Drawing.Point(53, 174);
            this.cbSearchByItemNo.Name = "cbSearchByItemNo";
            this.cbSearchByItemNo.Size = new System.Drawing.Size(62, 22);
            this.cbSearchByItemNo.TabIndex = 29;
            this.cbSearchByItemNo.TextAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            this.cbSearchByItemNo.CheckStateChanged += new System.EventHandler(this.cbSearchByItem_CheckStateChanged);
            this.cbSearchByItemNo.Click += new System.EventHandler(this.cbSearchByItemNo_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.ForeColor = System.Drawing.Color.Gray;
            this.label1.Location = new System.Drawing.Point(53, 141);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 30);
            this.label1.Text = "Search by item no.";
            this.label1.ParentChanged += new System.EventHandler(this.label1_ParentChanged);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.ForeColor = System.Drawing.Color.Gray;
            this.label2.Location = new System.Drawing.Point(115, 141);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 30);
            this.label2.Text = "Status upd. mode";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 53);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(320, 140);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // alSearch
            // 
            this.alSearch.DataRows.Clear();
            this.alSearch.DataRows.Add(new Renvaren.Controls.AdvancedList.Row(0, 0, -1, -1, new string[] {
                resources.GetString("alSearch.DataRows"),
                resources.GetString("alSearch.DataRows1"),
                resources.GetString("alSearch.DataRows2"),
                resources.GetString("alSearch.DataRows3")}));
            this.alSearch.DataRows.Add(new Renvaren.Controls.AdvancedList.Row(0, 0, -1, -1, new string[] {
                resources.GetString("alSearch.DataRows4"),
                resources.GetString("alSearch.DataRows5"),
                resources.GetString("alSearch.DataRows6"),
                resources.GetString("alSearch.DataRows7")}));
            this.alSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.alSearch.GridColor = System.Drawing.Color.Gainsboro;
            this.alSearch.KeyNavigation = true;
            this.alSearch.Location = new System.Drawing.Point(0, 89);
            this.alSearch.Name = "alSearch";
            this.alSearch.Size = new System.Drawing.Size(240, 137);
            this.alSearch.TabIndex = 17;
            this.alSearch.Templates.Add(this.rowTemplate1);
            this.alSearch.TouchScrolling = true;
            this.alSearch.ButtonClick += new Renvaren.Controls.AdvancedList.ButtonEventHandler(this.alSearch_ButtonClick);
            // 
            // dvSearch
            // 
            this.dvSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.dvSearch.Items.Add(this.dvsAccessionNo);
            this.dvSearch.Items.Add(this.dvsTaxonName);
            this.dvSearch.Items.Add(this.dvsaFamily);
            this.dvSearch.Items.Add(this.dvsaGenus);
            this.dvSearch.Items.Add(this.dvsaCultPlace);
            this.dvSearch.Items.Add(this.dvsSearchFor);
            this.dvSearch.KeyNavigation = true;
            this.dvSearch.KeyTabNavigation = true;
            this.dvSearch.LabelWidth = 55;
            this.dvSearch.Location = new System.Drawing.Point(0, 0);
            this.dvSearch.Name = "dvSearch";
            this.dvSearch.Size = new System.Drawing.Size(240, 89);
            this.dvSearch.TabIndex = 16;
            this.dvSearch.TouchScrolling = true;
            this.dvSearch.UseClickVisualize = true;
            this.dvSearch.ItemLostFocus += new Renvaren.Controls.DetailView.ItemEventHandler(this.dvSearch_ItemLostFocus);
            this.dvSearch.ItemGotFocus += new Renvaren.Controls.DetailView.ItemEventHandler(this.dvSearch_ItemGotFocus);
            // 
            // dvsAccessionNo
            // 
            this.dvsAccessionNo.Height = 21;
            this.dvsAccessionNo.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
            this.dvsAccessionNo.Label = "Acc. item no~";
            this.dvsAccessionNo.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.dvsAccessionNo.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.dvsAccessionNo.LabelForeColor = System.Drawing.Color.Gray;
            this.dvsAccessionNo.LabelHeight = 22;
            this.dvsAccessionNo.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Center;
            this.dvsAccessionNo.Name = "dvsAccessionNo";
            this.dvsAccessionNo.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.Flat;
            this.dvsAccessionNo.TextBackColor = System.Drawing.Color.LightGray;
            this.dvsAccessionNo.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            // 
            // dvsaFamily
            // 
            this.dvsaFamily.CancelButtonVisible = true;
            this.dvsaFamily.FullScreenList = true;
            this.dvsaFamily.Height = 21;
            this.dvsaFamily.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
            this.dvsaFamily.Label = "Family";
            this.dvsaFamily.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.dvsaFamily.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.dvsaFamily.LabelForeColor = System.Drawing.Color.DarkGray;
            this.dvsaFamily.LabelHeight = 24;
            this.dvsaFamily.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Center;
            this.dvsaFamily.Name = "dvsaFamily";
            this.dvsaFamily.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.Flat;
            this.dvsaFamily.Templates.Add(this.SIZE14);
            this.dvsaFamily.Templates.Add(this.SIZE12);
            this.dvsaFamily.TextBackColor = System.Drawing.Color.LightGray;
            this.dvsaFamily.TextBoxTemplateIndex = 1;
            this.dvsaFamily.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.dvsaFamily.TouchScrolling = true;
            this.SIZE14.CellTemplates.Add(this.textCell4);
            this.SIZE14.Height = 26;
            this.SIZE14.Name = "SIZE14";
            this.textCell4.CellSource.ColumnIndex = 1;
            this.textCell4.DesignName = "textCell4";
            this.textCell4.Location = new System.Drawing.Point(0, 0);
            this.textCell4.Selectable = true;
            this.textCell4.Size = new System.Drawing.Size(-1, 26);
            this.textCell4.TextFont = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.SIZE12.CellTemplates.Add(this.textCell5);
            this.SIZE12.Height = 21;
            this.SIZE12.Name = "SIZE12";
            this.textCell5.CellSource.ColumnIndex = 1;
            this.textCell5.DesignName = "textCell5";
            this.textCell5.Location = new System.Drawing.Point(0, 0);
            this.textCell5.Size = new System.Drawing.Size(-1, 21);
            this.textCell5.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            // 
            // dvsaGenus
            // 
            this.dvsaGenus.CancelButtonVisible = true;
            this.dvsaGenus.FullScreenList = true;
            this.dvsaGenus.Height = 21;
            this.dvsaGenus.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
            this.dvsaGenus.Label = "Genus";
            this.dvsaGenus.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.dvsaGenus.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.dvsaGenus.LabelForeColor = System.Drawing.Color.DarkGray;
            this.dvsaGenus.LabelHeight = 24;
            this.dvsaGenus.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Center;
            this.dvsaGenus.Name = "dvsaGenus";
            this.dvsaGenus.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.Flat;
            this.dvsaGenus.Templates.Add(this.SIZEG14);
            this.dvsaGenus.Templates.Add(this.SIZEG12);
            this.dvsaGenus.TextBackColor = System.Drawing.Color.LightGray;
            this.dvsaGenus.TextBoxTemplateIndex = 1;
            this.dvsaGenus.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.dvsaGenus.TouchScrolling = true;
            this.SIZEG14.CellTemplates.Add(this.textCell6);
            this.SIZEG14.Height = 26;
            this.SIZEG14.Name = "SIZEG14";
            this.textCell6.CellSource.ColumnIndex = 1;
            this.textCell6.DesignName = "textCell6";
            this.textCell6.Location = new System.Drawing.Point(0, 0);
            this.textCell6.Selectable = true;
            this.textCell6.Size = new System.Drawing.Size(-1, 26);
            this.textCell6.TextFont = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.SIZEG12.CellTemplates.Add(this.textCell7);
            this.SIZEG12.Height = 21;
            this.SIZEG12.Name = "SIZEG12";
            this.textCell7.CellSource.ColumnIndex = 1;
            this.textCell7.DesignName = "textCell7";
            this.textCell7.Location = new System.Drawing.Point(0, 0);
            this.textCell7.Size = new System.Drawing.Size(-1, 21);
            this.textCell7.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            // 
            // dvsaCultPlace
            // 
            this.dvsaCultPlace.AlternateTemplateIndex = 2;
            this.dvsaCultPlace.CancelButtonVisible = true;
            this.dvsaCultPlace.FullScreenList = true;
            this.dvsaCultPlace.Height = 21;
            this.dvsaCultPlace.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
            this.dvsaCultPlace.Label = "Location";
            this.dvsaCultPlace.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.dvsaCultPlace.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.dvsaCultPlace.LabelForeColor = System.Drawing.Color.DarkGray;
            this.dvsaCultPlace.LabelHeight = 24;
            this.dvsaCultPlace.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Center;
            this.dvsaCultPlace.Name = "dvsaCultPlace";
            this.dvsaCultPlace.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.Flat;
            this.dvsaCultPlace.Templates.Add(this.SIZEC14);
            this.dvsaCultPlace.Templates.Add(this.SIZEC12);
            this.dvsaCultPlace.Templates.Add(this.SIZEC14A);
            this.dvsaCultPlace.TextBackColor = System.Drawing.Color.LightGray;
            this.dvsaCultPlace.TextBoxTemplateIndex = 1;
            this.dvsaCultPlace.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.dvsaCultPlace.TouchScrolling = true;
            this.SIZEC14.CellTemplates.Add(this.textCell12);
            this.SIZEC14.CellTemplates.Add(this.textCell14);
            this.SIZEC14.Height = 32;
            this.SIZEC14.Name = "SIZEC14";
            this.textCell12.CellSource.ColumnIndex = 2;
            this.textCell12.DesignName = "textCell12";
            this.textCell12.Location = new System.Drawing.Point(0, 0);
            this.textCell12.Size = new System.Drawing.Size(-1, 13);
            this.textCell14.CellSource.ColumnIndex = 3;
            this.textCell14.DesignName = "textCell14";
            this.textCell14.Location = new System.Drawing.Point(0, 13);
            this.textCell14.Selectable = true;
            this.textCell14.Size = new System.Drawing.Size(-1, 21);
            this.textCell14.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.SIZEC12.CellTemplates.Add(this.textCell13);
            this.SIZEC12.Height = 19;
            this.SIZEC12.Name = "SIZEC12";
            this.textCell13.CellSource.ColumnIndex = 3;
            this.textCell13.DesignName = "textCell13";
            this.textCell13.Location = new System.Drawing.Point(0, 0);
            this.textCell13.Size = new System.Drawing.Size(-1, 21);
            this.textCell13.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.SIZEC14A.CellTemplates.Add(this.textCell15);
            this.SIZEC14A.CellTemplates.Add(this.textCell16);
            this.SIZEC14A.Height = 32;
            this.SIZEC14A.Name = "SIZEC14A";
            this.textCell15.BackColor = System.Drawing.Color.LightGray;
            this.textCell15.CellSource.ColumnIndex = 2;
            this.textCell15.DesignName = "textCell15";
            this.textCell15.Location = new System.Drawing.Point(0, 0);
            this.textCell15.Size = new System.Drawing.Size(-1, 13);
            this.textCell16.BackColor = System.Drawing.Color.LightGray;
            this.textCell16.CellSource.ColumnIndex = 3;
            this.textCell16.DesignName = "textCell16";
            this.textCell16.Location = new System.Drawing.Point(0, 13);
            this.textCell16.Selectable = true;
            this.textCell16.Size = new System.Drawing.Size(-1, 21);
            this.textCell16.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            // 
            // dvsSearchFor
            // 
            this.dvsSearchFor.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
            this.dvsSearchFor.Height = 19;
            this.dvsSearchFor.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
            this.dvsSearchFor.Label = "Status";
            this.dvsSearchFor.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
            this.dvsSearchFor.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.dvsSearchFor.LabelForeColor = System.Drawing.Color.Gray;
            this.dvsSearchFor.LabelHeight = 24;
            this.dvsSearchFor.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Center;
            this.dvsSearchFor.Name = "dvsSearchFor";
            this.dvsSearchFor.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.Flat;
            this.dvsSearchFor.TextBackColor = System.Drawing.Color.LightGray;
            this.dvsSearchFor.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            // 
            // atGenus
            // 
            this.atGenus.ContextMenu = this.mnuContext;
            this.atGenus.Controls.Add(this.ExplorerScrollbar);
            this.atGenus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.atGenus.GridColor = System.Drawing.Color.Gainsboro;
            this.atGenus.KeyNavigation = true;
            this.atGenus.LevelIndentation = 6;
            this.atGenus.Location = new System.Drawing.Point(0, 26);
            this.atGenus.Name = "atGenus";
            node4.SelectedTemplateIndex = 2;
            node4.StringData = new string[] {
        "1982-701/1",
        "1001",
        "Arboretet: ukjent plassering"};
            node4.TemplateIndex = 2;
            node3.SelectedTemplateIndex = 2;
            node3.StringData = new string[] {
        "1986-551/2",
        "1002",
        "Fjellhagen: Bed26"};
            node3.TemplateIndex = 2;
            node2.Nodes.Add(node4);
            node2.Nodes.Add(node3);
            node2.StringData = new string[] {
        "A",
        "Acaena caesiigluaca"};
            node1.Nodes.Add(node2);
            node1.StringData = new string[] {
        "A",
        "Acaena"};
            this.atGenus.Nodes.Add(node1);
            this.atGenus.PlusMinusSize = new System.Drawing.Size(23, 23);
            this.atGenus.ScrollBar = this.ExplorerScrollbar;
            this.atGenus.ScrollbarWidth = 18;
            this.atGenus.SelectionMode = Renvaren.Controls.AdvancedTree.SelectionMode.Multiple;
            this.atGenus.Size = new System.Drawing.Size(240, 200);
            this.atGenus.TabIndex = 1;
            this.atGenus.Templates.Add(this.dttNotSelected);
            this.atGenus.Templates.Add(this.dttSelected);
            this.atGenus.Templates.Add(this.dttCultivationNotSelected);
            this.atGenus.TouchScrolling = true;
            this.atGenus.ButtonClick += new Renvaren.Controls.AdvancedTree.ButtonEventHandler(this.atGenus_ButtonClick);
            this.atGenus.NodeAdding += new Renvaren.Controls.AdvancedTree.NodeAddingEventHandler(this.atGenus_NodeAdding);
            this.atGenus.BeforeExpand += new Renvaren.Controls.AdvancedTree.NodeCancelEventHandler(this.atGenus_BeforeExpand);
            this.atGenus.CellClick += new Renvaren.Controls.AdvancedTree.CellEventHandler(this.atGenus_CellClick);
            // 
            // ExplorerScrollbar
            // 
            this.ExplorerScrollbar.ArrowButtonsLayout = Renvaren.Controls.ScrollBar.ScrollBarArrowButtonsLayout.Outer;
            this.ExplorerScrollbar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ExplorerScrollbar.Extension = this.ExplorerLetterBar;
            this.ExplorerScrollbar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.ExplorerScrollbar.HighTrack = this.atTrack;
            this.ExplorerScrollbar.HighTrackDisabled = this.atTrack;
            this.ExplorerScrollbar.HighTrackHighlight = this.atTrack;
            this.ExplorerScrollbar.LargeChange = 25;
            this.ExplorerScrollbar.Location = new System.Drawing.Point(222, 0);
            this.ExplorerScrollbar.LowTrack = this.atTrack;
            this.ExplorerScrollbar.LowTrackDisabled = this.atTrack;
            this.ExplorerScrollbar.LowTrackHighlight = this.atTrack;
            this.ExplorerScrollbar.Maximum = 24;
            this.ExplorerScrollbar.Name = "ExplorerScrollbar";
            this.ExplorerScrollbar.Size = new System.Drawing.Size(18, 200);
            this.ExplorerScrollbar.SmallChange = 16;
            this.ExplorerScrollbar.TabIndex = 2;
            this.ExplorerScrollbar.TabStop = false;
            this.ExplorerScrollbar.Thumb = this.atThumb;
            this.ExplorerScrollbar.ThumbDisabled = this.atThumb;
            this.ExplorerScrollbar.ThumbHighlight = this.atThumb;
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
            // atThumb
            // 
            this.atThumb.BorderStyle = Renvaren.Controls.ScrollBar.ScrollBarBorderStyle.Thin;
            this.atThumb.Color = System.Drawing.Color.Black;
            this.atThumb.GradientColor = new Renvaren.Controls.ScrollBar.GradientColor(System.Drawing.Color.Transparent, System.Drawing.Color.Black, System.Drawing.Color.Black, System.Drawing.Color.Transparent, 30, 70, Renvaren.Controls.ScrollBar.FillDirection.Horizontal);
            this.atThumb.GripStyle = Renvaren.Controls.ScrollBar.ScrollBarThumb.ScrollBarThumbGripStyle.Continous;
            // 
            // edtGenusSearch
            // 
            this.edtGenusSearch.BackColor = System.Drawing.Color.LightGray;
            this.edtGenusSearch.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.edtGenusSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.edtGenusSearch.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.edtGenusSearch.Location = new System.Drawing.Point(0, 0);
            this.edtGenusSearch.Name = "edtGenusSearch";
            this.edtGenusSearch.Size = new System.Drawing.Size(240, 26);
            this.edtGenusSearch.TabIndex = 0;
            this.edtGenusSearch.Text = "Enter a Genus name...";
            this.edtGenusSearch.Visible = false;
            this.edtGenusSearch.TextChanged += new System.EventHandler(this.edtGenusSearch_TextChanged);
            this.edtGenusSearch.GotFocus += new System.EventHandler(this.edtGenusSearch_GotFocus);
            this.edtGenusSearch.LostFocus += new System.EventHandler(this.edtGenusSearch_LostFocus);
            // 
            // alHistory
            // 
            this.alHistory.ContextMenu = this.mnuContext;
            this.alHistory.DataRows.Clear();
            this.alHistory.DataRows.Add(new Renvaren.Controls.AdvancedList.Row(0, 0, -1, -1, new string[] {
                resources.GetString("alHistory.DataRows"),
                resources.GetString("alHistory.DataRows1"),
                resources.GetString("alHistory.DataRows2"),
                resources.GetString("alHistory.DataRows3"),
                resources.GetString("alHistory.DataRows4"),
                resources.GetString("alHistory.DataRows5")}));
            this.alHistory.DataRows.Add(new Renvaren.Controls.AdvancedList.Row(0, 0, -1, -1, new string[] {
                resources.GetString("alHistory.DataRows6"),
                resources.GetString("alHistory.DataRows7"),
                resources.GetString("alHistory.DataRows8"),
                resources.GetString("alHistory.DataRows9"),
                resources.GetString("alHistory.DataRows10"),
                resources.GetString("alHistory.DataRows11")}));
            this.alHistory.DataRows.Add(new Renvaren.Controls.AdvancedList.Row(0, 0, -1, -1, new string[] {
                resources.GetString("alHistory.DataRows12"),
                resources.GetString("alHistory.DataRows13"),
                resources.GetString("alHistory.DataRows14"),
                resources.GetString("alHistory.DataRows15"),
                resources.GetString("alHistory.DataRows16"),
                resources.GetString("alHistory.DataRows17")}));
            this.alHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.alHistory.GridColor = System.Drawing.Color.Gainsboro;
            this.alHistory.Location = new System.Drawing.Point(0, 0);
            this.alHistory.Name = "alHistory";
            this.alHistory.Size = new System.Drawing.Size(240, 226);
            this.alHistory.TabIndex = 18;
            this.alHistory.Templates.Add(this.rowTemplate2);
            this.alHistory.TouchScrolling = true;
            this.alHistory.ButtonClick += new Renvaren.Controls.AdvancedList.ButtonEventHandler(this.alHistory_ButtonClick);
            this.alHistory.LinkClick += new Renvaren.Controls.AdvancedList.LinkEventHandler(this.alHistory_LinkClick);
            // 
            // rtcMain
            // 
            this.rtcMain.BackColor = System.Drawing.Color.Black;
            this.rtcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtcMain.Location = new System.Drawing.Point(0, 0);
            this.rtcMain.Name = "rtcMain";
            this.rtcMain.SelectedIndex = 1;
            this.rtcMain.Size = new System.Drawing.Size(240, 252);
            this.rtcMain.TabIndex = 15;
            this.rtcMain.TabPages.Add(this.rtpLookup);
            this.rtcMain.TabPages.Add(this.rtpSearch);
            this.rtcMain.TabPages.Add(this.rtpExplore);
            this.rtcMain.TabPages.Add(this.rtpMap);
            this.rtcMain.TabPages.Add(this.rtpHistory);
            this.rtcMain.TabSpacing = 1;
            this.rtcMain.Text = "tabControl1";
            this.rtcMain.ToolbarSize = new System.Drawing.Size(240, 26);
            this.rtcMain.SelectedIndexChanged += new System.EventHandler(this.rtcMain_SelectedIndexChanged);
            // 
            // rtpLookup
            // 
            this.rtpLookup.Controls.Add(this.pnlLookupKeybrd);
            this.rtpLookup.Controls.Add(this.pnlEdit);
            this.rtpLookup.Location = new System.Drawing.Point(0, 0);
            this.rtpLookup.Name = "rtpLookup";
            this.rtpLookup.Size = new System.Drawing.Size(240, 226);
            this.rtpLookup.TabItem.BackColor = System.Drawing.Color.Black;
            this.rtpLookup.TabItem.CustomSize = new System.Drawing.Size(45, 26);
            this.rtpLookup.TabItem.FocusedColor = System.Drawing.Color.White;
            this.rtpLookup.TabItem.FocusedFont = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.rtpLookup.TabItem.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.rtpLookup.TabItem.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefault")));
            this.rtpLookup.TabItem.ImageDefaultVGA = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefaultVGA")));
            this.rtpLookup.TabItem.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressed")));
            this.rtpLookup.TabItem.ImagePressedVGA = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressedVGA")));
            this.rtpLookup.TabItem.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Small;
            this.rtpLookup.TabItem.Name = "";
            this.rtpLookup.TabItem.TextAlignment = Renvaren.Controls.CommonControls.Alignment.MiddleCenter;
            // 
            // pnlEdit
            // 
            this.pnlEdit.Controls.Add(this.edtAccSearch);
            this.pnlEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEdit.Location = new System.Drawing.Point(0, 0);
            this.pnlEdit.Name = "pnlEdit";
            this.pnlEdit.Size = new System.Drawing.Size(240, 32);
            // 
            // edtAccSearch
            // 
            this.edtAccSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edtAccSearch.BackColor = System.Drawing.Color.LightGray;
            this.edtAccSearch.BorderShadow = false;
            this.edtAccSearch.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.Flat;
            this.edtAccSearch.DefaultText = "Enter accession year - number";
            this.edtAccSearch.DefaultTextColor = System.Drawing.Color.Gray;
            this.edtAccSearch.DefaultTextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Italic);
            this.edtAccSearch.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.edtAccSearch.Location = new System.Drawing.Point(4, 2);
            this.edtAccSearch.Name = "edtAccSearch";
            this.edtAccSearch.Size = new System.Drawing.Size(232, 28);
            this.edtAccSearch.TabIndex = 31;
            this.edtAccSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edtAccSearch_KeyPress);
            // 
            // rtpSearch
            // 
            this.rtpSearch.Controls.Add(this.alSearch);
            this.rtpSearch.Controls.Add(this.dvSearch);
            this.rtpSearch.Location = new System.Drawing.Point(0, 0);
            this.rtpSearch.Name = "rtpSearch";
            this.rtpSearch.Size = new System.Drawing.Size(240, 226);
            this.rtpSearch.TabItem.BackColor = System.Drawing.Color.Black;
            this.rtpSearch.TabItem.CustomSize = new System.Drawing.Size(45, 26);
            this.rtpSearch.TabItem.FocusedColor = System.Drawing.Color.White;
            this.rtpSearch.TabItem.FocusedFont = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.rtpSearch.TabItem.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.rtpSearch.TabItem.ForeColor = System.Drawing.Color.Silver;
            this.rtpSearch.TabItem.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefault1")));
            this.rtpSearch.TabItem.ImageDefaultVGA = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefaultVGA1")));
            this.rtpSearch.TabItem.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressed1")));
            this.rtpSearch.TabItem.ImagePressedVGA = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressedVGA1")));
            this.rtpSearch.TabItem.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Small;
            this.rtpSearch.TabItem.Name = "";
            this.rtpSearch.TabItem.TextAlignment = Renvaren.Controls.CommonControls.Alignment.MiddleCenter;
            // 
            // rtpExplore
            // 
            this.rtpExplore.Controls.Add(this.atGenus);
            this.rtpExplore.Controls.Add(this.edtGenusSearch);
            this.rtpExplore.Location = new System.Drawing.Point(0, 0);
            this.rtpExplore.Name = "rtpExplore";
            this.rtpExplore.Size = new System.Drawing.Size(240, 226);
            this.rtpExplore.TabItem.BackColor = System.Drawing.Color.Black;
            this.rtpExplore.TabItem.CustomSize = new System.Drawing.Size(45, 26);
            this.rtpExplore.TabItem.FocusedColor = System.Drawing.Color.White;
            this.rtpExplore.TabItem.FocusedFont = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.rtpExplore.TabItem.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.rtpExplore.TabItem.ForeColor = System.Drawing.Color.Silver;
            this.rtpExplore.TabItem.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefault2")));
            this.rtpExplore.TabItem.ImageDefaultVGA = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefaultVGA2")));
            this.rtpExplore.TabItem.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressed2")));
            this.rtpExplore.TabItem.ImagePressedVGA = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressedVGA2")));
            this.rtpExplore.TabItem.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Small;
            this.rtpExplore.TabItem.Name = "";
            this.rtpExplore.TabItem.TextAlignment = Renvaren.Controls.CommonControls.Alignment.MiddleCenter;
            // 
            // rtpMap
            // 
            this.rtpMap.Controls.Add(this.splMap);
            this.rtpMap.Controls.Add(this.pnlMap);
            this.rtpMap.Controls.Add(this.alSearchMap);
            this.rtpMap.Location = new System.Drawing.Point(0, 0);
            this.rtpMap.Name = "rtpMap";
            this.rtpMap.Size = new System.Drawing.Size(240, 226);
            this.rtpMap.TabItem.BackColor = System.Drawing.Color.Black;
            this.rtpMap.TabItem.CustomSize = new System.Drawing.Size(45, 26);
            this.rtpMap.TabItem.FocusedFont = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.rtpMap.TabItem.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.rtpMap.TabItem.ForeColor = System.Drawing.Color.Silver;
            this.rtpMap.TabItem.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefault3")));
            this.rtpMap.TabItem.ImageDefaultVGA = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefaultVGA3")));
            this.rtpMap.TabItem.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressed3")));
            this.rtpMap.TabItem.ImagePressedVGA = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressedVGA3")));
            this.rtpMap.TabItem.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Small;
            this.rtpMap.TabItem.Name = "";
            this.rtpMap.TabItem.TextAlignment = Renvaren.Controls.CommonControls.Alignment.MiddleCenter;
            // 
            // splMap
            // 
            this.splMap.BackColor = System.Drawing.Color.DarkGray;
            this.splMap.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splMap.Location = new System.Drawing.Point(0, 128);
            this.splMap.Name = "splMap";
            this.splMap.Size = new System.Drawing.Size(240, 10);
            // 
            // pnlMap
            // 
            this.pnlMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMap.Location = new System.Drawing.Point(0, 0);
            this.pnlMap.Name = "pnlMap";
            this.pnlMap.Size = new System.Drawing.Size(240, 138);
            // 
            // alSearchMap
            // 
            this.alSearchMap.DataRows.Clear();
            this.alSearchMap.DataRows.Add(new Renvaren.Controls.AdvancedList.Row(0, 0, -1, -1, new string[] {
                resources.GetString("alSearchMap.DataRows"),
                resources.GetString("alSearchMap.DataRows1"),
                resources.GetString("alSearchMap.DataRows2"),
                resources.GetString("alSearchMap.DataRows3")}));
            this.alSearchMap.DataRows.Add(new Renvaren.Controls.AdvancedList.Row(0, 0, -1, -1, new string[] {
                resources.GetString("alSearchMap.DataRows4"),
                resources.GetString("alSearchMap.DataRows5"),
                resources.GetString("alSearchMap.DataRows6"),
                resources.GetString("alSearchMap.DataRows7")}));
            this.alSearchMap.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.alSearchMap.GridColor = System.Drawing.Color.Gainsboro;
            this.alSearchMap.Location = new System.Drawing.Point(0, 138);
            this.alSearchMap.Name = "alSearchMap";
            this.alSearchMap.Size = new System.Drawing.Size(240, 88);
            this.alSearchMap.TabIndex = 18;
            this.alSearchMap.Templates.Add(this.rowTemplate3);
            this.alSearchMap.TouchScrolling = true;
            this.alSearchMap.ButtonClick += new Renvaren.Controls.AdvancedList.ButtonEventHandler(this.alSearchMap_ButtonClick);
            // 
            // rowTemplate3
            // 
            this.rowTemplate3.CellTemplates.Add(this.srmAccident);
            this.rowTemplate3.CellTemplates.Add(this.srmCultno);
            this.rowTemplate3.CellTemplates.Add(this.srmCultPlaceName);
            this.rowTemplate3.CellTemplates.Add(this.srmSelect);
            this.rowTemplate3.Height = 54;
            this.rowTemplate3.Name = "rowTemplate3";
            this.srmAccident.Alignment = Renvaren.Controls.AdvancedList.Alignment.MiddleCenter;
            this.srmAccident.CellSource.ColumnIndex = 0;
            this.srmAccident.DesignName = "srmAccident";
            this.srmAccident.Location = new System.Drawing.Point(0, 2);
            this.srmAccident.Name = "srmAccident";
            this.srmAccident.Size = new System.Drawing.Size(-1, 14);
            this.srmCultno.Alignment = Renvaren.Controls.AdvancedList.Alignment.MiddleLeft;
            this.srmCultno.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.srmCultno.CellSource.ColumnIndex = 3;
            this.srmCultno.DesignName = "srmCultno";
            this.srmCultno.Location = new System.Drawing.Point(0, 2);
            this.srmCultno.Name = "srmCultno";
            this.srmCultno.Size = new System.Drawing.Size(215, 14);
            this.srmCultno.Visible = false;
            this.srmCultPlaceName.Alignment = Renvaren.Controls.AdvancedList.Alignment.MiddleCenter;
            this.srmCultPlaceName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.srmCultPlaceName.CellSource.ColumnIndex = 2;
            this.srmCultPlaceName.DesignName = "srmCultPlaceName";
            this.srmCultPlaceName.Location = new System.Drawing.Point(0, 16);
            this.srmCultPlaceName.Name = "srmCultPlaceName";
            this.srmCultPlaceName.Size = new System.Drawing.Size(215, 14);
            this.srmSelect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.srmSelect.BorderColor = System.Drawing.Color.Transparent;
            this.srmSelect.DesignName = "srmSelect";
            this.srmSelect.ImageAlignment = Renvaren.Controls.AdvancedList.Alignment.MiddleLeft;
            this.srmSelect.Location = new System.Drawing.Point(216, 0);
            this.srmSelect.Name = "srmSelect";
            this.srmSelect.PressedBackColor = System.Drawing.Color.Transparent;
            this.srmSelect.PressedBorderColor = System.Drawing.Color.Transparent;
            this.srmSelect.Selectable = true;
            this.srmSelect.Size = new System.Drawing.Size(24, 56);
            // 
            // rtpHistory
            // 
            this.rtpHistory.Controls.Add(this.alHistory);
            this.rtpHistory.Location = new System.Drawing.Point(0, 0);
            this.rtpHistory.Name = "rtpHistory";
            this.rtpHistory.Size = new System.Drawing.Size(240, 226);
            this.rtpHistory.TabItem.BackColor = System.Drawing.Color.Black;
            this.rtpHistory.TabItem.CustomSize = new System.Drawing.Size(45, 26);
            this.rtpHistory.TabItem.FocusedColor = System.Drawing.Color.White;
            this.rtpHistory.TabItem.FocusedFont = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.rtpHistory.TabItem.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.rtpHistory.TabItem.ForeColor = System.Drawing.Color.Silver;
            this.rtpHistory.TabItem.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefault4")));
            this.rtpHistory.TabItem.ImageDefaultVGA = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefaultVGA4")));
            this.rtpHistory.TabItem.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressed4")));
            this.rtpHistory.TabItem.ImagePressedVGA = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressedVGA4")));
            this.rtpHistory.TabItem.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Small;
            this.rtpHistory.TabItem.Name = "";
            this.rtpHistory.TabItem.TextAlignment = Renvaren.Controls.CommonControls.Alignment.MiddleCenter;
            // 
            // srmTaxonName
            // 
            this.srmTaxonName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.srmTaxonName.AutoHeight = true;
            this.srmTaxonName.CellSource.ColumnIndex = 1;
            this.srmTaxonName.DesignName = "srmTaxonName";
            this.srmTaxonName.Location = new System.Drawing.Point(0, 28);
            this.srmTaxonName.Name = "srmTaxonName";
            this.srmTaxonName.Size = new System.Drawing.Size(215, 40);
            this.srmTaxonName.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            // 
            // mainToolbar
            // 
            this.mainToolbar.BackColor = System.Drawing.Color.Black;
            this.mainToolbar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mainToolbar.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mainToolbar.Items.Add(this.tbBack);
            this.mainToolbar.Items.Add(this.tbKeyboard);
            this.mainToolbar.Items.Add(this.tbClear);
            this.mainToolbar.Items.Add(this.tbQrCode);
            this.mainToolbar.Items.Add(this.tbAdd);
            this.mainToolbar.Items.Add(this.tbSearch);
            this.mainToolbar.Items.Add(this.tbOpenmap);
            this.mainToolbar.Items.Add(this.tbPrev);
            this.mainToolbar.Items.Add(this.tbNext);
            this.mainToolbar.Items.Add(this.tbZoomin);
            this.mainToolbar.Items.Add(this.tbZoomout);
            this.mainToolbar.ItemSpacing = 16;
            this.mainToolbar.Location = new System.Drawing.Point(0, 262);
            this.mainToolbar.Name = "mainToolbar";
            this.mainToolbar.Size = new System.Drawing.Size(240, 32);
            this.mainToolbar.TabIndex = 12;
            this.mainToolbar.Click += new System.EventHandler(this.mainToolbar_Click);
            this.mainToolbar.ItemEntered += new System.EventHandler(this.mainToolbar_ItemEntered);
            // 
            // tbBack
            // 
            this.tbBack.CustomSize = new System.Drawing.Size(32, 32);
            this.tbBack.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbBack.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Small;
            this.tbBack.Name = "tbBack";
            this.tbBack.StretchImage = true;
            this.tbBack.TextAlignment = Renvaren.Controls.CommonControls.Alignment.MiddleRight;
            this.tbBack.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.OnOff;
            // 
            // tbKeyboard
            // 
            this.tbKeyboard.CustomSize = new System.Drawing.Size(32, 32);
            this.tbKeyboard.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbKeyboard.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Small;
            this.tbKeyboard.Name = "tbKeyboard";
            this.tbKeyboard.StretchImage = true;
            this.tbKeyboard.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.OnOff;
            // 
            // tbClear
            // 
            this.tbClear.CustomSize = new System.Drawing.Size(32, 32);
            this.tbClear.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbClear.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Small;
            this.tbClear.Name = "tbClear";
            this.tbClear.StretchImage = true;
            this.tbClear.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.OnOff;
            // 
            // tbQrCode
            // 
            this.tbQrCode.CustomSize = new System.Drawing.Size(32, 32);
            this.tbQrCode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbQrCode.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Small;
            this.tbQrCode.Name = "tbQrCode";
            this.tbQrCode.StretchImage = true;
            this.tbQrCode.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.OnOff;
            // 
            // tbAdd
            // 
            this.tbAdd.CustomSize = new System.Drawing.Size(32, 32);
            this.tbAdd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbAdd.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Small;
            this.tbAdd.Name = "tbAdd";
            this.tbAdd.StretchImage = true;
            this.tbAdd.TextAlignment = Renvaren.Controls.CommonControls.Alignment.MiddleRight;
            this.tbAdd.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.OnOff;
            this.tbAdd.Visible = false;
            // 
            // tbSearch
            // 
            this.tbSearch.CustomSize = new System.Drawing.Size(32, 32);
            this.tbSearch.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbSearch.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Small;
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.StretchImage = true;
            this.tbSearch.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.OnOff;
            // 
            // tbOpenmap
            // 
            this.tbOpenmap.CustomSize = new System.Drawing.Size(32, 32);
            this.tbOpenmap.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbOpenmap.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Small;
            this.tbOpenmap.Name = "tbOpenmap";
            this.tbOpenmap.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.OnOff;
            this.tbOpenmap.Visible = false;
            // 
            // tbPrev
            // 
            this.tbPrev.CustomSize = new System.Drawing.Size(32, 32);
            this.tbPrev.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbPrev.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Small;
            this.tbPrev.Name = "tbPrev";
            this.tbPrev.StretchImage = true;
            this.tbPrev.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.OnOff;
            this.tbPrev.Visible = false;
            // 
            // tbNext
            // 
            this.tbNext.CustomSize = new System.Drawing.Size(32, 32);
            this.tbNext.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbNext.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Small;
            this.tbNext.Name = "tbNext";
            this.tbNext.StretchImage = true;
            this.tbNext.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.OnOff;
            this.tbNext.Visible = false;
            // 
            // tbZoomin
            // 
            this.tbZoomin.CustomSize = new System.Drawing.Size(32, 32);
            this.tbZoomin.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbZoomin.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Small;
            this.tbZoomin.Name = "tbZoomin";
            this.tbZoomin.StretchImage = true;
            this.tbZoomin.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.OnOff;
            this.tbZoomin.Visible = false;
            // 
            // tbZoomout
            // 
            this.tbZoomout.CustomSize = new System.Drawing.Size(32, 32);
            this.tbZoomout.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbZoomout.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Small;
            this.tbZoomout.Name = "tbZoomout";
            this.tbZoomout.StretchImage = true;
            this.tbZoomout.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.OnOff;
            this.tbZoomout.Visible = false;
            // 
            // mainKeyboard
            // 
            this.mainKeyboard.PanelPlacement = Renvaren.Controls.KeyboardPro.PanelPlacementType.InScreen;
            this.mainKeyboard.TapNotification = "No Sound";
            this.mainKeyboard.VisibilityChanged += new System.EventHandler(this.mainKeyboard_VisibilityChanged);
            // 
            // mnuAdvComboboxMenu
            // 
            this.mnuAdvComboboxMenu.MenuItems.Add(this.mnuAdvComboCancel);
            // 
            // mnuAdvComboCancel
            // 
            this.mnuAdvComboCancel.Text = "Cancel";
            this.mnuAdvComboCancel.Click += new System.EventHandler(this.mnuAdvComboCancel_Click);
            // 
            // pnlKeyboard
            // 
            this.pnlKeyboard.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlKeyboard.Location = new System.Drawing.Point(0, 252);
            this.pnlKeyboard.Name = "pnlKeyboard";
            this.pnlKeyboard.Size = new System.Drawing.Size(240, 10);
            // 
            // fmBrowse
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.ControlBox = false;
            this.Controls.Add(this.rtcMain);
            this.Controls.Add(this.pnlKeyboard);
            this.Controls.Add(this.mainToolbar);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "fmBrowse";
            this.Text = "IrisBG Mobile";
            this.Load += new System.EventHandler(this.fmBrowse_Load);
            this.Closed += new System.EventHandler(this.fmBrowse_Closed);
            this.Activated += new System.EventHandler(this.fmBrowse_Activated);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fmBrowse_KeyPress);
            this.Resize += new System.EventHandler(this.fmBrowse_Resize);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.fmBrowse_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmBrowse_KeyDown);
            this.pnlLookupKeybrd.ResumeLayout(false);
            this.atGenus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rtcMain)).EndInit();
            this.rtcMain.ResumeLayout(false);
            this.rtpLookup.ResumeLayout(false);
            this.pnlEdit.ResumeLayout(false);
            this.rtpSearch.ResumeLayout(false);
            this.rtpExplore.ResumeLayout(false);
            this.rtpMap.ResumeLayout(false);
            this.rtpHistory.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
