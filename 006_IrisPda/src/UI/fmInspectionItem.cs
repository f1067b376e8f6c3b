/*
 * A single shared form edits one inspection record, taken from a binding source the caller passes
 * in; saving and dirty tracking go through the CollEvent passed alongside it. Callers get the form
 * from Instance(owner) and then call ShowInspection, which stores both objects, binds the combos
 * and work-type boxes once, attaches the detail view and shows the form modally. Measurement items
 * are edited through a calculator dialog that writes straight to the current CollInspection, and
 * validation always redisplays that object's formatted string. Toolbar items and mapped keys drive
 * closing, saving, the on-screen keyboard and page changes. On closing with unsaved changes the
 * user may save, discard or stay.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renvaren.Controls.KeyboardPro;
using Renvaren.Controls.OutlookControls;
using Renvaren.Controls.CommonControls;
using Renvaren.Controls.SmartGrid;
using Renvaren.Controls.DetailView;
using Renvaren.Controls.AdvancedTree;
using Renvaren.Controls.AdvancedComboBox;
using Renvaren.Controls.MessageBox;
using IrisPda.UI;
using IrisPda.Data;
using System.Drawing;

namespace IrisPda.UI
{
	public class fmInspectionItem : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		private Renvaren.Controls.CommonControls.ToolbarControl mainToolbar;
		private Renvaren.Controls.CommonControls.ToolbarItem tbBack;
		private Renvaren.Controls.CommonControls.ToolbarItem tbKeyboard;
		private Renvaren.Controls.CommonControls.ToolbarItem tbSave;
		private Renvaren.Controls.CommonControls.ToolbarItem tbPrior;
		private Renvaren.Controls.CommonControls.ToolbarItem tbNext;

		private Renvaren.Controls.DetailView.DetailView dvInspection;
		private Renvaren.Controls.AdvancedComboBox.ItemTemplate SIZEL14;
		private Renvaren.Controls.AdvancedComboBox.TextCell textCell6;
		private Renvaren.Controls.AdvancedComboBox.TextCell textCell7;
		private Renvaren.Controls.AdvancedComboBox.ItemTemplate SIZEL12;
		private Renvaren.Controls.AdvancedComboBox.TextCell textCell8;
		private Renvaren.Controls.AdvancedComboBox.ItemTemplate SIZEL14A;
		private Renvaren.Controls.AdvancedComboBox.TextCell textCell9;
		private Renvaren.Controls.AdvancedComboBox.TextCell textCell10;
		private Renvaren.Controls.AdvancedComboBox.ItemTemplate SIZE14;
		private Renvaren.Controls.AdvancedComboBox.TextCell textCell1;
		private Renvaren.Controls.AdvancedComboBox.ItemTemplate SIZE12;
		private Renvaren.Controls.AdvancedComboBox.TextCell textCell2;
		private Renvaren.Controls.KeyboardPro.KeyboardPro mainKeyboard;
		private Panel pnlHeader;
		private ImageButton btnOpenAccession;
		private ItemTextBox dvcLocation;
		private ItemUIDateTime dvcInspDate;
		private ItemComboBox dvcEntryStatus;
		private ItemTextBox dvcComment;
		private ItemPageBreak dvcPageStatus;
		private ItemComboBox dvcOverallCondID;
		private ItemComboBox dvcOverallValueID;
		private ItemComboBox dvcAgeClassID;
		private ItemComboBox dvcLifeTimeID;
		private ItemComboBox dvcPhysCond;
		private ItemComboBox dvcStructCond;
		private ItemPageBreak dvcPageCondition;
		private ItemComboBox dvcWorkPriority;
		private ItemComboBox dvcSafetyRisk;
		private ItemCheckBox dvcWorktype0;
		private ItemCheckBox dvcWorktype1;
		private ItemCheckBox dvcWorktype2;
		private ItemCheckBox dvcWorktype3;
		private ItemCheckBox dvcWorktype4;
		private ItemCheckBox dvcWorktype5;
		private ItemCheckBox dvcWorktype6;
		private ItemCheckBox dvcWorktype7;
		private ItemCheckBox dvcWorktype8;
		private ItemCheckBox dvcWorktype9;
		private ItemTextBox dvcManagement;
		private ItemPageBreak dvcPageWork;
		private ItemComboBox dvcRootDamage;
		private ItemComboBox dvcStemDamage;
		private ItemComboBox dvcBranchDamage;
		private ItemComboBox dvcDecayDamage;
		private ItemComboBox dvcDiseaseDamage;
		private ItemComboBox dvcPestDamage;
		private ItemPageBreak dvcPageDamage;
		private ItemLinkButton dvcHeight;
		private ItemNumeric dvcTrunks;
		private ItemLinkButton dvcStemGirth;
		private ItemLinkButton dvcStemDiam;
		private ItemLinkButton dvcCrownN;
		private ItemLinkButton dvcCrownS;
		private ItemLinkButton dvcCrownE;
		private ItemLinkButton dvcCrownW;
		private ItemPageBreak dvcPageMeasurements;
		private TouchPanel tpTaxonName;
		private Label lblAccTitle;
		private Panel pnlKeyboard;
		/// <summary>
		/// The one shared form. OnDispose clears it when this form is disposed, so the next
		/// Instance call builds a fresh form.
		/// </summary>
		private static fmInspectionItem m_Instance;
		private StatusTooltip tpStatus;
		/// <summary>
		/// Supplied by the caller in ShowInspection. Its Current item is the CollInspection every
		/// handler reads and writes, and tbNext and tbPrior move its position.
		/// </summary>
		private BindingSource m_bsInspections;
		BindingSource m_bsAccession;
		/// <summary>
		/// IsDirty and Save are called on this object, not on the inspection itself, so it decides
		/// whether closing prompts and what gets saved.
		/// </summary>
		CollEvent m_boCollEvent;
		/// <summary>
		/// Set on the first BindControls call, so the one-time binding is skipped when both
		/// ShowInspection and Load call it.
		/// </summary>
		bool m_IsLoaded;

		#region Windows Forms Designer generated code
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
			this.components = new System.ComponentModel.Container();
			this.mainToolbar = new Renvaren.Controls.CommonControls.ToolbarControl();
			this.tbBack = new Renvaren.Controls.CommonControls.ToolbarItem();
			this.tbSave = new Renvaren.Controls.CommonControls.ToolbarItem();
			this.tbKeyboard = new Renvaren.Controls.CommonControls.ToolbarItem();
			this.tbPrior = new Renvaren.Controls.CommonControls.ToolbarItem();
			this.tbNext = new Renvaren.Controls.CommonControls.ToolbarItem();
			this.dvInspection = new Renvaren.Controls.DetailView.DetailView();
			this.dvcLocation = new Renvaren.Controls.DetailView.ItemTextBox();
			this.dvcInspDate = new Renvaren.Controls.DetailView.ItemUIDateTime();
			this.dvcEntryStatus = new Renvaren.Controls.DetailView.ItemComboBox();
			this.dvcComment = new Renvaren.Controls.DetailView.ItemTextBox();
			this.dvcPageStatus = new Renvaren.Controls.DetailView.ItemPageBreak();
			this.dvcOverallCondID = new Renvaren.Controls.DetailView.ItemComboBox();
			this.dvcOverallValueID = new Renvaren.Controls.DetailView.ItemComboBox();
			this.dvcAgeClassID = new Renvaren.Controls.DetailView.ItemComboBox();
			this.dvcLifeTimeID = new Renvaren.Controls.DetailView.ItemComboBox();
			this.dvcPhysCond = new Renvaren.Controls.DetailView.ItemComboBox();
			this.dvcStructCond = new Renvaren.Controls.DetailView.ItemComboBox();
			this.dvcPageCondition = new Renvaren.Controls.DetailView.ItemPageBreak();
			this.dvcWorkPriority = new Renvaren.Controls.DetailView.ItemComboBox();
			this.dvcSafetyRisk = new Renvaren.Controls.DetailView.ItemComboBox();
			this.dvcWorktype0 = new Renvaren.Controls.DetailView.ItemCheckBox();
			this.dvcWorktype1 = new Renvaren.Controls.DetailView.ItemCheckBox();
			this.dvcWorktype2 = new Renvaren.Controls.DetailView.ItemCheckBox();
			this.dvcWorktype3 = new Renvaren.Controls.DetailView.ItemCheckBox();
			this.dvcWorktype4 = new Renvaren.Controls.DetailView.ItemCheckBox();
			this.dvcWorktype5 = new Renvaren.Controls.DetailView.ItemCheckBox();
			this.dvcWorktype6 = new Renvaren.Controls.DetailView.ItemCheckBox();
			this.dvcWorktype7 = new Renvaren.Controls.DetailView.ItemCheckBox();
			this.dvcWorktype8 = new Renvaren.Controls.DetailView.ItemCheckBox();
			this.dvcWorktype9 = new Renvaren.Controls.DetailView.ItemCheckBox();
			this.dvcManagement = new Renvaren.Controls.DetailView.ItemTextBox();
			this.dvcPageWork = new Renvaren.Controls.DetailView.ItemPageBreak();
			this.dvcRootDamage = new Renvaren.Controls.DetailView.ItemComboBox();
			this.dvcStemDamage = new Renvaren.Controls.DetailView.ItemComboBox();
			this.dvcBranchDamage = new Renvaren.Controls.DetailView.ItemComboBox();
			this.dvcDecayDamage = new Renvaren.Controls.DetailView.ItemComboBox();
			this.dvcDiseaseDamage = new Renvaren.Controls.DetailView.ItemComboBox();
			this.dvcPestDamage = new Renvaren.Controls.DetailView.ItemComboBox();
			this.dvcPageDamage = new Renvaren.Controls.DetailView.ItemPageBreak();
			this.dvcHeight = new ItemLinkButton();
			this.dvcTrunks = new Renvaren.Controls.DetailView.ItemNumeric();
			this.dvcStemGirth = new ItemLinkButton();
			this.dvcStemDiam = new ItemLinkButton();
			this.dvcCrownN = new ItemLinkButton();
			this.dvcCrownS = new ItemLinkButton();
			this.dvcCrownE = new ItemLinkButton();
			this.dvcCrownW = new ItemLinkButton();
			this.dvcPageMeasurements = new Renvaren.Controls.DetailView.ItemPageBreak();
			this.SIZE14 = new Renvaren.Controls.AdvancedComboBox.ItemTemplate();
			this.textCell1 = new Renvaren.Controls.AdvancedComboBox.TextCell();
			this.SIZE12 = new Renvaren.Controls.AdvancedComboBox.ItemTemplate();
			this.textCell2 = new Renvaren.Controls.AdvancedComboBox.TextCell();
			this.SIZEL14 = new Renvaren.Controls.AdvancedComboBox.ItemTemplate();
			this.textCell6 = new Renvaren.Controls.AdvancedComboBox.TextCell();
			this.textCell7 = new Renvaren.Controls.AdvancedComboBox.TextCell();
			this.SIZEL12 = new Renvaren.Controls.AdvancedComboBox.ItemTemplate();
			this.textCell8 = new Renvaren.Controls.AdvancedComboBox.TextCell();
			this.SIZEL14A = new Renvaren.Controls.AdvancedComboBox.ItemTemplate();
			this.textCell9 = new Renvaren.Controls.AdvancedComboBox.TextCell();
			this.textCell10 = new Renvaren.Controls.AdvancedComboBox.TextCell();
			this.mainKeyboard = new Renvaren.Controls.KeyboardPro.KeyboardPro(this, this.components);
			this.pnlHeader = new System.Windows.Forms.Panel();
			this.tpTaxonName = new Renvaren.Controls.CommonControls.TouchPanel();
			this.lblAccTitle = new System.Windows.Forms.Label();
			this.btnOpenAccession = new Renvaren.Controls.OutlookControls.ImageButton();
			this.pnlKeyboard = new System.Windows.Forms.Panel();
			this.pnlHeader.SuspendLayout();
			this.tpTaxonName.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnOpenAccession)).BeginInit();
			this.SuspendLayout();
			// 
			// mainToolbar
			// 
			this.mainToolbar.BackColor = System.Drawing.Color.Black;
			this.mainToolbar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.mainToolbar.ForeColor = System.Drawing.SystemColors.WindowText;
			this.mainToolbar.Items.Add(this.tbBack);
			this.mainToolbar.Items.Add(this.tbSave);
			this.mainToolbar.Items.Add(this.tbKeyboard);
			this.mainToolbar.Items.Add(this.tbPrior);
			this.mainToolbar.Items.Add(this.tbNext);
			this.mainToolbar.ItemSpacing = 16;
			this.mainToolbar.Location = new System.Drawing.Point(0, 262);
			this.mainToolbar.Name = "mainToolbar";
			this.mainToolbar.Size = new System.Drawing.Size(240, 32);
			this.mainToolbar.TabIndex = 45;
			this.mainToolbar.ItemEntered += new System.EventHandler(this.mainToolbar_ItemEntered);
			// 
			// tbBack
			// 
			this.tbBack.CustomSize = new System.Drawing.Size(32, 32);
			this.tbBack.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbBack.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Custom;
			this.tbBack.Name = "tbBack";
			this.tbBack.StretchImage = true;
			this.tbBack.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.Immediate;
			// 
			// tbSave
			// 
			this.tbSave.CustomSize = new System.Drawing.Size(32, 32);
			this.tbSave.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbSave.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Custom;
			this.tbSave.Name = "tbSave";
			this.tbSave.StretchImage = true;
			this.tbSave.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.Immediate;
			// 
			// tbKeyboard
			// 
			this.tbKeyboard.CustomSize = new System.Drawing.Size(32, 32);
			this.tbKeyboard.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbKeyboard.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Custom;
			this.tbKeyboard.Name = "tbKeyboard";
			this.tbKeyboard.StretchImage = true;
			this.tbKeyboard.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.Immediate;
			// 
			// tbPrior
			// 
			this.tbPrior.CustomSize = new System.Drawing.Size(32, 32);
			this.tbPrior.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbPrior.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Custom;
			this.tbPrior.Name = "tbPrior";
			this.tbPrior.StretchImage = true;
			this.tbPrior.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.Immediate;
			this.tbPrior.Visible = false;
			// 
			// tbNext
			// 
			this.tbNext.CustomSize = new System.Drawing.Size(32, 32);
			this.tbNext.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbNext.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Custom;
			this.tbNext.Name = "tbNext";
			this.tbNext.StretchImage = true;
			this.tbNext.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.Immediate;
			this.tbNext.Visible = false;
			// 
			// dvInspection
			// 
			this.dvInspection.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
			this.dvInspection.BackColor = System.Drawing.SystemColors.Window;
			this.dvInspection.DisabledForeColor = System.Drawing.Color.DimGray;
			this.dvInspection.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dvInspection.Items.Add(this.dvcLocation);
			this.dvInspection.Items.Add(this.dvcInspDate);
			this.dvInspection.Items.Add(this.dvcEntryStatus);
			this.dvInspection.Items.Add(this.dvcComment);
			this.dvInspection.Items.Add(this.dvcPageStatus);
			this.dvInspection.Items.Add(this.dvcOverallCondID);
			this.dvInspection.Items.Add(this.dvcOverallValueID);
			this.dvInspection.Items.Add(this.dvcAgeClassID);
			this.dvInspection.Items.Add(this.dvcLifeTimeID);
			this.dvInspection.Items.Add(this.dvcPhysCond);
			this.dvInspection.Items.Add(this.dvcStructCond);
			this.dvInspection.Items.Add(this.dvcPageCondition);
			this.dvInspection.Items.Add(this.dvcWorkPriority);
			this.dvInspection.Items.Add(this.dvcSafetyRisk);
			this.dvInspection.Items.Add(this.dvcWorktype0);
			this.dvInspection.Items.Add(this.dvcWorktype1);
			this.dvInspection.Items.Add(this.dvcWorktype2);
			this.dvInspection.Items.Add(this.dvcWorktype3);
			this.dvInspection.Items.Add(this.dvcWorktype4);
			this.dvInspection.Items.Add(this.dvcWorktype5);
			this.dvInspection.Items.Add(this.dvcWorktype6);
			this.dvInspection.Items.Add(this.dvcWorktype7);
			this.dvInspection.Items.Add(this.dvcWorktype8);
			this.dvInspection.Items.Add(this.dvcWorktype9);
			this.dvInspection.Items.Add(this.dvcManagement);
			this.dvInspection.Items.Add(this.dvcPageWork);
			this.dvInspection.Items.Add(this.dvcRootDamage);
			this.dvInspection.Items.Add(this.dvcStemDamage);
			this.dvInspection.Items.Add(this.dvcBranchDamage);
			this.dvInspection.Items.Add(this.dvcDecayDamage);
			this.dvInspection.Items.Add(this.dvcDiseaseDamage);
			this.dvInspection.Items.Add(this.dvcPestDamage);
			this.dvInspection.Items.Add(this.dvcPageDamage);
			this.dvInspection.Items.Add(this.dvcHeight);
			this.dvInspection.Items.Add(this.dvcTrunks);
			this.dvInspection.Items.Add(this.dvcStemGirth);
			this.dvInspection.Items.Add(this.dvcStemDiam);
			this.dvInspection.Items.Add(this.dvcCrownN);
			this.dvInspection.Items.Add(this.dvcCrownS);
			this.dvInspection.Items.Add(this.dvcCrownE);
			this.dvInspection.Items.Add(this.dvcCrownW);
			this.dvInspection.Items.Add(this.dvcPageMeasurements);
			this.dvInspection.LabelWidth = 37;
			this.dvInspection.Location = new System.Drawing.Point(0, 24);
			this.dvInspection.Name = "dvInspection";
			this.dvInspection.PagerHeight = 28;
			this.dvInspection.PagesLocation = Renvaren.Controls.DetailView.RenvarenPagesLocation.Bottom;
			this.dvInspection.PagingStyle = Renvaren.Controls.DetailView.RenvarenPageStyle.Labeled;
			this.dvInspection.Size = new System.Drawing.Size(240, 218);
			this.dvInspection.TabIndex = 46;
			this.dvInspection.TabStop = false;
			this.dvInspection.TouchScrolling = true;
			this.dvInspection.UseClickVisualize = true;
			this.dvInspection.ItemClick += new Renvaren.Controls.DetailView.ItemEventHandler(this.dvInspection_ItemClick);
			this.dvInspection.ItemValidating += new Renvaren.Controls.DetailView.ItemValidatingEventHandler(this.dvInspection_ItemValidating);
			// 
			// dvcLocation
			// 
			this.dvcLocation.AutoHeight = true;
			this.dvcLocation.DataMember = "EntryInfo2";
			this.dvcLocation.Height = 27;
			this.dvcLocation.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
			this.dvcLocation.Label = "Location";
			this.dvcLocation.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcLocation.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcLocation.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcLocation.LabelHeight = 24;
			this.dvcLocation.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcLocation.Name = "dvcLocation";
			this.dvcLocation.ReadOnly = true;
			this.dvcLocation.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelUnderneath;
			this.dvcLocation.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcLocation.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			// 
			// dvcInspDate
			// 
			this.dvcInspDate.DataMember = "InspDateTime";
			this.dvcInspDate.DateTimeStyle = Renvaren.Controls.DetailView.RenvarenDateTimePickerStyle.Date;
			this.dvcInspDate.Height = 21;
			this.dvcInspDate.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
			this.dvcInspDate.Label = "Inspection date";
			this.dvcInspDate.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcInspDate.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcInspDate.LabelForeColor = System.Drawing.Color.DarkGray;
			this.dvcInspDate.LabelHeight = 24;
			this.dvcInspDate.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcInspDate.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 0);
			this.dvcInspDate.MinDate = new System.DateTime(0L);
			this.dvcInspDate.Name = "dvcInspDate";
			this.dvcInspDate.NoneText = "";
			this.dvcInspDate.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelUnderneath;
			this.dvcInspDate.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcInspDate.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			// 
			// dvcEntryStatus
			// 
			this.dvcEntryStatus.DataMember = "EntryStatus";
			this.dvcEntryStatus.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
			this.dvcEntryStatus.Height = 21;
			this.dvcEntryStatus.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
			this.dvcEntryStatus.Label = "Status";
			this.dvcEntryStatus.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcEntryStatus.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcEntryStatus.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcEntryStatus.LabelHeight = 24;
			this.dvcEntryStatus.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcEntryStatus.Name = "dvcEntryStatus";
			this.dvcEntryStatus.NewLine = false;
			this.dvcEntryStatus.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelUnderneath;
			this.dvcEntryStatus.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcEntryStatus.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			// 
			// dvcComment
			// 
			this.dvcComment.AutoHeight = true;
			this.dvcComment.DataMember = "Comment";
			this.dvcComment.Height = 27;
			this.dvcComment.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
			this.dvcComment.Label = "Comment";
			this.dvcComment.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcComment.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcComment.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcComment.LabelHeight = 24;
			this.dvcComment.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcComment.MultiLine = true;
			this.dvcComment.Name = "dvcComment";
			this.dvcComment.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelUnderneath;
			this.dvcComment.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcComment.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.dvcComment.WordWrap = true;
			// 
			// dvcPageStatus
			// 
			this.dvcPageStatus.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
			this.dvcPageStatus.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcPageStatus.Name = "dvcPageStatus";
			this.dvcPageStatus.TabPageColor = System.Drawing.Color.LightGray;
			this.dvcPageStatus.Text = "Status";
			this.dvcPageStatus.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcPageStatus.TextForeColor = System.Drawing.Color.Gray;
			// 
			// dvcOverallCondID
			// 
			this.dvcOverallCondID.DataMember = "OverallCondID";
			this.dvcOverallCondID.DisplayMember = "LabelName";
			this.dvcOverallCondID.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
			this.dvcOverallCondID.Height = 21;
			this.dvcOverallCondID.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
			this.dvcOverallCondID.Label = "Condition";
			this.dvcOverallCondID.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcOverallCondID.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcOverallCondID.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcOverallCondID.LabelHeight = 24;
			this.dvcOverallCondID.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcOverallCondID.Name = "dvcOverallCondID";
			this.dvcOverallCondID.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelUnderneath;
			this.dvcOverallCondID.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcOverallCondID.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.dvcOverallCondID.ValueMember = "LabelType";
			// 
			// dvcOverallValueID
			// 
			this.dvcOverallValueID.DataMember = "OverallValueID";
			this.dvcOverallValueID.DisplayMember = "LabelName";
			this.dvcOverallValueID.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
			this.dvcOverallValueID.Height = 21;
			this.dvcOverallValueID.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
			this.dvcOverallValueID.Label = "Value";
			this.dvcOverallValueID.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcOverallValueID.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcOverallValueID.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcOverallValueID.LabelHeight = 24;
			this.dvcOverallValueID.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcOverallValueID.Name = "dvcOverallValueID";
			this.dvcOverallValueID.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelUnderneath;
			this.dvcOverallValueID.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcOverallValueID.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.dvcOverallValueID.ValueMember = "LabelType";
			// 
			// dvcAgeClassID
			// 
			this.dvcAgeClassID.DataMember = "AgeClassID";
			this.dvcAgeClassID.DisplayMember = "LabelName";
			this.dvcAgeClassID.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
			this.dvcAgeClassID.Height = 21;
			this.dvcAgeClassID.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
			this.dvcAgeClassID.Label = "Age class";
			this.dvcAgeClassID.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcAgeClassID.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcAgeClassID.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcAgeClassID.LabelHeight = 24;
			this.dvcAgeClassID.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcAgeClassID.Name = "dvcAgeClassID";
			this.dvcAgeClassID.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelUnderneath;
			this.dvcAgeClassID.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcAgeClassID.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.dvcAgeClassID.ValueMember = "LabelType";
			// 
			// dvcLifeTimeID
			// 
			this.dvcLifeTimeID.DataMember = "LifeTimeID";
			this.dvcLifeTimeID.DisplayMember = "LabelName";
			this.dvcLifeTimeID.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
			this.dvcLifeTimeID.Height = 21;
			this.dvcLifeTimeID.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
			this.dvcLifeTimeID.Label = "Expected lifetime";
			this.dvcLifeTimeID.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcLifeTimeID.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcLifeTimeID.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcLifeTimeID.LabelHeight = 24;
			this.dvcLifeTimeID.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcLifeTimeID.Name = "dvcLifeTimeID";
			this.dvcLifeTimeID.NewLine = false;
			this.dvcLifeTimeID.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelUnderneath;
			this.dvcLifeTimeID.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcLifeTimeID.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.dvcLifeTimeID.ValueMember = "LabelType";
			// 
			// dvcPhysCond
			// 
			this.dvcPhysCond.DataMember = "PhysCond";
			this.dvcPhysCond.DisplayMember = "LabelName";
			this.dvcPhysCond.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
			this.dvcPhysCond.Height = 21;
			this.dvcPhysCond.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
			this.dvcPhysCond.Label = "Physical condition";
			this.dvcPhysCond.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcPhysCond.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcPhysCond.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcPhysCond.LabelHeight = 24;
			this.dvcPhysCond.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcPhysCond.Name = "dvcPhysCond";
			this.dvcPhysCond.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelUnderneath;
			this.dvcPhysCond.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcPhysCond.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.dvcPhysCond.ValueMember = "LabelType";
			// 
			// dvcStructCond
			// 
			this.dvcStructCond.DataMember = "StructCond";
			this.dvcStructCond.DisplayMember = "LabelName";
			this.dvcStructCond.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
			this.dvcStructCond.Height = 21;
			this.dvcStructCond.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
			this.dvcStructCond.Label = "Structural condition";
			this.dvcStructCond.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcStructCond.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcStructCond.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcStructCond.LabelHeight = 24;
			this.dvcStructCond.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcStructCond.Name = "dvcStructCond";
			this.dvcStructCond.NewLine = false;
			this.dvcStructCond.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelUnderneath;
			this.dvcStructCond.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcStructCond.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.dvcStructCond.ValueMember = "LabelType";
			// 
			// dvcPageCondition
			// 
			this.dvcPageCondition.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcPageCondition.Name = "dvcPageCondition";
			this.dvcPageCondition.TabPageColor = System.Drawing.Color.LightGray;
			this.dvcPageCondition.Text = "Cond.";
			this.dvcPageCondition.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcPageCondition.TextForeColor = System.Drawing.Color.Gray;
			// 
			// dvcWorkPriority
			// 
			this.dvcWorkPriority.DataMember = "WorkPriority";
			this.dvcWorkPriority.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
			this.dvcWorkPriority.Height = 21;
			this.dvcWorkPriority.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
			this.dvcWorkPriority.Label = "Priority";
			this.dvcWorkPriority.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcWorkPriority.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcWorkPriority.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcWorkPriority.LabelHeight = 24;
			this.dvcWorkPriority.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcWorkPriority.Name = "dvcWorkPriority";
			this.dvcWorkPriority.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelUnderneath;
			this.dvcWorkPriority.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcWorkPriority.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			// 
			// dvcSafetyRisk
			// 
			this.dvcSafetyRisk.DataMember = "SafetyRisk";
			this.dvcSafetyRisk.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
			this.dvcSafetyRisk.Height = 21;
			this.dvcSafetyRisk.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
			this.dvcSafetyRisk.Label = "Safety risk";
			this.dvcSafetyRisk.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcSafetyRisk.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcSafetyRisk.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcSafetyRisk.LabelHeight = 24;
			this.dvcSafetyRisk.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcSafetyRisk.Name = "dvcSafetyRisk";
			this.dvcSafetyRisk.NewLine = false;
			this.dvcSafetyRisk.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelUnderneath;
			this.dvcSafetyRisk.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcSafetyRisk.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			// 
			// dvcWorktype0
			// 
			this.dvcWorktype0.CheckBoxLocation = Renvaren.Controls.DetailView.RenvarenCheckBoxLocation.Left;
			this.dvcWorktype0.DataMember = "WorkType0";
			this.dvcWorktype0.Height = 28;
			this.dvcWorktype0.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.Bottom;
			this.dvcWorktype0.Label = "Worktype0";
			this.dvcWorktype0.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcWorktype0.LabelFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.dvcWorktype0.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcWorktype0.LabelWidth = 200;
			this.dvcWorktype0.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Center;
			this.dvcWorktype0.Name = "dvcWorktype0";
			this.dvcWorktype0.QuickChange = true;
			this.dvcWorktype0.ThreeState = false;
			// 
			// dvcWorktype1
			// 
			this.dvcWorktype1.CheckBoxLocation = Renvaren.Controls.DetailView.RenvarenCheckBoxLocation.Left;
			this.dvcWorktype1.DataMember = "WorkType1";
			this.dvcWorktype1.Height = 28;
			this.dvcWorktype1.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.Bottom;
			this.dvcWorktype1.Label = "Worktype1";
			this.dvcWorktype1.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcWorktype1.LabelFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.dvcWorktype1.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcWorktype1.LabelWidth = 200;
			this.dvcWorktype1.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Center;
			this.dvcWorktype1.Name = "dvcWorktype1";
			this.dvcWorktype1.QuickChange = true;
			this.dvcWorktype1.ThreeState = false;
			// 
			// dvcWorktype2
			// 
			this.dvcWorktype2.CheckBoxLocation = Renvaren.Controls.DetailView.RenvarenCheckBoxLocation.Left;
			this.dvcWorktype2.DataMember = "WorkType2";
			this.dvcWorktype2.Height = 28;
			this.dvcWorktype2.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.Bottom;
			this.dvcWorktype2.Label = "Worktype2";
			this.dvcWorktype2.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcWorktype2.LabelFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.dvcWorktype2.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcWorktype2.LabelWidth = 200;
			this.dvcWorktype2.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Center;
			this.dvcWorktype2.Name = "dvcWorktype2";
			this.dvcWorktype2.QuickChange = true;
			this.dvcWorktype2.ThreeState = false;
			// 
			// dvcWorktype3
			// 
			this.dvcWorktype3.CheckBoxLocation = Renvaren.Controls.DetailView.RenvarenCheckBoxLocation.Left;
			this.dvcWorktype3.DataMember = "WorkType3";
			this.dvcWorktype3.Height = 28;
			this.dvcWorktype3.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.Bottom;
			this.dvcWorktype3.Label = "Worktype3";
			this.dvcWorktype3.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcWorktype3.LabelFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.dvcWorktype3.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcWorktype3.LabelWidth = 200;
			this.dvcWorktype3.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Center;
			this.dvcWorktype3.Name = "dvcWorktype3";
			this.dvcWorktype3.QuickChange = true;
			this.dvcWorktype3.ThreeState = false;
			// 
			// dvcWorktype4
			// 
			this.dvcWorktype4.CheckBoxLocation = Renvaren.Controls.DetailView.RenvarenCheckBoxLocation.Left;
			this.dvcWorktype4.DataMember = "WorkType4";
			this.dvcWorktype4.Height = 28;
			this.dvcWorktype4.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.Bottom;
			this.dvcWorktype4.Label = "Worktype4";
			this.dvcWorktype4.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcWorktype4.LabelFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.dvcWorktype4.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcWorktype4.LabelWidth = 200;
			this.dvcWorktype4.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Center;
			this.dvcWorktype4.Name = "dvcWorktype4";
			this.dvcWorktype4.QuickChange = true;
			this.dvcWorktype4.ThreeState = false;
			// 
			// dvcWorktype5
			// 
			this.dvcWorktype5.CheckBoxLocation = Renvaren.Controls.DetailView.RenvarenCheckBoxLocation.Left;
			this.dvcWorktype5.DataMember = "WorkType5";
			this.dvcWorktype5.Height = 28;
			this.dvcWorktype5.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.Bottom;
			this.dvcWorktype5.Label = "Worktype5";
			this.dvcWorktype5.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcWorktype5.LabelFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.dvcWorktype5.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcWorktype5.LabelWidth = 200;
			this.dvcWorktype5.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Center;
			this.dvcWorktype5.Name = "dvcWorktype5";
			this.dvcWorktype5.QuickChange = true;
			this.dvcWorktype5.ThreeState = false;
			// 
			// dvcWorktype6
			// 
			this.dvcWorktype6.CheckBoxLocation = Renvaren.Controls.DetailView.RenvarenCheckBoxLocation.Left;
			this.dvcWorktype6.DataMember = "WorkType6";
			this.dvcWorktype6.Height = 28;
			this.dvcWorktype6.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.Bottom;
			this.dvcWorktype6.Label = "Worktype6";
			this.dvcWorktype6.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcWorktype6.LabelFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.dvcWorktype6.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcWorktype6.LabelWidth = 200;
			this.dvcWorktype6.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Center;
			this.dvcWorktype6.Name = "dvcWorktype6";
			this.dvcWorktype6.QuickChange = true;
			this.dvcWorktype6.ThreeState = false;
			// 
			// dvcWorktype7
			// 
			this.dvcWorktype7.CheckBoxLocation = Renvaren.Controls.DetailView.RenvarenCheckBoxLocation.Left;
			this.dvcWorktype7.DataMember = "WorkType7";
			this.dvcWorktype7.Height = 28;
			this.dvcWorktype7.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.Bottom;
			this.dvcWorktype7.Label = "Worktype7";
			this.dvcWorktype7.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcWorktype7.LabelFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.dvcWorktype7.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcWorktype7.LabelWidth = 200;
			this.dvcWorktype7.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Center;
			this.dvcWorktype7.Name = "dvcWorktype7";
			this.dvcWorktype7.QuickChange = true;
			this.dvcWorktype7.ThreeState = false;
			// 
			// dvcWorktype8
			// 
			this.dvcWorktype8.CheckBoxLocation = Renvaren.Controls.DetailView.RenvarenCheckBoxLocation.Left;
			this.dvcWorktype8.DataMember = "WorkType8";
			this.dvcWorktype8.Height = 28;
			this.dvcWorktype8.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.Bottom;
			this.dvcWorktype8.Label = "Worktype8";
			this.dvcWorktype8.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcWorktype8.LabelFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.dvcWorktype8.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcWorktype8.LabelWidth = 200;
			this.dvcWorktype8.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Center;
			this.dvcWorktype8.Name = "dvcWorktype8";
			this.dvcWorktype8.QuickChange = true;
			this.dvcWorktype8.ThreeState = false;
			// 
			// dvcWorktype9
			// 
			this.dvcWorktype9.CheckBoxLocation = Renvaren.Controls.DetailView.RenvarenCheckBoxLocation.Left;
			this.dvcWorktype9.DataMember = "WorkType9";
			this.dvcWorktype9.Height = 28;
			this.dvcWorktype9.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.Bottom;
			this.dvcWorktype9.Label = "Worktype9";
			this.dvcWorktype9.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcWorktype9.LabelFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.dvcWorktype9.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcWorktype9.LabelWidth = 200;
			this.dvcWorktype9.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Center;
			this.dvcWorktype9.Name = "dvcWorktype9";
			this.dvcWorktype9.QuickChange = true;
			this.dvcWorktype9.ThreeState = false;
			// 
			// dvcManagement
			// 
			this.dvcManagement.AutoHeight = true;
			this.dvcManagement.DataMember = "Management";
			this.dvcManagement.Height = 27;
			this.dvcManagement.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
			this.dvcManagement.Label = "Management";
			this.dvcManagement.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcManagement.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcManagement.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcManagement.LabelHeight = 24;
			this.dvcManagement.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcManagement.MultiLine = true;
			this.dvcManagement.Name = "dvcManagement";
			this.dvcManagement.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelUnderneath;
			this.dvcManagement.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcManagement.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.dvcManagement.WordWrap = true;
			// 
			// dvcPageWork
			// 
			this.dvcPageWork.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcPageWork.Name = "dvcPageWork";
			this.dvcPageWork.TabPageColor = System.Drawing.Color.LightGray;
			this.dvcPageWork.Text = "Work";
			this.dvcPageWork.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcPageWork.TextForeColor = System.Drawing.Color.Gray;
			// 
			// dvcRootDamage
			// 
			this.dvcRootDamage.DataMember = "RootDamage";
			this.dvcRootDamage.DisplayMember = "LabelName";
			this.dvcRootDamage.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
			this.dvcRootDamage.Height = 21;
			this.dvcRootDamage.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
			this.dvcRootDamage.Label = "Root damage";
			this.dvcRootDamage.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcRootDamage.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcRootDamage.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcRootDamage.LabelHeight = 24;
			this.dvcRootDamage.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcRootDamage.Name = "dvcRootDamage";
			this.dvcRootDamage.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelUnderneath;
			this.dvcRootDamage.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcRootDamage.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.dvcRootDamage.ValueMember = "LabelType";
			// 
			// dvcStemDamage
			// 
			this.dvcStemDamage.DataMember = "StemDamage";
			this.dvcStemDamage.DisplayMember = "LabelName";
			this.dvcStemDamage.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
			this.dvcStemDamage.Height = 21;
			this.dvcStemDamage.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
			this.dvcStemDamage.Label = "Stem damage";
			this.dvcStemDamage.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcStemDamage.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcStemDamage.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcStemDamage.LabelHeight = 24;
			this.dvcStemDamage.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcStemDamage.Name = "dvcStemDamage";
			this.dvcStemDamage.NewLine = false;
			this.dvcStemDamage.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelUnderneath;
			this.dvcStemDamage.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcStemDamage.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.dvcStemDamage.ValueMember = "LabelType";
			// 
			// dvcBranchDamage
			// 
			this.dvcBranchDamage.DataMember = "BranchDamage";
			this.dvcBranchDamage.DisplayMember = "LabelName";
			this.dvcBranchDamage.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
			this.dvcBranchDamage.Height = 21;
			this.dvcBranchDamage.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
			this.dvcBranchDamage.Label = "Branch damage";
			this.dvcBranchDamage.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcBranchDamage.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcBranchDamage.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcBranchDamage.LabelHeight = 24;
			this.dvcBranchDamage.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcBranchDamage.Name = "dvcBranchDamage";
			this.dvcBranchDamage.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelUnderneath;
			this.dvcBranchDamage.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcBranchDamage.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.dvcBranchDamage.ValueMember = "LabelType";
			// 
			// dvcDecayDamage
			// 
			this.dvcDecayDamage.DataMember = "DecayDamage";
			this.dvcDecayDamage.DisplayMember = "LabelName";
			this.dvcDecayDamage.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
			this.dvcDecayDamage.Height = 21;
			this.dvcDecayDamage.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
			this.dvcDecayDamage.Label = "Decay";
			this.dvcDecayDamage.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcDecayDamage.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcDecayDamage.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcDecayDamage.LabelHeight = 24;
			this.dvcDecayDamage.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcDecayDamage.Name = "dvcDecayDamage";
			this.dvcDecayDamage.NewLine = false;
			this.dvcDecayDamage.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelUnderneath;
			this.dvcDecayDamage.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcDecayDamage.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.dvcDecayDamage.ValueMember = "LabelType";
			// 
			// dvcDiseaseDamage
			// 
			this.dvcDiseaseDamage.DataMember = "DiseaseDamage";
			this.dvcDiseaseDamage.DisplayMember = "LabelName";
			this.dvcDiseaseDamage.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
			this.dvcDiseaseDamage.Height = 21;
			this.dvcDiseaseDamage.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
			this.dvcDiseaseDamage.Label = "Disease";
			this.dvcDiseaseDamage.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcDiseaseDamage.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcDiseaseDamage.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcDiseaseDamage.LabelHeight = 24;
			this.dvcDiseaseDamage.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcDiseaseDamage.Name = "dvcDiseaseDamage";
			this.dvcDiseaseDamage.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelUnderneath;
			this.dvcDiseaseDamage.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcDiseaseDamage.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.dvcDiseaseDamage.ValueMember = "LabelType";
			// 
			// dvcPestDamage
			// 
			this.dvcPestDamage.DataMember = "PestDamage";
			this.dvcPestDamage.DisplayMember = "LabelName";
			this.dvcPestDamage.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
			this.dvcPestDamage.Height = 21;
			this.dvcPestDamage.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
			this.dvcPestDamage.Label = "Pest";
			this.dvcPestDamage.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcPestDamage.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcPestDamage.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcPestDamage.LabelHeight = 24;
			this.dvcPestDamage.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcPestDamage.Name = "dvcPestDamage";
			this.dvcPestDamage.NewLine = false;
			this.dvcPestDamage.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelUnderneath;
			this.dvcPestDamage.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcPestDamage.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.dvcPestDamage.ValueMember = "LabelType";
			// 
			// dvcPageDamage
			// 
			this.dvcPageDamage.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcPageDamage.Name = "dvcPageDamage";
			this.dvcPageDamage.TabPageColor = System.Drawing.Color.LightGray;
			this.dvcPageDamage.Text = "Damage";
			this.dvcPageDamage.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcPageDamage.TextForeColor = System.Drawing.Color.Gray;
			// 
			// dvcHeight
			// 
			this.dvcHeight.ButtonLike = true;
			this.dvcHeight.DataMember = "Height";
			this.dvcHeight.Height = 21;
			this.dvcHeight.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
			this.dvcHeight.Label = "Height";
			this.dvcHeight.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcHeight.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcHeight.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcHeight.LabelHeight = 24;
			this.dvcHeight.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcHeight.Name = "dvcHeight";
			this.dvcHeight.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelUnderneath;
			this.dvcHeight.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcHeight.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			// 
			// dvcTrunks
			// 
			this.dvcTrunks.AllowNoneValue = true;
			this.dvcTrunks.DataMember = "Trunks";
			this.dvcTrunks.Height = 21;
			this.dvcTrunks.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
			this.dvcTrunks.Label = "Trunks";
			this.dvcTrunks.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcTrunks.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcTrunks.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcTrunks.LabelHeight = 24;
			this.dvcTrunks.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcTrunks.Name = "dvcTrunks";
			this.dvcTrunks.NewLine = false;
			this.dvcTrunks.NoneText = "";
			this.dvcTrunks.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelUnderneath;
			this.dvcTrunks.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.dvcTrunks.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcTrunks.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.dvcTrunks.UpDownAlign = Renvaren.Controls.NumericUpDown.UpDownAlignment.Right;
			this.dvcTrunks.UpDownStyle = Renvaren.Controls.NumericUpDown.UpDownStyle.Vertical;
			this.dvcTrunks.UpDownWidth = 21;
			// 
			// dvcStemGirth
			// 
			this.dvcStemGirth.ButtonLike = true;
			this.dvcStemGirth.DataMember = "StemGirth";
			this.dvcStemGirth.Height = 21;
			this.dvcStemGirth.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
			this.dvcStemGirth.Label = "Girth";
			this.dvcStemGirth.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcStemGirth.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcStemGirth.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcStemGirth.LabelHeight = 24;
			this.dvcStemGirth.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcStemGirth.Name = "dvcStemGirth";
			this.dvcStemGirth.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelUnderneath;
			this.dvcStemGirth.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcStemGirth.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			// 
			// dvcStemDiam
			// 
			this.dvcStemDiam.ButtonLike = true;
			this.dvcStemDiam.DataMember = "StemDiam";
			this.dvcStemDiam.Height = 21;
			this.dvcStemDiam.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
			this.dvcStemDiam.Label = "Diameter";
			this.dvcStemDiam.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcStemDiam.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcStemDiam.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcStemDiam.LabelHeight = 24;
			this.dvcStemDiam.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcStemDiam.Name = "dvcStemDiam";
			this.dvcStemDiam.NewLine = false;
			this.dvcStemDiam.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelUnderneath;
			this.dvcStemDiam.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcStemDiam.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			// 
			// dvcCrownN
			// 
			this.dvcCrownN.ButtonLike = true;
			this.dvcCrownN.DataMember = "CrownN";
			this.dvcCrownN.Height = 21;
			this.dvcCrownN.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
			this.dvcCrownN.Label = "Crown w. north";
			this.dvcCrownN.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcCrownN.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcCrownN.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcCrownN.LabelHeight = 24;
			this.dvcCrownN.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcCrownN.Name = "dvcCrownN";
			this.dvcCrownN.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelUnderneath;
			this.dvcCrownN.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcCrownN.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			// 
			// dvcCrownS
			// 
			this.dvcCrownS.ButtonLike = true;
			this.dvcCrownS.DataMember = "CrownS";
			this.dvcCrownS.Height = 21;
			this.dvcCrownS.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
			this.dvcCrownS.Label = "Crown w. south";
			this.dvcCrownS.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcCrownS.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcCrownS.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcCrownS.LabelHeight = 24;
			this.dvcCrownS.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcCrownS.Name = "dvcCrownS";
			this.dvcCrownS.NewLine = false;
			this.dvcCrownS.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelUnderneath;
			this.dvcCrownS.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcCrownS.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			// 
			// dvcCrownE
			// 
			this.dvcCrownE.ButtonLike = true;
			this.dvcCrownE.DataMember = "CrownE";
			this.dvcCrownE.Height = 21;
			this.dvcCrownE.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
			this.dvcCrownE.Label = "Crown w. east";
			this.dvcCrownE.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcCrownE.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcCrownE.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcCrownE.LabelHeight = 24;
			this.dvcCrownE.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcCrownE.Name = "dvcCrownE";
			this.dvcCrownE.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelUnderneath;
			this.dvcCrownE.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcCrownE.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			// 
			// dvcCrownW
			// 
			this.dvcCrownW.ButtonLike = true;
			this.dvcCrownW.DataMember = "CrownW";
			this.dvcCrownW.Height = 21;
			this.dvcCrownW.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.None;
			this.dvcCrownW.Label = "Crown w. west";
			this.dvcCrownW.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcCrownW.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcCrownW.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcCrownW.LabelHeight = 24;
			this.dvcCrownW.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcCrownW.Name = "dvcCrownW";
			this.dvcCrownW.NewLine = false;
			this.dvcCrownW.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelUnderneath;
			this.dvcCrownW.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcCrownW.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			// 
			// dvcPageMeasurements
			// 
			this.dvcPageMeasurements.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcPageMeasurements.Name = "dvcPageMeasurements";
			this.dvcPageMeasurements.TabPageColor = System.Drawing.Color.LightGray;
			this.dvcPageMeasurements.Text = "Measurements";
			this.dvcPageMeasurements.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcPageMeasurements.TextForeColor = System.Drawing.Color.Gray;
			// 
			// SIZE14
			// 
			this.SIZE14.CellTemplates.Add(this.textCell1);
			this.SIZE14.Height = 26;
			this.SIZE14.Name = "SIZE14";
			this.textCell1.CellSource.ColumnIndex = 1;
			this.textCell1.DesignName = "textCell1";
			this.textCell1.Location = new System.Drawing.Point(0, 0);
			this.textCell1.Selectable = true;
			this.textCell1.Size = new System.Drawing.Size(-1, 26);
			this.textCell1.TextFont = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
			// 
			// SIZE12
			// 
			this.SIZE12.CellTemplates.Add(this.textCell2);
			this.SIZE12.Height = 19;
			this.SIZE12.Name = "SIZE12";
			this.textCell2.CellSource.ColumnIndex = 1;
			this.textCell2.DesignName = "textCell2";
			this.textCell2.Location = new System.Drawing.Point(0, 0);
			this.textCell2.Size = new System.Drawing.Size(-1, 19);
			this.textCell2.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			// 
			// SIZEL14
			// 
			this.SIZEL14.CellTemplates.Add(this.textCell6);
			this.SIZEL14.CellTemplates.Add(this.textCell7);
			this.SIZEL14.Height = 32;
			this.SIZEL14.Name = "SIZEL14";
			this.textCell6.CellSource.ColumnIndex = 2;
			this.textCell6.DesignName = "textCell6";
			this.textCell6.Location = new System.Drawing.Point(0, 0);
			this.textCell6.Size = new System.Drawing.Size(-1, 13);
			this.textCell7.CellSource.ColumnIndex = 3;
			this.textCell7.DesignName = "textCell7";
			this.textCell7.Location = new System.Drawing.Point(0, 13);
			this.textCell7.Selectable = true;
			this.textCell7.Size = new System.Drawing.Size(-1, 21);
			this.textCell7.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			// 
			// SIZEL12
			// 
			this.SIZEL12.CellTemplates.Add(this.textCell8);
			this.SIZEL12.Height = 19;
			this.SIZEL12.Name = "SIZEL12";
			this.textCell8.CellSource.ColumnIndex = 3;
			this.textCell8.DesignName = "textCell8";
			this.textCell8.Location = new System.Drawing.Point(0, 0);
			this.textCell8.Size = new System.Drawing.Size(-1, 21);
			this.textCell8.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			// 
			// SIZEL14A
			// 
			this.SIZEL14A.CellTemplates.Add(this.textCell9);
			this.SIZEL14A.CellTemplates.Add(this.textCell10);
			this.SIZEL14A.Height = 32;
			this.SIZEL14A.Name = "SIZEL14A";
			this.textCell9.BackColor = System.Drawing.Color.LightGray;
			this.textCell9.CellSource.ColumnIndex = 2;
			this.textCell9.DesignName = "textCell9";
			this.textCell9.Location = new System.Drawing.Point(0, 0);
			this.textCell9.Size = new System.Drawing.Size(-1, 13);
			this.textCell10.BackColor = System.Drawing.Color.LightGray;
			this.textCell10.CellSource.ColumnIndex = 3;
			this.textCell10.DesignName = "textCell10";
			this.textCell10.Location = new System.Drawing.Point(0, 13);
			this.textCell10.Size = new System.Drawing.Size(-1, 21);
			this.textCell10.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			// 
			// mainKeyboard
			// 
			this.mainKeyboard.PanelPlacement = Renvaren.Controls.KeyboardPro.PanelPlacementType.BelowInputPanel;
			this.mainKeyboard.TapNotification = "No Sound";
			this.mainKeyboard.VisibilityChanged += new System.EventHandler(this.mainKeyboard_VisibilityChanged);
			// 
			// pnlHeader
			// 
			this.pnlHeader.BackColor = System.Drawing.Color.White;
			this.pnlHeader.Controls.Add(this.tpTaxonName);
			this.pnlHeader.Controls.Add(this.btnOpenAccession);
			this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlHeader.Location = new System.Drawing.Point(0, 0);
			this.pnlHeader.Name = "pnlHeader";
			this.pnlHeader.Size = new System.Drawing.Size(240, 24);
			// 
			// tpTaxonName
			// 
			this.tpTaxonName.BackColor = System.Drawing.Color.White;
			this.tpTaxonName.Controls.Add(this.lblAccTitle);
			this.tpTaxonName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tpTaxonName.HScrollBarProperties.Show = false;
			this.tpTaxonName.Location = new System.Drawing.Point(0, 0);
			this.tpTaxonName.Name = "tpTaxonName";
			this.tpTaxonName.Size = new System.Drawing.Size(216, 24);
			this.tpTaxonName.VScrollBarProperties.Enabled = false;
			// 
			// lblAccTitle
			// 
			this.lblAccTitle.BackColor = System.Drawing.Color.White;
			this.lblAccTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.lblAccTitle.ForeColor = System.Drawing.Color.Black;
			this.lblAccTitle.Location = new System.Drawing.Point(0, 0);
			this.lblAccTitle.Name = "lblAccTitle";
			this.lblAccTitle.Size = new System.Drawing.Size(500, 20);
			this.lblAccTitle.Text = "1973/142 Skimmia japonica";
			// 
			// btnOpenAccession
			// 
			this.btnOpenAccession.Dock = System.Windows.Forms.DockStyle.Right;
			this.btnOpenAccession.Location = new System.Drawing.Point(216, 0);
			this.btnOpenAccession.Name = "btnOpenAccession";
			this.btnOpenAccession.Size = new System.Drawing.Size(24, 24);
			this.btnOpenAccession.TabIndex = 5;
			this.btnOpenAccession.Click += new System.EventHandler(this.btnOpenAccession_Click);
			// 
			// pnlKeyboard
			// 
			this.pnlKeyboard.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlKeyboard.Location = new System.Drawing.Point(0, 242);
			this.pnlKeyboard.Name = "pnlKeyboard";
			this.pnlKeyboard.Size = new System.Drawing.Size(240, 20);
			// 
			// fmInspectionItem
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.dvInspection);
			this.Controls.Add(this.pnlHeader);
			this.Controls.Add(this.pnlKeyboard);
			this.Controls.Add(this.mainToolbar);
			this.KeyPreview = true;
			this.MinimizeBox = false;
			this.Name = "fmInspectionItem";
			this.Text = "IrisBG Mobile";
			this.Load += new System.EventHandler(this.fmInspectionItem_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.fmInspectionItem_Closing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmInspectionItem_KeyDown);
			this.pnlHeader.ResumeLayout(false);
			this.tpTaxonName.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.btnOpenAccession)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		public fmInspectionItem()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The panel stays hidden until the keyboard appears; mainKeyboard_VisibilityChanged
			// then sizes it to the keyboard.
			pnlKeyboard.Visible = false;
			tpStatus = new StatusTooltip();
			Controls.Add(tpStatus);
			mainKeyboard.TapNotification = Settings.Instance.KeyboardTapTapNotification;
			ControlImageHelper.AssignImage(tbBack, "Toolbar.Back");
			ControlImageHelper.AssignImage(tbSave, "Toolbar.Save");
			ControlImageHelper.AssignImage(tbKeyboard, "Toolbar.Keyboard");
			ControlImageHelper.AssignImage(tbPrior, "Toolbar.Up");
			ControlImageHelper.AssignImage(tbNext, "Toolbar.Down");
			ControlImageHelper.AssignImage(btnOpenAccession, "Buttons.OpenSml", "Buttons.BusySml");
			// Registering the Disposer in components makes Dispose(true) run OnDispose, which
			// drops the static reference along with the form.
			components.Add(new Disposer(OnDispose));
		}

		protected void OnDispose(bool disposing)
		{
			// The reference is cleared only when it points at this form, so disposing any other
			// instance leaves the shared one in place.
			if (m_Instance == this)
				m_Instance = null;
		}

		public static void DisposeInstance()
		{
			if (m_Instance != null)
				((IDisposable)m_Instance).Dispose();
		}

		public static void ReconnectInstance()
		{
			// Re-reads the four CodeResultSets properties into the code combos; it does nothing if
			// no form has been created.
			if (m_Instance != null)
				m_Instance.BindDataSources();
		}

		/// <summary>
		/// An existing form is reused, but its Owner is reassigned on every call so it belongs to
		/// the latest caller.
		/// </summary>
		public static fmInspectionItem Instance(System.Windows.Forms.Form _owner)
		{
			if (m_Instance == null)
			{
				Cursor.Current = Cursors.WaitCursor; // Show hourglass cursor, as this may take time 
				m_Instance = new fmInspectionItem();
				m_Instance.Owner = _owner;
				Cursor.Current = Cursors.Default; // Ensure we restore the cursor 
			}
			else
				m_Instance.Owner = _owner;

			return m_Instance;
		}

		public static void ReleaseResources()
		{
			// Disposal is skipped while FormHelper reports this form type in the call stack, so a
			// form still in use is kept.
			if (!FormHelper.IsInCallStack(typeof(fmInspectionItem)))
				DisposeInstance();
		}

		/// <summary>
		/// Adjust control authorisations by the user role
		/// </summary>
		private void EnableControls()
		{
			// Both follow CanUpdate: a guest, or a user without inspection update permission, gets
			// a disabled detail view and no save button.
			dvInspection.Enabled = CanUpdate();
			tbSave.Visible = CanUpdate();
		}

		protected virtual void BindControls()
		{
			if (m_IsLoaded)
				return;
			m_IsLoaded = true;
			Cursor.Current = Cursors.WaitCursor; // Show hourglass cursor, as this may take time 
			// The header label follows EntryTitle of whichever inspection is current in the
			// caller's binding source.
			lblAccTitle.DataBindings.Add(new Binding("Text", m_bsInspections, "EntryTitle", true));
			// dvcEntryStatus
			dvcEntryStatus.DisplayMember = "Value";
			dvcEntryStatus.ValueMember = "Key";
			// Each list-backed combo shows Value and stores Key in the bound property.
			dvcEntryStatus.DataSource = new BindingSource(CollInspection.EntryStatusList, null);
			// dvcOverallCondID
			dvcOverallCondID.DisplayMember = "CodeName";
			// These four code combos display CodeName and store CodeID, replacing the
			// LabelName/LabelType members set in InitializeComponent; their data sources are
			// assigned in BindDataSources.
			dvcOverallCondID.ValueMember = "CodeID";
			// dvcOverallValueID
			dvcOverallValueID.DisplayMember = "CodeName";
			dvcOverallValueID.ValueMember = "CodeID";
			// dvcAgeClassID
			dvcAgeClassID.DisplayMember = "CodeName";
			dvcAgeClassID.ValueMember = "CodeID";
			// dvcLifeTimeID
			dvcLifeTimeID.DisplayMember = "CodeName";
			dvcLifeTimeID.ValueMember = "CodeID";
			// dvcWorkPriority
			dvcWorkPriority.DisplayMember = "Value";
			dvcWorkPriority.ValueMember = "Key";
			dvcWorkPriority.DataSource = new BindingSource(CollInspection.PriorityTypeList, null);
			// dvcSafetyRisk
			dvcSafetyRisk.DisplayMember = "Value";
			dvcSafetyRisk.ValueMember = "Key";
			dvcSafetyRisk.DataSource = new BindingSource(CollInspection.InspRiskTypeList, null);
			// dvcRootDamage
			dvcRootDamage.DisplayMember = "Value";
			dvcRootDamage.ValueMember = "Key";
			// Each damage combo gets its own BindingSource over the shared list, because combos
			// sharing one BindingSource would share its current position.
			dvcRootDamage.DataSource = new BindingSource(CollInspection.InspDamageTypeList, null);
			// dvcStemDamage
			dvcStemDamage.DisplayMember = "Value";
			dvcStemDamage.ValueMember = "Key";
			dvcStemDamage.DataSource = new BindingSource(CollInspection.InspDamageTypeList, null);
			// dvcBranchDamage
			dvcBranchDamage.DisplayMember = "Value";
			dvcBranchDamage.ValueMember = "Key";
			dvcBranchDamage.DataSource = new BindingSource(CollInspection.InspDamageTypeList, null);
			// dvcDecayDamage
			dvcDecayDamage.DisplayMember = "Value";
			dvcDecayDamage.ValueMember = "Key";
			dvcDecayDamage.DataSource = new BindingSource(CollInspection.InspDamageTypeList, null);
			// dvcDiseaseDamage
			dvcDiseaseDamage.DisplayMember = "Value";
			dvcDiseaseDamage.ValueMember = "Key";
			dvcDiseaseDamage.DataSource = new BindingSource(CollInspection.InspDamageTypeList, null);
			// dvcPestDamage
			dvcPestDamage.DisplayMember = "Value";
			dvcPestDamage.ValueMember = "Key";
			dvcPestDamage.DataSource = new BindingSource(CollInspection.InspDamageTypeList, null);
			// dvcPhysCond
			dvcPhysCond.DisplayMember = "Value";
			dvcPhysCond.ValueMember = "Key";
			dvcPhysCond.DataSource = new BindingSource(CollInspection.ConditionTypeList, null);
			// dvcStructCond
			dvcStructCond.DisplayMember = "Value";
			dvcStructCond.ValueMember = "Key";
			dvcStructCond.DataSource = new BindingSource(CollInspection.ConditionTypeList, null);
			// Work types fill the ten checkboxes in enumeration order; leftovers are hidden with
			// empty labels. For example, 4 types show boxes 0–3 and hide 4–9, while an 11th type
			// reaches index 10 and throws. Only the labels change here; the check values stay
			// bound to WorkType0..WorkType9 by position.
			int i = 0;
			foreach (KeyValuePair<int, string> item in CollInspection.WorkTypeList)
			{
				SetWorkTypeCheckBox(i, item.Value, true);
				i += 1;
			}
			while (i <= 9) {
				SetWorkTypeCheckBox(i, string.Empty, false);
				i += 1;
			}
			// Code lists are attached before EnableControls sets the editing state for the current
			// user.
			BindDataSources();
			EnableControls();
			Cursor.Current = Cursors.Default; // Ensure we restore the cursor 
		}

		private void BindDataSources()
		{
			dvcOverallCondID.DataSource = CodeResultSets.InspCond;
			dvcOverallValueID.DataSource = CodeResultSets.InspValue;
			dvcAgeClassID.DataSource = CodeResultSets.InspAgeClass;
			dvcLifeTimeID.DataSource = CodeResultSets.InspLifeExp;
		}

		private void SetWorkTypeCheckBox(int _index, string _text, bool _visible)
		{
			Renvaren.Controls.DetailView.ItemCheckBox cb;
			switch (_index)
			{
				case 0: cb = dvcWorktype0; break;
				case 1: cb = dvcWorktype1; break;
				case 2: cb = dvcWorktype2; break;
				case 3: cb = dvcWorktype3; break;
				case 4: cb = dvcWorktype4; break;
				case 5: cb = dvcWorktype5; break;
				case 6: cb = dvcWorktype6; break;
				case 7: cb = dvcWorktype7; break;
				case 8: cb = dvcWorktype8; break;
				case 9: cb = dvcWorktype9; break;
				// Only the ten indexes 0..9 have a checkbox.
				default: throw new OverflowException(string.Format("SetWorkTypeCheckBox({0}..) index out of range", _index)); 
			}
			cb.Visible = _visible;
			cb.Label = _text;
		}

		private void DoBack()
		{
			this.Close();
		}

		private bool DoSave()
		{
			return DoSave(true);
		}

		private bool DoSave(bool showNoChanges)
		{
			// Closes any open in-place editor before the dirty check, so the check runs on the
			// state after editing ends.
			dvInspection.HideActiveControl();
			// When there are no changes, the method still returns true. showNoChanges only chooses
			// whether the warning is shown, so the closing path can reuse this without an extra
			// message.
			if (!m_boCollEvent.IsDirty)
			{
				if (showNoChanges)
					tpStatus.ShowMessage(this, IrisPda.Properties.Resources.NoChangesToRecords, StatusType.Warning);
				return true;
			}
			try
			{
				// A ValidationException is shown to the user but not logged; any other exception
				// is both shown and logged. Either way the method returns false, which keeps the
				// form open when saving during close.
				m_boCollEvent.Save();
				tpStatus.ShowMessage(this, IrisPda.Properties.Resources.UpdateOk, StatusType.Info);
				return true;
			}
			catch (CslaCE.Validation.ValidationException exb)
			{
				FormHelper.ShowExceptionMessage(this, exb, "Error while Saving!");
				return false;
			}
			catch (Exception ex)
			{
				FormHelper.ShowExceptionMessage(this, ex, "Error while Saving!");
				Program.LoggException("Save", ex);
				return false;
			}
		}

		/// <summary>
		/// The order matters: the sources are stored before BindControls binds the header label to
		/// them, and the detail view is attached before the modal show. The caller receives
		/// ShowDialogEx's result.
		/// </summary>
		public DialogResult ShowInspection(Form sender, BindingSource _bsInspections, CollEvent collEvent)
		{
			m_bsInspections = _bsInspections;
			m_boCollEvent = collEvent;
			if (m_bsAccession == null)
				m_bsAccession = new BindingSource();
			BindControls();
			dvInspection.DataSource = m_bsInspections;
			return FormHelper.ShowDialogEx(this, sender);
		}

		private void mainToolbar_ItemEntered(object sender, System.EventArgs e)
		{
			// A negative index means no toolbar item is selected.
			if (mainToolbar.SelectedIndex < 0)
				return;
			Renvaren.Controls.CommonControls.ToolbarItem selectedItem;
			selectedItem = mainToolbar.Items[mainToolbar.SelectedIndex];
			if (selectedItem == tbBack)
				DoBack();
			else if (selectedItem == tbKeyboard)
				KeyboardHelper.ToggleVisibility(mainKeyboard);
			else if (selectedItem == tbSave)
				DoSave();
			else if (selectedItem == tbNext)
				m_bsInspections.MoveNext();
			else if (selectedItem == tbPrior)
				m_bsInspections.MovePrevious();      
		}

		private void mainKeyboard_VisibilityChanged(object sender, System.EventArgs e)
		{
			if (mainKeyboard.Visible)
			{
				mainKeyboard.Language = Settings.Instance.KeyboardLanguage;
				// Places the keyboard's bottom edge on the toolbar's top. For example, a 320-pixel
				// screen with a 32-pixel toolbar puts it at 288. The docked panel then takes the
				// keyboard's size so the detail view shrinks instead of being covered.
				mainKeyboard.Bottom = Screen.PrimaryScreen.Bounds.Height - mainToolbar.Height;
				pnlKeyboard.Size = mainKeyboard.Size;
				pnlKeyboard.Visible = true;
			}
			else
				pnlKeyboard.Visible = false;
		}

		private void fmInspectionItem_Load(object sender, System.EventArgs e)
		{
			BindControls();
		}

		private void DoOpenAccessionItem()
		{
			CollInspection _collInsp = m_bsInspections.Current as CollInspection;
			// Uses the current inspection's ObjectID and ItemID; the cultivation form is shown
			// only when OpenAccession returns true.
			if (fmCultivation.Instance(this).OpenAccession(_collInsp.ObjectID, _collInsp.ItemID, AccessionLookupMode.Default))
				FormHelper.ShowDialogEx(fmCultivation.Instance(this), this);
		}

		private void btnOpenAccession_Click(object sender, EventArgs e)
		{
			DoOpenAccessionItem();
		}

		private void dvInspection_ItemClick(object sender, ItemEventArgs e)
		{
			// Clicks do nothing without a selected item and a current record, or for guests and
			// users lacking accession update permission; CanUpdate instead checks inspection
			// permission.
			if (dvInspection.SelectedItem == null || m_bsInspections.Current == null)
				return;
			if (UserDetails.Instance.IsGuest)
				return;
			if (!UserDetails.Instance.HasAccessionPermission(RoleAccess.Write))  // Has the user access to the role.
				return;
			Item item = dvInspection.SelectedItem;
			CollInspection collInsp = m_bsInspections.Current as CollInspection;
			if (item == dvcComment)
			{
				string _text = item.Text;
				// The editor title is the item label and the header text joined by a colon. Only
				// OK writes the edited text back to the item.
				string _title = string.Format("{0}:{1}", item.Label, lblAccTitle.Text);
				if (dlgTexteditor.Show(this, _title, ref _text) == DialogResult.OK)
					item.Text = _text;
			}
			else if (item == dvcManagement)
			{
				string _text = item.Text;
				string _title = string.Format("{0}:{1}", item.Label, lblAccTitle.Text);
				if (dlgTexteditor.Show(this, _title, ref _text) == DialogResult.OK)
					item.Text = _text;
			}
			// Commence Measurements
			else if (item == dvcHeight)
			{
				// The current value is copied into a nullable decimal that the calculator edits by
				// reference. On OK it is written to the business object, and ResetCurrentItem
				// makes the detail view re-read it; Cancel leaves the record untouched. The other
				// measurement branches follow the same pattern.
				Decimal? nd = collInsp.Height;
				// The prompt is the item label passed through MeasureUnitLabelText.
				if (dlgCalculator.Show(this, Settings.Instance.MeasureUnitLabelText(item.Label), ref nd) == DialogResult.OK)
				{
					collInsp.Height = nd;
					m_bsInspections.ResetCurrentItem();
				}
			}
			else if (item == dvcStemDiam)
			{
				Decimal? nd = collInsp.StemDiam;
				if (dlgCalculator.Show(this, Settings.Instance.MeasureUnitLabelText(item.Label), ref nd) == DialogResult.OK)
				{
					collInsp.StemDiam = nd;
					m_bsInspections.ResetCurrentItem();
				}
			}
			else if (item == dvcStemGirth)
			{
				Decimal? nd = collInsp.StemGirth;
				if (dlgCalculator.Show(this, Settings.Instance.MeasureUnitLabelText(item.Label), ref nd) == DialogResult.OK)
				{
					collInsp.StemGirth = nd;
					m_bsInspections.ResetCurrentItem();
				}
			}
			else if (item == dvcCrownN)
			{
				Decimal? nd = collInsp.CrownN;
				if (dlgCalculator.Show(this, Settings.Instance.MeasureUnitLabelText(item.Label), ref nd) == DialogResult.OK)
				{
					collInsp.CrownN = nd;
					m_bsInspections.ResetCurrentItem();
				}
			}
			else if (item == dvcCrownS)
			{
				Decimal? nd = collInsp.CrownS;
				if (dlgCalculator.Show(this, Settings.Instance.MeasureUnitLabelText(item.Label), ref nd) == DialogResult.OK)
				{
					collInsp.CrownS = nd;
					m_bsInspections.ResetCurrentItem();
				}
			}
			else if (item == dvcCrownE)
			{
				Decimal? nd = collInsp.CrownE;
				if (dlgCalculator.Show(this, Settings.Instance.MeasureUnitLabelText(item.Label), ref nd) == DialogResult.OK)
				{
					collInsp.CrownE = nd;
					m_bsInspections.ResetCurrentItem();
				}
			}
			else if (item == dvcCrownW)
			{
				Decimal? nd = collInsp.CrownW;
				if (dlgCalculator.Show(this, Settings.Instance.MeasureUnitLabelText(item.Label), ref nd) == DialogResult.OK)
				{
					collInsp.CrownW = nd;
					m_bsInspections.ResetCurrentItem();
				}
			}
		}

		private void dvInspection_ItemValidating(object sender, ValidatingEventArgs e)
		{
			// For measurement items, the entered text is replaced by the inspection's formatted
			// string property, so the shown value always comes from the object set by the
			// calculator.
			if (e.item == dvcHeight)
				e.NewText = (m_bsInspections.Current as CollInspection).HeightString;
			else if (e.item == dvcStemDiam)
				e.NewText = (m_bsInspections.Current as CollInspection).StemDiamString;
			else if (e.item == dvcStemGirth)
				e.NewText = (m_bsInspections.Current as CollInspection).StemGirthString;
			else if (e.item == dvcCrownN)
				e.NewText = (m_bsInspections.Current as CollInspection).CrownNString;
			else if (e.item == dvcCrownS)
				e.NewText = (m_bsInspections.Current as CollInspection).CrownSString;
			else if (e.item == dvcCrownE)
				e.NewText = (m_bsInspections.Current as CollInspection).CrownEString;
			else if (e.item == dvcCrownW)
				e.NewText = (m_bsInspections.Current as CollInspection).CrownWString;
		}

		protected bool CanUpdate()
		{
			// Guests never update, whatever their role permissions.
			if (UserDetails.Instance.IsGuest)             // GUEST
				return false;
			return UserDetails.Instance.HasInspectionPermission(RoleAccess.Write); // Has the user access to the role.
		}

		private void fmInspectionItem_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Users who cannot update close without any prompt.
			if (!CanUpdate())
				return;
			dvInspection.HideActiveControl();
			if (m_boCollEvent.IsDirty)
			{
				// Yes saves and closes only if the save succeeded. No closes and undoes the
				// current inspection's changes. Cancel keeps the form open.
				DialogResult dlgResult = AdvancedMessageBox.Show(IrisPda.Properties.Resources.SaveBeforeClose, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
				if (dlgResult == DialogResult.Yes)
					// Save and close if save has no errors
					e.Cancel = !DoSave();
				else 
					e.Cancel = dlgResult == DialogResult.Cancel;
				if (dlgResult == DialogResult.No && m_bsInspections.Current != null)
				{
					CollInspection collInsp = m_bsInspections.Current as CollInspection;
					// Only the current inspection is undone; ResetCurrentItem then refreshes the
					// bound controls with the restored values.
					collInsp.UndoChanges();
					m_bsInspections.ResetCurrentItem();
				}
			}
			else
				e.Cancel = false;
		}

		private void fmInspectionItem_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Any key press dismisses a status message still on screen.
			tpStatus.HideNow();
			// Keys are mapped through the settings. Both back operations close the form, and
			// Up/Down change the detail view page, not the record; unmapped keys are left
			// unhandled.
			switch (Settings.Instance.KeyCodeOperation(e.KeyCode))
			{ 
				case CustomKeyOperation.Back: DoBack(); e.Handled = true; break;
				case CustomKeyOperation.ScrollUp: dvInspection.PreviousPage(); e.Handled = true; break;
				case CustomKeyOperation.ScrollDown: dvInspection.NextPage(); e.Handled = true; break;
			}
		}
	}
}
