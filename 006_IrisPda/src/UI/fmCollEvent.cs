/*
 * Displays one collection event (a task or an inspection) and lets staff edit it, keeping the
 * event object and its entry list in two BindingSources. Subclasses decide the behaviour by
 * overriding CurrentEventKind, CanUpdate, DoAdd, DoRemove, DoButtonClick and DoOpenSelectedItem,
 * whose base versions do nothing or refuse. OpenEvent builds the sources on first use and binds
 * the controls once. It then loads or creates the event, points the entry source at EventEntries
 * or Inspections, and refreshes the toolbar and tab captions. Toolbar taps and mapped hardware
 * keys all route into DoBack, DoSave, DoAdd, DoRemove and DoScroll. Closing asks whether to save a
 * dirty event.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Renvaren.Controls.AdvancedList;
using Renvaren.Controls.AdvancedTree;
using Renvaren.Controls.CommonControls;
using Renvaren.Controls.DetailView;
using Renvaren.Controls.OutlookControls;
using System.Reflection;
using CslaCE;
using IrisPda.Data;
using Pellavo.Data.Rules;
using CslaCE.Validation;
using Renvaren.Controls.MessageBox;
using IrisPda.UI.Extentions;

namespace IrisPda.UI
{
	/// <summary>
	/// Base form; the protected fields and virtual hooks are what subclasses use to specialise it
	/// for one event kind.
	/// </summary>
	public class fmCollEvent : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private Renvaren.Controls.CommonControls.ToolbarControl mainToolbar;
		private Renvaren.Controls.CommonControls.ToolbarItem tbBack;
		private Renvaren.Controls.CommonControls.ToolbarItem tbKeyboard;
		private Renvaren.Controls.CommonControls.ToolbarItem tbSave;
		private Renvaren.Controls.CommonControls.ToolbarItem tbAdd;
		private Renvaren.Controls.CommonControls.ToolbarItem tbDelete;
		private Renvaren.Controls.CommonControls.TabPage tpDetails;
		private Renvaren.Controls.CommonControls.TabPage tpTaskItems;
		private Renvaren.Controls.DetailView.DetailView dvTask;
		private Renvaren.Controls.KeyboardPro.KeyboardPro mainKeyboard;
		private Renvaren.Controls.AdvancedList.RowTemplate rtView;
		private Renvaren.Controls.AdvancedList.TextCell srEntryInfo1;
		private Renvaren.Controls.AdvancedList.TextCell srEntryName;
		private Renvaren.Controls.AdvancedList.TextCell srEntryStatus;
		private Renvaren.Controls.AdvancedList.RowTemplate rtEdit;
		private Renvaren.Controls.AdvancedList.TextCell seEntryInfo1;
		private Renvaren.Controls.AdvancedList.TextCell seEntryName;
		private Renvaren.Controls.AdvancedList.ButtonCell seOpenEntry;
		private Renvaren.Controls.AdvancedList.TextCell seEntryStatus;
		private Renvaren.Controls.AdvancedList.ButtonCell seStatusChange;
		private Renvaren.Controls.AdvancedList.TextCell seComment;
		private Renvaren.Controls.AdvancedList.ButtonCell seEditComment;
		protected Renvaren.Controls.AdvancedList.AdvancedList alEntries;
		protected Renvaren.Controls.DetailView.ItemComboBox dvcEventStatus;
		protected Renvaren.Controls.DetailView.ItemComboBox dvcEventTypeID;
		protected Renvaren.Controls.DetailView.ItemTextBox dvcEventName;
		protected Renvaren.Controls.DetailView.ItemTextBox dvcEventEntryKindText;
		protected Renvaren.Controls.DetailView.ItemComboBox dvcPriority;
		protected Renvaren.Controls.DetailView.ItemComboBox dvcOwnerInit;
		protected Renvaren.Controls.DetailView.ItemUIDateTime dvcStartDate;
		protected Renvaren.Controls.DetailView.ItemUIDateTime dvcEndDate;
		protected Renvaren.Controls.DetailView.ItemLink dvcExpCost;
		protected Renvaren.Controls.DetailView.ItemLink dvcActCost;
		protected Renvaren.Controls.DetailView.ItemTextBox dvcDescr;
		protected Renvaren.Controls.DetailView.ItemTextBox dvcComment;
		private Renvaren.Controls.CommonControls.TabPage tpInspectionItems;
		protected Renvaren.Controls.AdvancedList.AdvancedList alInspections;
		protected Renvaren.Controls.CommonControls.TabControl tbcMain;
		private Renvaren.Controls.CommonControls.TouchPanel tpTaxonName;
		private System.Windows.Forms.Label lblEventTitle;
		private Renvaren.Controls.ImageListEx imgEntryStatus;
		private Renvaren.Controls.AdvancedList.ImageCell srImgEntryStatus;
		private Renvaren.Controls.AdvancedList.ImageCell seImgEntryStatus;
		private Renvaren.Controls.AdvancedList.RowTemplate rtdInsp;
		private Renvaren.Controls.AdvancedList.TextCell siEntryInfo1;
		private Renvaren.Controls.AdvancedList.TextCell siEntryName;
		private Renvaren.Controls.AdvancedList.TextCell siEntryStatus;
		private Renvaren.Controls.AdvancedList.ImageCell siImgEntryStatus;
		private Renvaren.Controls.AdvancedList.ButtonCell siOpenEntry;
		private Renvaren.Controls.AdvancedList.RowTemplate rtcInsp;
		private Renvaren.Controls.AdvancedList.TextCell sisEntryInfo1;
		private Renvaren.Controls.AdvancedList.TextCell sisEntryName;
		private Renvaren.Controls.AdvancedList.TextCell sisEntryStatus;
		private Renvaren.Controls.AdvancedList.ImageCell sisImgEntryStatus;
		private Renvaren.Controls.AdvancedList.ButtonCell sisOpenEntry;
		private Renvaren.Controls.CommonControls.ToolbarItem tbSaveMulti;
		private System.Windows.Forms.Panel pnlKeyboard;
		private StatusTooltip tpStatus;

		/// <summary>
		/// Event being shown; replaced on every OpenEvent call and read by save, close and the
		/// toolbar handlers.
		/// </summary>
		protected CollEvent m_boCollEvent;
		/// <summary>
		/// Source for the detail view and title label; stays null until the first OpenEvent, which
		/// then registers it in components so it is disposed with the form.
		/// </summary>
		protected BindingSource m_bsCollEvent;
		/// <summary>
		/// Holds either EventEntries or Inspections, depending on CurrentEventKind; its
		/// CurrentItemChanged event drives whether delete is enabled.
		/// </summary>
		protected BindingSource m_bsCollEventEntries;
		/// <summary>
		/// Set from the argument when opening, or from the new object's EventID when creating.
		/// </summary>
		private int m_EventID = 0;
		/// <summary>
		/// One-time guard: BindControls does its work only for whichever of OpenEvent or Load calls
		/// it first.
		/// </summary>
		bool m_IsLoaded;

		/// <summary>
		/// Hides the keyboard spacer until the keyboard opens and adds the status tooltip. The
		/// bullets go into the status image list in the order green, yellow, red, so that order
		/// fixes which bullet each index picks. A Disposer is registered in components so that
		/// OnDispose, and through it DoDispose, runs when the form is disposed.
		/// </summary>
		public fmCollEvent()
		{
			InitializeComponent();

			pnlKeyboard.Visible = false;
			tpStatus = new StatusTooltip();
			this.Controls.Add(tpStatus);
			mainKeyboard.TapNotification = Settings.Instance.KeyboardTapTapNotification;
			ControlImageHelper.AssignImage(tbBack, "Toolbar.Back");
			ControlImageHelper.AssignImage(tbSave, "Toolbar.Save");
			ControlImageHelper.AssignImage(tbKeyboard, "Toolbar.Keyboard");
			ControlImageHelper.AssignImage(tbAdd, "Toolbar.Plus");
			ControlImageHelper.AssignImage(tbDelete, "Toolbar.Delete", "Toolbar.Busy", "Toolbar.DeleteB");

			ControlImageHelper.AssignImage(tbSaveMulti, "Toolbar.Saveall", "Toolbar.Busy", "Toolbar.SaveallB");

			ControlImageHelper.AssignSmallImage(seOpenEntry, "Buttons.OpenSml");
			ControlImageHelper.AssignSmallImage(siOpenEntry, "Buttons.OpenSml");
			ControlImageHelper.AssignSmallImage(sisOpenEntry, "Buttons.OpenSml");
			ControlImageHelper.AssignSmallImage(seStatusChange, "Buttons.ToggleSml");
			ControlImageHelper.AssignSmallImage(seEditComment, "Buttons.TextSml");
			imgEntryStatus.Images.Add(Images.GetImage("Misc.BulletGreen"));
			imgEntryStatus.Images.Add(Images.GetImage("Misc.BulletYellow"));
			imgEntryStatus.Images.Add(Images.GetImage("Misc.BulletRed"));

			//// Dispose when window is closed
			this.components.Add(new Disposer(this.OnDispose));
		}

		/// <summary>
		/// Disposing components also disposes the binding sources that OpenEvent adds and the
		/// Disposer that calls OnDispose.
		/// </summary>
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
		/// Builds three tabs: index 0 for details, 1 for task entries and 2 for inspections.
		/// DoScroll, DoDefaultOperation and UpdateTabs rely on those indices. Both lists start with
		/// two placeholder rows that BindControls clears. SelectedTemplateIndex 1 makes the
		/// selected row use the template that carries the buttons.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmCollEvent));
			this.mainToolbar = new Renvaren.Controls.CommonControls.ToolbarControl();
			this.tbBack = new Renvaren.Controls.CommonControls.ToolbarItem();
			this.tbSave = new Renvaren.Controls.CommonControls.ToolbarItem();
			this.tbKeyboard = new Renvaren.Controls.CommonControls.ToolbarItem();
			this.tbAdd = new Renvaren.Controls.CommonControls.ToolbarItem();
			this.tbSaveMulti = new Renvaren.Controls.CommonControls.ToolbarItem();
			this.tbDelete = new Renvaren.Controls.CommonControls.ToolbarItem();
			this.tbcMain = new Renvaren.Controls.CommonControls.TabControl();
			this.tpDetails = new Renvaren.Controls.CommonControls.TabPage();
			this.dvTask = new Renvaren.Controls.DetailView.DetailView();
			this.dvcEventName = new Renvaren.Controls.DetailView.ItemTextBox();
			this.dvcEventTypeID = new Renvaren.Controls.DetailView.ItemComboBox();
			this.dvcEventStatus = new Renvaren.Controls.DetailView.ItemComboBox();
			this.dvcEventEntryKindText = new Renvaren.Controls.DetailView.ItemTextBox();
			this.dvcPriority = new Renvaren.Controls.DetailView.ItemComboBox();
			this.dvcOwnerInit = new Renvaren.Controls.DetailView.ItemComboBox();
			this.dvcStartDate = new Renvaren.Controls.DetailView.ItemUIDateTime();
			this.dvcEndDate = new Renvaren.Controls.DetailView.ItemUIDateTime();
			this.dvcExpCost = new Renvaren.Controls.DetailView.ItemLink();
			this.dvcActCost = new Renvaren.Controls.DetailView.ItemLink();
			this.dvcDescr = new Renvaren.Controls.DetailView.ItemTextBox();
			this.dvcComment = new Renvaren.Controls.DetailView.ItemTextBox();
			this.tpTaskItems = new Renvaren.Controls.CommonControls.TabPage();
			this.alEntries = new Renvaren.Controls.AdvancedList.AdvancedList();
			this.rtView = new Renvaren.Controls.AdvancedList.RowTemplate();
			this.srEntryInfo1 = new Renvaren.Controls.AdvancedList.TextCell();
			this.srEntryName = new Renvaren.Controls.AdvancedList.TextCell();
			this.srEntryStatus = new Renvaren.Controls.AdvancedList.TextCell();
			this.srImgEntryStatus = new Renvaren.Controls.AdvancedList.ImageCell();
			this.imgEntryStatus = new Renvaren.Controls.ImageListEx();
			this.rtEdit = new Renvaren.Controls.AdvancedList.RowTemplate();
			this.seEntryInfo1 = new Renvaren.Controls.AdvancedList.TextCell();
			this.seEntryName = new Renvaren.Controls.AdvancedList.TextCell();
			this.seEntryStatus = new Renvaren.Controls.AdvancedList.TextCell();
			this.seImgEntryStatus = new Renvaren.Controls.AdvancedList.ImageCell();
			this.seComment = new Renvaren.Controls.AdvancedList.TextCell();
			this.seOpenEntry = new Renvaren.Controls.AdvancedList.ButtonCell();
			this.seStatusChange = new Renvaren.Controls.AdvancedList.ButtonCell();
			this.seEditComment = new Renvaren.Controls.AdvancedList.ButtonCell();
			this.tpInspectionItems = new Renvaren.Controls.CommonControls.TabPage();
			this.alInspections = new Renvaren.Controls.AdvancedList.AdvancedList();
			this.rtdInsp = new Renvaren.Controls.AdvancedList.RowTemplate();
			this.siEntryInfo1 = new Renvaren.Controls.AdvancedList.TextCell();
			this.siEntryName = new Renvaren.Controls.AdvancedList.TextCell();
			this.siEntryStatus = new Renvaren.Controls.AdvancedList.TextCell();
			this.siImgEntryStatus = new Renvaren.Controls.AdvancedList.ImageCell();
			this.siOpenEntry = new Renvaren.Controls.AdvancedList.ButtonCell();
			this.rtcInsp = new Renvaren.Controls.AdvancedList.RowTemplate();
			this.sisEntryInfo1 = new Renvaren.Controls.AdvancedList.TextCell();
			this.sisEntryName = new Renvaren.Controls.AdvancedList.TextCell();
			this.sisEntryStatus = new Renvaren.Controls.AdvancedList.TextCell();
			this.sisImgEntryStatus = new Renvaren.Controls.AdvancedList.ImageCell();
			this.sisOpenEntry = new Renvaren.Controls.AdvancedList.ButtonCell();
			this.mainKeyboard = new Renvaren.Controls.KeyboardPro.KeyboardPro(this, this.components);
			this.tpTaxonName = new Renvaren.Controls.CommonControls.TouchPanel();
			this.lblEventTitle = new System.Windows.Forms.Label();
			this.pnlKeyboard = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.tbcMain)).BeginInit();
			this.tbcMain.SuspendLayout();
			this.tpDetails.SuspendLayout();
			this.tpTaskItems.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgEntryStatus)).BeginInit();
			this.tpInspectionItems.SuspendLayout();
			this.tpTaxonName.SuspendLayout();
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
			this.mainToolbar.Items.Add(this.tbAdd);
			this.mainToolbar.Items.Add(this.tbSaveMulti);
			this.mainToolbar.Items.Add(this.tbDelete);
			this.mainToolbar.ItemSpacing = 16;
			this.mainToolbar.Location = new System.Drawing.Point(0, 262);
			this.mainToolbar.Name = "mainToolbar";
			this.mainToolbar.Size = new System.Drawing.Size(240, 32);
			this.mainToolbar.TabIndex = 45;
			this.mainToolbar.ItemEntered += new System.EventHandler(this.mainToolbar_ItemEntered_1);
			// 
			// tbBack
			// 
			this.tbBack.CustomSize = new System.Drawing.Size(32, 32);
			this.tbBack.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbBack.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.ByCustomSize;
			this.tbBack.Name = "tbBack";
			this.tbBack.StretchImage = true;
			this.tbBack.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.HighlightWholeItem;
			// 
			// tbSave
			// 
			this.tbSave.CustomSize = new System.Drawing.Size(32, 32);
			this.tbSave.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbSave.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.ByCustomSize;
			this.tbSave.Name = "tbSave";
			this.tbSave.StretchImage = true;
			this.tbSave.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.HighlightWholeItem;
			// 
			// tbKeyboard
			// 
			this.tbKeyboard.CustomSize = new System.Drawing.Size(32, 32);
			this.tbKeyboard.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbKeyboard.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.ByCustomSize;
			this.tbKeyboard.Name = "tbKeyboard";
			this.tbKeyboard.StretchImage = true;
			this.tbKeyboard.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.HighlightWholeItem;
			// 
			// tbAdd
			// 
			this.tbAdd.CustomSize = new System.Drawing.Size(32, 32);
			this.tbAdd.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbAdd.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.ByCustomSize;
			this.tbAdd.Name = "tbAdd";
			this.tbAdd.StretchImage = true;
			this.tbAdd.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.HighlightWholeItem;
			// 
			// tbSaveMulti
			// 
			this.tbSaveMulti.CustomSize = new System.Drawing.Size(32, 32);
			this.tbSaveMulti.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbSaveMulti.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.ByCustomSize;
			this.tbSaveMulti.Name = "tbSaveMulti";
			this.tbSaveMulti.StretchImage = true;
			this.tbSaveMulti.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.HighlightWholeItem;
			this.tbSaveMulti.Visible = false;
			// 
			// tbDelete
			// 
			this.tbDelete.CustomSize = new System.Drawing.Size(32, 32);
			this.tbDelete.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbDelete.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.ByCustomSize;
			this.tbDelete.Name = "tbDelete";
			this.tbDelete.StretchImage = true;
			this.tbDelete.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.HighlightWholeItem;
			// 
			// tbcMain
			// 
			this.tbcMain.BackColor = System.Drawing.Color.Black;
			this.tbcMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tbcMain.ItemsAlignment = Renvaren.Controls.CommonControls.Alignment.TopLeft;
			this.tbcMain.Location = new System.Drawing.Point(0, 20);
			this.tbcMain.Name = "tbcMain";
			this.tbcMain.SelectedIndex = 2;
			this.tbcMain.Size = new System.Drawing.Size(240, 222);
			this.tbcMain.TabIndex = 46;
			this.tbcMain.TabPages.Add(this.tpDetails);
			this.tbcMain.TabPages.Add(this.tpTaskItems);
			this.tbcMain.TabPages.Add(this.tpInspectionItems);
			this.tbcMain.TabSpacing = 1;
			this.tbcMain.Text = "tbcMain";
			this.tbcMain.ToolbarSize = new System.Drawing.Size(240, 26);
			this.tbcMain.SelectedIndexChanged += new System.EventHandler(this.tbcMain_SelectedIndexChanged);
			// 
			// tpDetails
			// 
			this.tpDetails.Controls.Add(this.dvTask);
			this.tpDetails.Location = new System.Drawing.Point(0, 0);
			this.tpDetails.Name = "tpDetails";
			this.tpDetails.Size = new System.Drawing.Size(240, 196);
			this.tpDetails.TabItem.BackColor = System.Drawing.Color.Black;
			this.tpDetails.TabItem.CustomSize = new System.Drawing.Size(45, 26);
			this.tpDetails.TabItem.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.ByCustomSize;
			this.tpDetails.TabItem.Name = "";
			// 
			// dvTask
			// 
			this.dvTask.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.dvTask.BackColor = System.Drawing.SystemColors.Window;
			this.dvTask.DisabledForeColor = System.Drawing.Color.DimGray;
			this.dvTask.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dvTask.Items.Add(this.dvcEventName);
			this.dvTask.Items.Add(this.dvcEventTypeID);
			this.dvTask.Items.Add(this.dvcEventStatus);
			this.dvTask.Items.Add(this.dvcEventEntryKindText);
			this.dvTask.Items.Add(this.dvcPriority);
			this.dvTask.Items.Add(this.dvcOwnerInit);
			this.dvTask.Items.Add(this.dvcStartDate);
			this.dvTask.Items.Add(this.dvcEndDate);
			this.dvTask.Items.Add(this.dvcExpCost);
			this.dvTask.Items.Add(this.dvcActCost);
			this.dvTask.Items.Add(this.dvcDescr);
			this.dvTask.Items.Add(this.dvcComment);
			this.dvTask.LabelWidth = 37;
			this.dvTask.Location = new System.Drawing.Point(0, 0);
			this.dvTask.Name = "dvTask";
			this.dvTask.PagesLocation = Renvaren.Controls.DetailView.RenvarenPagesLocation.Bottom;
			this.dvTask.PagingStyle = Renvaren.Controls.DetailView.RenvarenPageStyle.Tabs;
			this.dvTask.Size = new System.Drawing.Size(240, 196);
			this.dvTask.TabIndex = 47;
			this.dvTask.TabStop = false;
			this.dvTask.TouchScrolling = true;
			this.dvTask.UseClickVisualize = true;
			this.dvTask.ItemClick += new Renvaren.Controls.DetailView.ItemEventHandler(this.dvTask_ItemClick);
			this.dvTask.ItemValidating += new Renvaren.Controls.DetailView.ItemValidatingEventHandler(this.dvTask_ItemValidating);
			// 
			// dvcEventName
			// 
			this.dvcEventName.DataMember = "EventName";
			this.dvcEventName.Height = 21;
			this.dvcEventName.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.Flat;
			this.dvcEventName.Label = "Name";
			this.dvcEventName.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcEventName.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcEventName.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcEventName.LabelHeight = 24;
			this.dvcEventName.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcEventName.Name = "dvcEventName";
			this.dvcEventName.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelTop;
			this.dvcEventName.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcEventName.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			// 
			// dvcEventTypeID
			// 
			this.dvcEventTypeID.DataMember = "EventTypeID";
			this.dvcEventTypeID.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
			this.dvcEventTypeID.Height = 21;
			this.dvcEventTypeID.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.Flat;
			this.dvcEventTypeID.Label = "Type";
			this.dvcEventTypeID.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcEventTypeID.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcEventTypeID.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcEventTypeID.LabelHeight = 24;
			this.dvcEventTypeID.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcEventTypeID.Name = "dvcEventTypeID";
			this.dvcEventTypeID.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelTop;
			this.dvcEventTypeID.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcEventTypeID.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			// 
			// dvcEventStatus
			// 
			this.dvcEventStatus.DataMember = "EventStatus";
			this.dvcEventStatus.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
			this.dvcEventStatus.Height = 21;
			this.dvcEventStatus.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.Flat;
			this.dvcEventStatus.Label = "Status";
			this.dvcEventStatus.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcEventStatus.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcEventStatus.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcEventStatus.LabelHeight = 24;
			this.dvcEventStatus.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcEventStatus.Name = "dvcEventStatus";
			this.dvcEventStatus.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelTop;
			this.dvcEventStatus.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcEventStatus.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			// 
			// dvcEventEntryKindText
			// 
			this.dvcEventEntryKindText.DataMember = "EventEntryKindText";
			this.dvcEventEntryKindText.Height = 21;
			this.dvcEventEntryKindText.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.Flat;
			this.dvcEventEntryKindText.Label = "Entries";
			this.dvcEventEntryKindText.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcEventEntryKindText.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcEventEntryKindText.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcEventEntryKindText.LabelHeight = 24;
			this.dvcEventEntryKindText.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcEventEntryKindText.Name = "dvcEventEntryKindText";
			this.dvcEventEntryKindText.NewLine = false;
			this.dvcEventEntryKindText.ReadOnly = true;
			this.dvcEventEntryKindText.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelTop;
			this.dvcEventEntryKindText.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcEventEntryKindText.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			// 
			// dvcPriority
			// 
			this.dvcPriority.DataMember = "Priority";
			this.dvcPriority.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
			this.dvcPriority.Height = 21;
			this.dvcPriority.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.Flat;
			this.dvcPriority.Label = "Priority";
			this.dvcPriority.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcPriority.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcPriority.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcPriority.LabelHeight = 24;
			this.dvcPriority.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcPriority.Name = "dvcPriority";
			this.dvcPriority.StringData = new string[] { "" };
			this.dvcPriority.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelTop;
			this.dvcPriority.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcPriority.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			// 
			// dvcOwnerInit
			// 
			this.dvcOwnerInit.DataMember = "OwnerInit";
			this.dvcOwnerInit.DropDownStyle = Renvaren.Controls.DetailView.RenvarenComboBoxStyle.DropDownList;
			this.dvcOwnerInit.Height = 21;
			this.dvcOwnerInit.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.Flat;
			this.dvcOwnerInit.Label = "Owner";
			this.dvcOwnerInit.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcOwnerInit.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcOwnerInit.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcOwnerInit.LabelHeight = 24;
			this.dvcOwnerInit.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcOwnerInit.Name = "dvcOwnerInit";
			this.dvcOwnerInit.NewLine = false;
			this.dvcOwnerInit.StringData = new string[] { "" };
			this.dvcOwnerInit.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelTop;
			this.dvcOwnerInit.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcOwnerInit.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			// 
			// dvcStartDate
			// 
			this.dvcStartDate.DataMember = "StartDateTime";
			this.dvcStartDate.DateTimeStyle = Renvaren.Controls.DetailView.RenvarenDateTimePickerStyle.Date;
			this.dvcStartDate.Height = 21;
			this.dvcStartDate.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.Flat;
			this.dvcStartDate.Label = "Start date";
			this.dvcStartDate.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcStartDate.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcStartDate.LabelForeColor = System.Drawing.Color.DarkGray;
			this.dvcStartDate.LabelHeight = 24;
			this.dvcStartDate.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcStartDate.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 0);
			this.dvcStartDate.MinDate = new System.DateTime(0L);
			this.dvcStartDate.Name = "dvcStartDate";
			this.dvcStartDate.NoneText = "";
			this.dvcStartDate.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelTop;
			this.dvcStartDate.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcStartDate.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			// 
			// dvcEndDate
			// 
			this.dvcEndDate.DataMember = "EndDateTime";
			this.dvcEndDate.DateTimeStyle = Renvaren.Controls.DetailView.RenvarenDateTimePickerStyle.Date;
			this.dvcEndDate.Height = 21;
			this.dvcEndDate.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.Flat;
			this.dvcEndDate.Label = "End date";
			this.dvcEndDate.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcEndDate.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcEndDate.LabelForeColor = System.Drawing.Color.DarkGray;
			this.dvcEndDate.LabelHeight = 24;
			this.dvcEndDate.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcEndDate.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 0);
			this.dvcEndDate.MinDate = new System.DateTime(0L);
			this.dvcEndDate.Name = "dvcEndDate";
			this.dvcEndDate.NewLine = false;
			this.dvcEndDate.NoneText = "";
			this.dvcEndDate.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelTop;
			this.dvcEndDate.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcEndDate.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			// 
			// dvcExpCost
			// 
			this.dvcExpCost.DataMember = "ExpCost";
			this.dvcExpCost.Height = 21;
			this.dvcExpCost.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.Flat;
			this.dvcExpCost.Label = "Exp. cost";
			this.dvcExpCost.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcExpCost.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcExpCost.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcExpCost.LabelHeight = 24;
			this.dvcExpCost.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcExpCost.Name = "dvcExpCost";
			this.dvcExpCost.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelTop;
			this.dvcExpCost.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcExpCost.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.dvcExpCost.Visible = false;
			// 
			// dvcActCost
			// 
			this.dvcActCost.DataMember = "ActCost";
			this.dvcActCost.Height = 21;
			this.dvcActCost.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.Flat;
			this.dvcActCost.Label = "Act. cost";
			this.dvcActCost.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcActCost.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcActCost.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcActCost.LabelHeight = 24;
			this.dvcActCost.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcActCost.Name = "dvcActCost";
			this.dvcActCost.NewLine = false;
			this.dvcActCost.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelTop;
			this.dvcActCost.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcActCost.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.dvcActCost.Visible = false;
			// 
			// dvcDescr
			// 
			this.dvcDescr.AutoHeight = true;
			this.dvcDescr.DataMember = "Descr";
			this.dvcDescr.Height = 27;
			this.dvcDescr.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.Flat;
			this.dvcDescr.Label = "Description";
			this.dvcDescr.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcDescr.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcDescr.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcDescr.LabelHeight = 24;
			this.dvcDescr.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcDescr.MultiLine = true;
			this.dvcDescr.Name = "dvcDescr";
			this.dvcDescr.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelTop;
			this.dvcDescr.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcDescr.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.dvcDescr.WordWrap = true;
			// 
			// dvcComment
			// 
			this.dvcComment.AutoHeight = true;
			this.dvcComment.DataMember = "Comment";
			this.dvcComment.Height = 27;
			this.dvcComment.ItemBorder = Renvaren.Controls.DetailView.ItemBorder.Flat;
			this.dvcComment.Label = "Comment";
			this.dvcComment.LabelAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.dvcComment.LabelFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.dvcComment.LabelForeColor = System.Drawing.Color.Gray;
			this.dvcComment.LabelHeight = 24;
			this.dvcComment.LineAlign = Renvaren.Controls.DetailView.VerticalAlignment.Bottom;
			this.dvcComment.MultiLine = true;
			this.dvcComment.Name = "dvcComment";
			this.dvcComment.Style = Renvaren.Controls.DetailView.RenvarenItemStyle.LabelTop;
			this.dvcComment.TextBackColor = System.Drawing.Color.LightGray;
			this.dvcComment.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.dvcComment.WordWrap = true;
			// 
			// tpTaskItems
			// 
			this.tpTaskItems.Controls.Add(this.alEntries);
			this.tpTaskItems.Location = new System.Drawing.Point(0, 0);
			this.tpTaskItems.Name = "tpTaskItems";
			this.tpTaskItems.Size = new System.Drawing.Size(240, 196);
			this.tpTaskItems.TabItem.BackColor = System.Drawing.Color.Black;
			this.tpTaskItems.TabItem.CustomSize = new System.Drawing.Size(45, 26);
			this.tpTaskItems.TabItem.FocusedFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.tpTaskItems.TabItem.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.tpTaskItems.TabItem.ForeColor = System.Drawing.Color.Silver;
			this.tpTaskItems.TabItem.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.ByCustomSize;
			this.tpTaskItems.TabItem.Name = "";
			this.tpTaskItems.TabItem.Text = "21";
			this.tpTaskItems.TabItem.TextAlignment = Renvaren.Controls.CommonControls.Alignment.MiddleLeft;
			// 
			// alEntries
			// 
			this.alEntries.DataRows.Clear();
			this.alEntries.DataRows.Add(new Renvaren.Controls.AdvancedList.Row(0, 0, -1, -1, new string[] {
				resources.GetString("alEntries.DataRows"),
				resources.GetString("alEntries.DataRows1"),
				resources.GetString("alEntries.DataRows2"),
				resources.GetString("alEntries.DataRows3"),
				resources.GetString("alEntries.DataRows4"),
				resources.GetString("alEntries.DataRows5")}));
			this.alEntries.DataRows.Add(new Renvaren.Controls.AdvancedList.Row(0, 0, -1, -1, new string[] {
				resources.GetString("alEntries.DataRows6"),
				resources.GetString("alEntries.DataRows7"),
				resources.GetString("alEntries.DataRows8"),
				resources.GetString("alEntries.DataRows9"),
				resources.GetString("alEntries.DataRows10"),
				resources.GetString("alEntries.DataRows11")}));
			this.alEntries.Dock = System.Windows.Forms.DockStyle.Fill;
			this.alEntries.GridColor = System.Drawing.Color.Gainsboro;
			this.alEntries.KeyNavigation = true;
			this.alEntries.Location = new System.Drawing.Point(0, 0);
			this.alEntries.Name = "alEntries";
			this.alEntries.SelectedTemplateIndex = 1;
			this.alEntries.Size = new System.Drawing.Size(240, 196);
			this.alEntries.TabIndex = 18;
			this.alEntries.Templates.Add(this.rtView);
			this.alEntries.Templates.Add(this.rtEdit);
			this.alEntries.TouchScrolling = true;
			this.alEntries.ButtonClick += new Renvaren.Controls.AdvancedList.ButtonEventHandler(this.alEntries_ButtonClick);
			// 
			// rtView
			// 
			this.rtView.BackColor = System.Drawing.Color.LightGray;
			this.rtView.CellTemplates.Add(this.srEntryInfo1);
			this.rtView.CellTemplates.Add(this.srEntryName);
			this.rtView.CellTemplates.Add(this.srEntryStatus);
			this.rtView.CellTemplates.Add(this.srImgEntryStatus);
			this.rtView.Height = 62;
			this.rtView.Name = "rtView";
			// 
			// srEntryInfo1
			// 
			this.srEntryInfo1.Alignment = Renvaren.Controls.AdvancedList.Alignment.TopRight;
			this.srEntryInfo1.CellSource.ColumnIndex = 1;
			this.srEntryInfo1.DesignName = "srEntryInfo1";
			this.srEntryInfo1.Location = new System.Drawing.Point(0, 2);
			this.srEntryInfo1.Name = "srEntryInfo1";
			this.srEntryInfo1.Size = new System.Drawing.Size(-1, 16);
			this.srEntryInfo1.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			// 
			// srEntryName
			// 
			this.srEntryName.Alignment = Renvaren.Controls.AdvancedList.Alignment.TopRight;
			this.srEntryName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.srEntryName.CellSource.ColumnIndex = 0;
			this.srEntryName.DesignName = "srEntryName";
			this.srEntryName.Location = new System.Drawing.Point(0, 20);
			this.srEntryName.Name = "srEntryName";
			this.srEntryName.Size = new System.Drawing.Size(-1, 24);
			this.srEntryName.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			// 
			// srEntryStatus
			// 
			this.srEntryStatus.Alignment = Renvaren.Controls.AdvancedList.Alignment.TopRight;
			this.srEntryStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.srEntryStatus.CellSource.ColumnIndex = 2;
			this.srEntryStatus.DesignName = "srEntryStatus";
			this.srEntryStatus.Location = new System.Drawing.Point(15, 44);
			this.srEntryStatus.Name = "srEntryStatus";
			this.srEntryStatus.Size = new System.Drawing.Size(-1, 16);
			this.srEntryStatus.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			// 
			// srImgEntryStatus
			// 
			this.srImgEntryStatus.Alignment = Renvaren.Controls.AdvancedList.Alignment.TopRight;
			this.srImgEntryStatus.CellSource.ColumnIndex = 5;
			this.srImgEntryStatus.DesignName = "srImgEntryStatus";
			this.srImgEntryStatus.ImageList = this.imgEntryStatus;
			this.srImgEntryStatus.Location = new System.Drawing.Point(3, 44);
			this.srImgEntryStatus.Size = new System.Drawing.Size(-1, 16);
			// 
			// imgEntryStatus
			// 
			this.imgEntryStatus.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.imgEntryStatus.ImageSize = new System.Drawing.Size(11, 11);
			// 
			// rtEdit
			// 
			this.rtEdit.CellTemplates.Add(this.seEntryInfo1);
			this.rtEdit.CellTemplates.Add(this.seEntryName);
			this.rtEdit.CellTemplates.Add(this.seEntryStatus);
			this.rtEdit.CellTemplates.Add(this.seImgEntryStatus);
			this.rtEdit.CellTemplates.Add(this.seComment);
			this.rtEdit.CellTemplates.Add(this.seOpenEntry);
			this.rtEdit.CellTemplates.Add(this.seStatusChange);
			this.rtEdit.CellTemplates.Add(this.seEditComment);
			this.rtEdit.Height = 96;
			this.rtEdit.Name = "rtEdit";
			// 
			// seEntryInfo1
			// 
			this.seEntryInfo1.Alignment = Renvaren.Controls.AdvancedList.Alignment.TopRight;
			this.seEntryInfo1.CellSource.ColumnIndex = 1;
			this.seEntryInfo1.DesignName = "seEntryInfo1";
			this.seEntryInfo1.Location = new System.Drawing.Point(0, 2);
			this.seEntryInfo1.Name = "seEntryInfo1";
			this.seEntryInfo1.Size = new System.Drawing.Size(-1, 16);
			this.seEntryInfo1.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			// 
			// seEntryName
			// 
			this.seEntryName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.seEntryName.CellSource.ColumnIndex = 0;
			this.seEntryName.DesignName = "seEntryName";
			this.seEntryName.Location = new System.Drawing.Point(0, 20);
			this.seEntryName.Name = "seEntryName";
			this.seEntryName.Size = new System.Drawing.Size(230, 24);
			this.seEntryName.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			// 
			// seEntryStatus
			// 
			this.seEntryStatus.Alignment = Renvaren.Controls.AdvancedList.Alignment.TopRight;
			this.seEntryStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.seEntryStatus.CellSource.ColumnIndex = 2;
			this.seEntryStatus.DesignName = "seEntryStatus";
			this.seEntryStatus.Location = new System.Drawing.Point(15, 44);
			this.seEntryStatus.Name = "seEntryStatus";
			this.seEntryStatus.Size = new System.Drawing.Size(80, 24);
			this.seEntryStatus.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			// 
			// seImgEntryStatus
			// 
			this.seImgEntryStatus.Alignment = Renvaren.Controls.AdvancedList.Alignment.TopLeft;
			this.seImgEntryStatus.CellSource.ColumnIndex = 5;
			this.seImgEntryStatus.DesignName = "seImgEntryStatus";
			this.seImgEntryStatus.ImageList = this.imgEntryStatus;
			this.seImgEntryStatus.Location = new System.Drawing.Point(3, 44);
			this.seImgEntryStatus.Size = new System.Drawing.Size(11, 24);
			// 
			// seComment
			// 
			this.seComment.Alignment = Renvaren.Controls.AdvancedList.Alignment.TopRight;
			this.seComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.seComment.CellSource.ColumnIndex = 3;
			this.seComment.DesignName = "seComment";
			this.seComment.Location = new System.Drawing.Point(0, 70);
			this.seComment.Name = "seComment";
			this.seComment.Size = new System.Drawing.Size(230, 24);
			this.seComment.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			// 
			// seOpenEntry
			// 
			this.seOpenEntry.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.seOpenEntry.BorderColor = System.Drawing.Color.Transparent;
			this.seOpenEntry.DesignName = "seOpenEntry";
			this.seOpenEntry.ImageAlignment = Renvaren.Controls.AdvancedList.Alignment.TopCenter;
			this.seOpenEntry.Location = new System.Drawing.Point(216, 20);
			this.seOpenEntry.Name = "seOpenEntry";
			this.seOpenEntry.PressedBackColor = System.Drawing.Color.Transparent;
			this.seOpenEntry.PressedBorderColor = System.Drawing.Color.Transparent;
			this.seOpenEntry.Selectable = true;
			this.seOpenEntry.Size = new System.Drawing.Size(24, 24);
			// 
			// seStatusChange
			// 
			this.seStatusChange.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.seStatusChange.BorderColor = System.Drawing.Color.Transparent;
			this.seStatusChange.DesignName = "seStatusChange";
			this.seStatusChange.ImageAlignment = Renvaren.Controls.AdvancedList.Alignment.TopCenter;
			this.seStatusChange.Location = new System.Drawing.Point(90, 44);
			this.seStatusChange.Name = "seStatusChange";
			this.seStatusChange.PressedBackColor = System.Drawing.Color.Transparent;
			this.seStatusChange.PressedBorderColor = System.Drawing.Color.Transparent;
			this.seStatusChange.Selectable = true;
			this.seStatusChange.Size = new System.Drawing.Size(24, 24);
			// 
			// seEditComment
			// 
			this.seEditComment.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.seEditComment.BorderColor = System.Drawing.Color.Transparent;
			this.seEditComment.DesignName = "seEditComment";
			this.seEditComment.ImageAlignment = Renvaren.Controls.AdvancedList.Alignment.TopCenter;
			this.seEditComment.Location = new System.Drawing.Point(216, 68);
			this.seEditComment.Name = "seEditComment";
			this.seEditComment.PressedBackColor = System.Drawing.Color.Transparent;
			this.seEditComment.PressedBorderColor = System.Drawing.Color.Transparent;
			this.seEditComment.Selectable = true;
			this.seEditComment.Size = new System.Drawing.Size(24, 24);
			// 
			// tpInspectionItems
			// 
			this.tpInspectionItems.Controls.Add(this.alInspections);
			this.tpInspectionItems.Location = new System.Drawing.Point(0, 0);
			this.tpInspectionItems.Name = "tpInspectionItems";
			this.tpInspectionItems.Size = new System.Drawing.Size(240, 196);
			this.tpInspectionItems.TabItem.BackColor = System.Drawing.Color.Black;
			this.tpInspectionItems.TabItem.CustomSize = new System.Drawing.Size(45, 26);
			this.tpInspectionItems.TabItem.FocusedFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.tpInspectionItems.TabItem.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.tpInspectionItems.TabItem.ForeColor = System.Drawing.Color.Silver;
			this.tpInspectionItems.TabItem.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.ByCustomSize;
			this.tpInspectionItems.TabItem.Name = "";
			this.tpInspectionItems.TabItem.Text = "14";
			this.tpInspectionItems.TabItem.TextAlignment = Renvaren.Controls.CommonControls.Alignment.MiddleLeft;
			// 
			// alInspections
			// 
			this.alInspections.DataRows.Clear();
			this.alInspections.DataRows.Add(new Renvaren.Controls.AdvancedList.Row(0, 0, -1, -1, new string[] {
				resources.GetString("alInspections.DataRows"),
				resources.GetString("alInspections.DataRows1"),
				resources.GetString("alInspections.DataRows2"),
				resources.GetString("alInspections.DataRows3"),
				resources.GetString("alInspections.DataRows4"),
				resources.GetString("alInspections.DataRows5")}));
			this.alInspections.DataRows.Add(new Renvaren.Controls.AdvancedList.Row(0, 0, -1, -1, new string[] {
				resources.GetString("alInspections.DataRows6"),
				resources.GetString("alInspections.DataRows7"),
				resources.GetString("alInspections.DataRows8"),
				resources.GetString("alInspections.DataRows9"),
				resources.GetString("alInspections.DataRows10"),
				resources.GetString("alInspections.DataRows11")}));
			this.alInspections.Dock = System.Windows.Forms.DockStyle.Fill;
			this.alInspections.GridColor = System.Drawing.Color.Gainsboro;
			this.alInspections.KeyNavigation = true;
			this.alInspections.Location = new System.Drawing.Point(0, 0);
			this.alInspections.Name = "alInspections";
			this.alInspections.SelectedTemplateIndex = 1;
			this.alInspections.Size = new System.Drawing.Size(240, 196);
			this.alInspections.TabIndex = 19;
			this.alInspections.Templates.Add(this.rtdInsp);
			this.alInspections.Templates.Add(this.rtcInsp);
			this.alInspections.TouchScrolling = true;
			this.alInspections.ButtonClick += new Renvaren.Controls.AdvancedList.ButtonEventHandler(this.alInspections_ButtonClick);
			// 
			// rtdInsp
			// 
			this.rtdInsp.BackColor = System.Drawing.Color.LightGray;
			this.rtdInsp.CellTemplates.Add(this.siEntryInfo1);
			this.rtdInsp.CellTemplates.Add(this.siEntryName);
			this.rtdInsp.CellTemplates.Add(this.siEntryStatus);
			this.rtdInsp.CellTemplates.Add(this.siImgEntryStatus);
			this.rtdInsp.CellTemplates.Add(this.siOpenEntry);
			this.rtdInsp.Height = 62;
			this.rtdInsp.Name = "rtdInsp";
			// 
			// siEntryInfo1
			// 
			this.siEntryInfo1.Alignment = Renvaren.Controls.AdvancedList.Alignment.TopRight;
			this.siEntryInfo1.CellSource.ColumnIndex = 1;
			this.siEntryInfo1.DesignName = "siEntryInfo1";
			this.siEntryInfo1.Location = new System.Drawing.Point(0, 2);
			this.siEntryInfo1.Name = "siEntryInfo1";
			this.siEntryInfo1.Size = new System.Drawing.Size(-1, 16);
			this.siEntryInfo1.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			// 
			// siEntryName
			// 
			this.siEntryName.Alignment = Renvaren.Controls.AdvancedList.Alignment.TopRight;
			this.siEntryName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.siEntryName.CellSource.ColumnIndex = 0;
			this.siEntryName.DesignName = "siEntryName";
			this.siEntryName.Location = new System.Drawing.Point(0, 20);
			this.siEntryName.Name = "siEntryName";
			this.siEntryName.Size = new System.Drawing.Size(-1, 24);
			this.siEntryName.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			// 
			// siEntryStatus
			// 
			this.siEntryStatus.Alignment = Renvaren.Controls.AdvancedList.Alignment.TopRight;
			this.siEntryStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.siEntryStatus.CellSource.ColumnIndex = 2;
			this.siEntryStatus.DesignName = "siEntryStatus";
			this.siEntryStatus.Location = new System.Drawing.Point(15, 44);
			this.siEntryStatus.Name = "siEntryStatus";
			this.siEntryStatus.Size = new System.Drawing.Size(150, 16);
			this.siEntryStatus.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			// 
			// siImgEntryStatus
			// 
			this.siImgEntryStatus.Alignment = Renvaren.Controls.AdvancedList.Alignment.TopRight;
			this.siImgEntryStatus.CellSource.ColumnIndex = 5;
			this.siImgEntryStatus.DesignName = "siImgEntryStatus";
			this.siImgEntryStatus.ImageList = this.imgEntryStatus;
			this.siImgEntryStatus.Location = new System.Drawing.Point(3, 44);
			this.siImgEntryStatus.Size = new System.Drawing.Size(-1, 16);
			// 
			// siOpenEntry
			// 
			this.siOpenEntry.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.siOpenEntry.BorderColor = System.Drawing.Color.Transparent;
			this.siOpenEntry.DesignName = "siOpenEntry";
			this.siOpenEntry.ImageAlignment = Renvaren.Controls.AdvancedList.Alignment.TopCenter;
			this.siOpenEntry.Location = new System.Drawing.Point(216, 20);
			this.siOpenEntry.Name = "siOpenEntry";
			this.siOpenEntry.PressedBackColor = System.Drawing.Color.Transparent;
			this.siOpenEntry.PressedBorderColor = System.Drawing.Color.Transparent;
			this.siOpenEntry.Selectable = true;
			this.siOpenEntry.Size = new System.Drawing.Size(24, 24);
			this.siOpenEntry.Visible = false;
			// 
			// rtcInsp
			// 
			this.rtcInsp.CellTemplates.Add(this.sisEntryInfo1);
			this.rtcInsp.CellTemplates.Add(this.sisEntryName);
			this.rtcInsp.CellTemplates.Add(this.sisEntryStatus);
			this.rtcInsp.CellTemplates.Add(this.sisImgEntryStatus);
			this.rtcInsp.CellTemplates.Add(this.sisOpenEntry);
			this.rtcInsp.Height = 62;
			this.rtcInsp.Name = "rtcInsp";
			// 
			// sisEntryInfo1
			// 
			this.sisEntryInfo1.Alignment = Renvaren.Controls.AdvancedList.Alignment.TopRight;
			this.sisEntryInfo1.CellSource.ColumnIndex = 1;
			this.sisEntryInfo1.DesignName = "sisEntryInfo1";
			this.sisEntryInfo1.Location = new System.Drawing.Point(0, 2);
			this.sisEntryInfo1.Name = "siEntryInfo1";
			this.sisEntryInfo1.Size = new System.Drawing.Size(-1, 16);
			this.sisEntryInfo1.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			// 
			// sisEntryName
			// 
			this.sisEntryName.Alignment = Renvaren.Controls.AdvancedList.Alignment.TopRight;
			this.sisEntryName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.sisEntryName.CellSource.ColumnIndex = 0;
			this.sisEntryName.DesignName = "sisEntryName";
			this.sisEntryName.Location = new System.Drawing.Point(0, 20);
			this.sisEntryName.Name = "siEntryName";
			this.sisEntryName.Size = new System.Drawing.Size(-1, 24);
			this.sisEntryName.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			// 
			// sisEntryStatus
			// 
			this.sisEntryStatus.Alignment = Renvaren.Controls.AdvancedList.Alignment.TopRight;
			this.sisEntryStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.sisEntryStatus.CellSource.ColumnIndex = 2;
			this.sisEntryStatus.DesignName = "sisEntryStatus";
			this.sisEntryStatus.Location = new System.Drawing.Point(15, 44);
			this.sisEntryStatus.Name = "sisEntryStatus";
			this.sisEntryStatus.Size = new System.Drawing.Size(150, 16);
			this.sisEntryStatus.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			// 
			// sisImgEntryStatus
			// 
			this.sisImgEntryStatus.Alignment = Renvaren.Controls.AdvancedList.Alignment.TopRight;
			this.sisImgEntryStatus.CellSource.ColumnIndex = 5;
			this.sisImgEntryStatus.DesignName = "sisImgEntryStatus";
			this.sisImgEntryStatus.ImageList = this.imgEntryStatus;
			this.sisImgEntryStatus.Location = new System.Drawing.Point(3, 44);
			this.sisImgEntryStatus.Size = new System.Drawing.Size(-1, 16);
			// 
			// sisOpenEntry
			// 
			this.sisOpenEntry.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.sisOpenEntry.BorderColor = System.Drawing.Color.Transparent;
			this.sisOpenEntry.DesignName = "sisOpenEntry";
			this.sisOpenEntry.ImageAlignment = Renvaren.Controls.AdvancedList.Alignment.TopCenter;
			this.sisOpenEntry.Location = new System.Drawing.Point(216, 20);
			this.sisOpenEntry.Name = "sisOpenEntry";
			this.sisOpenEntry.PressedBackColor = System.Drawing.Color.Transparent;
			this.sisOpenEntry.PressedBorderColor = System.Drawing.Color.Transparent;
			this.sisOpenEntry.Selectable = true;
			this.sisOpenEntry.Size = new System.Drawing.Size(24, 24);
			// 
			// mainKeyboard
			// 
			this.mainKeyboard.PanelPlacement = Renvaren.Controls.KeyboardPro.PanelPlacementType.Bottom;
			this.mainKeyboard.TapNotification = "No Sound";
			this.mainKeyboard.VisibilityChanged += new System.EventHandler(this.mainKeyboard_VisibilityChanged);
			// 
			// tpTaxonName
			// 
			this.tpTaxonName.BackColor = System.Drawing.Color.Black;
			this.tpTaxonName.Controls.Add(this.lblEventTitle);
			this.tpTaxonName.Dock = System.Windows.Forms.DockStyle.Top;
			this.tpTaxonName.HScrollBarProperties.Show = false;
			this.tpTaxonName.Location = new System.Drawing.Point(0, 0);
			this.tpTaxonName.Name = "tpTaxonName";
			this.tpTaxonName.Size = new System.Drawing.Size(240, 20);
			this.tpTaxonName.VScrollBarProperties.Enabled = false;
			// 
			// lblEventTitle
			// 
			this.lblEventTitle.BackColor = System.Drawing.Color.Black;
			this.lblEventTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.lblEventTitle.ForeColor = System.Drawing.Color.White;
			this.lblEventTitle.Location = new System.Drawing.Point(0, 0);
			this.lblEventTitle.Name = "lblEventTitle";
			this.lblEventTitle.Size = new System.Drawing.Size(400, 20);
			this.lblEventTitle.Text = "Pruning";
			// 
			// pnlKeyboard
			// 
			this.pnlKeyboard.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlKeyboard.Location = new System.Drawing.Point(0, 242);
			this.pnlKeyboard.Name = "pnlKeyboard";
			this.pnlKeyboard.Size = new System.Drawing.Size(240, 20);
			// 
			// fmCollEvent
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.tbcMain);
			this.Controls.Add(this.tpTaxonName);
			this.Controls.Add(this.pnlKeyboard);
			this.Controls.Add(this.mainToolbar);
			this.KeyPreview = true;
			this.MinimizeBox = false;
			this.Name = "fmCollEvent";
			this.Text = "IrisBG Mobile";
			this.Load += new System.EventHandler(this.fmTask_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.fmCollEvent_Closing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmCollEvent_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.tbcMain)).EndInit();
			this.tbcMain.ResumeLayout(false);
			this.tpDetails.ResumeLayout(false);
			this.tpTaskItems.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.imgEntryStatus)).EndInit();
			this.tpInspectionItems.ResumeLayout(false);
			this.tpTaxonName.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		// Discriminator...
		protected virtual Pellavo.Data.Rules.EventKind CurrentEventKind()
		{
			// Base returns the enum's default; only Task and Inspection lead anywhere, and
			// OpenEvent throws for any other kind.
			return default(Pellavo.Data.Rules.EventKind);
		}

		// Overridden in descendants for descendant-specific disposal.
		protected virtual void DoDispose(bool disposing)
		{

		}

		/// <summary>
		/// Runs through the Disposer registered in the constructor.
		/// </summary>
		protected void OnDispose(bool disposing)
		{
			DoDispose(disposing);
		}

		/// <summary>
		/// Binds the detail view and title to the event source, sets up the lookup combos, and
		/// points one list at the entry source with its cell columns named. It then fills the
		/// lookup sources and sets the toolbar state. Display and value members are set before each
		/// DataSource, so the combos read the right fields as soon as they bind.
		/// </summary>
		protected virtual void BindControls()
		{
			if (!m_IsLoaded)
			{
				m_IsLoaded = true;
				Cursor.Current = Cursors.WaitCursor;

				dvTask.DataSource = m_bsCollEvent;
				lblEventTitle.DataBindings.Add("Text", m_bsCollEvent, "EventTitle", true);

				dvcEventStatus.DisplayMember = "Value";
				dvcEventStatus.ValueMember = "Key";
				dvcEventStatus.DataSource = new BindingSource(CollEvent.EventStatusList, null);
				dvcPriority.DisplayMember = "Value";
				dvcPriority.ValueMember = "Key";
				dvcPriority.DataSource = new BindingSource(CollEvent.EventPriorityList, null);
				dvcOwnerInit.DisplayMember = "PersInit";
				dvcOwnerInit.ValueMember = "PersInit";

				// Tasks use alEntries, including the comment column and edit buttons. Inspections
				// use alInspections and hide the type and entry-kind fields.
				if (CurrentEventKind() == EventKind.Task)
				{
					dvcEventTypeID.DisplayMember = "CodeName";
					dvcEventTypeID.ValueMember = "CodeID";
					// Clears the placeholder rows before binding so they never mix with real
					// entries.
					alEntries.DataRows.Clear();
					alEntries.DataSource = m_bsCollEventEntries;
					// Readonly...
					srEntryInfo1.CellSource.ColumnName = "EntryInfo1";
					srEntryName.CellSource.ColumnName = "EntryName";
					srEntryStatus.CellSource.ColumnName = "EntryStatusText";
					srImgEntryStatus.CellSource.ColumnName = "EntryStatus";
					// Editable...
					seEntryInfo1.CellSource.ColumnName = "EntryInfo1";
					seEntryName.CellSource.ColumnName = "EntryName";
					seEntryStatus.CellSource.ColumnName = "EntryStatusText";
					seImgEntryStatus.CellSource.ColumnName = "EntryStatus";
					seComment.CellSource.ColumnName = "Comment"; 
				}
				else if (CurrentEventKind() == EventKind.Inspection)
				{
					dvcEventTypeID.Visible = false;
					dvcEventEntryKindText.Visible = false;
					alInspections.DataRows.Clear();
					alInspections.DataSource = m_bsCollEventEntries;
					// Readonly
					siEntryInfo1.CellSource.ColumnName = "EntryInfo1";
					siEntryName.CellSource.ColumnName = "EntryName";
					siEntryStatus.CellSource.ColumnName = "EntryStatusText";
					siImgEntryStatus.CellSource.ColumnName = "EntryStatus";
					// Editable
					sisEntryInfo1.CellSource.ColumnName = "EntryInfo1";
					sisEntryName.CellSource.ColumnName = "EntryName";
					sisEntryStatus.CellSource.ColumnName = "EntryStatusText";
					sisImgEntryStatus.CellSource.ColumnName = "EntryStatus"; 
				}
				BindDataSources();
				EnableControls();

				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// The personnel list is always bound; the task-type list is bound only for tasks, because
		/// inspections hide that field.
		/// </summary>
		protected void BindDataSources()
		{
			dvcOwnerInit.DataSource = CodeResultSets.Personnel;
			if (CurrentEventKind() == EventKind.Task)
			{
				dvcEventTypeID.DataSource = CodeResultSets.TaskType;
			}

		}

		/// <summary>
		/// Sets one of three toolbar states. When CanUpdate is false, editing is off and save, add
		/// and delete are hidden. On the details tab, fields and the keyboard button are on. On a
		/// list tab, add and delete show and the keyboard is closed. Multi-save, when shown, is
		/// enabled for any inspection, and for a task only when EventEntryKind equals Item;
		/// other tasks see it disabled.
		/// </summary>
		private void EnableControls()
		{
			if (!CanUpdate())
			{
				dvTask.EnableControls(false);

				tbSave.Visible = false;
				tbAdd.Visible = false;
				tbDelete.Visible = false;
				tbSaveMulti.Visible = UserDetails.Instance.HasCultivationPermission(RoleAccess.Write);
			}
			else if (tbcMain.SelectedIndex == 0)
			{
				dvTask.EnableControls(true);

				tbAdd.Visible = false;
				tbDelete.Visible = false;
				tbSaveMulti.Visible = false;
				tbKeyboard.Visible = true;
			}
			else
			{
				tbAdd.Visible = true;
				tbDelete.Visible = true;
				tbSaveMulti.Visible = UserDetails.Instance.HasCultivationPermission(RoleAccess.Write);
				tbKeyboard.Visible = false;
				mainKeyboard.SetVisible(false);
			}

			if (tbSaveMulti.Visible)
			{
				if (CurrentEventKind() == EventKind.Inspection)
				{
					SetSaveMultiEnabled(true); // any status in inspection
				}
				else if (CurrentEventKind() == EventKind.Task && m_boCollEvent.EventEntryKind == (int)EventEntryKind.Item)
				{
					SetSaveMultiEnabled(true); // Registration Event
				}
				else
				{
					SetSaveMultiEnabled(false); // any event
				}
			}
		}

		/// <summary>
		/// The first back returns to the details tab; back on details closes the form, which fires
		/// the save prompt in Closing.
		/// </summary>
		private void DoBack()
		{
			if (tbcMain.SelectedIndex != 0)
			{
				tbcMain.SelectedIndex = 0;
			}
			else
			{
				this.Close();
			}
		}

		/// <summary>
		/// Toolbar save: also warns when there is nothing to save.
		/// </summary>
		protected bool DoSave()
		{
			return DoSave(true);
		}

		/// <summary>
		/// Base placeholder; subclasses override it to remove the current entry.
		/// </summary>
		protected virtual void DoRemove()
		{
			AdvancedMessageBox.Show("DoRemove Not implemented", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
		}

		/// <summary>
		/// Returns true when nothing is dirty or the save succeeds, and false on any exception;
		/// Closing uses this to cancel the close. The active in-place editor is hidden first,
		/// before IsDirty is read. Validation failures are only shown to the user; other errors are
		/// also logged.
		/// </summary>
		protected bool DoSave(bool showNoChanges)
		{
			dvTask.HideActiveControl();
			if (!m_boCollEvent.IsDirty)
			{
				if (showNoChanges)
				    tpStatus.ShowMessage(this, Properties.Resources.NoChangesToRecords, StatusType.Warning);
				return true;
			}

			try
			{
				m_boCollEvent.Save();
				tpStatus.ShowMessage(this, Properties.Resources.UpdateOk, StatusType.Info);
				return true;
			}
			catch (ValidationException ex) //validation failed show message
			{
				FormHelper.ShowExceptionMessage(this, ex, "Error while Saving!");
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
		/// Base placeholder; subclasses override it to add entries.
		/// </summary>
		protected virtual void DoAdd()
		{
			AdvancedMessageBox.Show("Add Not implemented", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
		}

		/// <summary>
		/// Loads an existing event or creates a new one, then binds it. Returns false when the
		/// dialog is cancelled or the event cannot be loaded. Both sources stay between BeginInit
		/// and EndInit while their data source is swapped. The load-failure path ends that init
		/// state itself before returning.
		/// </summary>
		public bool OpenEvent(int EventID, EventOpenMode openMode)
		{
			tpStatus.HideNow();
			if (m_bsCollEvent == null)
			{
				m_bsCollEvent = new BindingSource();
				this.components.Add(m_bsCollEvent);
				((System.ComponentModel.ISupportInitialize)this.m_bsCollEvent).BeginInit();

				m_bsCollEventEntries = new BindingSource();
				this.components.Add(m_bsCollEventEntries);
				((System.ComponentModel.ISupportInitialize)this.m_bsCollEventEntries).BeginInit();
				this.m_bsCollEventEntries.CurrentItemChanged += new EventHandler(m_bsCollEventEntries_CurrentItemChanged);
				BindControls();
			}
			else
			{
				((System.ComponentModel.ISupportInitialize)this.m_bsCollEvent).BeginInit();
				((System.ComponentModel.ISupportInitialize)this.m_bsCollEventEntries).BeginInit();
			}

			// Only OpenAndKeepTabs keeps the current tab; every other mode goes back to details.
			if (openMode != EventOpenMode.OpenAndKeepTabs)
				tbcMain.SelectedTab = tpDetails;

			// In New mode the EventID argument is ignored; the kind's dialog builds the event and
			// hands it over through ReleaseCollEvent.
			if (openMode == EventOpenMode.New)
			{
				if (CurrentEventKind() == EventKind.Inspection)
				{
					dlgNewInspection.Instance(this).InitNew();
					if (FormHelper.ShowDialogEx(dlgNewInspection.Instance(this), this) != DialogResult.OK)
						return false;
					m_boCollEvent = dlgNewInspection.Instance(this).ReleaseCollEvent();
					m_EventID = m_boCollEvent.EventID;
				}
				else
				{
					dlgNewTask.Instance(this).InitNew();
					if (FormHelper.ShowDialogEx(dlgNewTask.Instance(this), this) != DialogResult.OK)
						return false;
					m_boCollEvent = dlgNewTask.Instance(this).ReleaseCollEvent();
					m_EventID = m_boCollEvent.EventID;
				}
			}
			else
			{
				m_EventID = EventID;
				try
				{
					// An InvalidOperationException is reported as not available; any other
					// exception from loading propagates to the caller.
					m_boCollEvent = CollEvent.GetEvent(m_EventID);
				}
				catch (InvalidOperationException)
				{
					AdvancedMessageBox.Show(Properties.Resources.AccessionNotAvailable, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
					((System.ComponentModel.ISupportInitialize)this.m_bsCollEvent).EndInit();
					((System.ComponentModel.ISupportInitialize)this.m_bsCollEventEntries).EndInit();
					return false;
				}

			}
			this.m_bsCollEvent.DataSource = m_boCollEvent;
			if (CurrentEventKind() == EventKind.Task)
			{
				m_bsCollEventEntries.DataSource = m_boCollEvent.EventEntries;
			}
			else if (CurrentEventKind() == EventKind.Inspection)
			{
				m_bsCollEventEntries.DataSource = m_boCollEvent.Inspections;
			}
			else
				throw new Exception("Unsupported EventKind <> Task/Inspection");

			((System.ComponentModel.ISupportInitialize)this.m_bsCollEvent).EndInit();
			((System.ComponentModel.ISupportInitialize)this.m_bsCollEventEntries).EndInit();

			// Runs after EndInit so that the toolbar state and the count captions reflect the
			// newly bound list.
			EnableControls();
			UpdateTabs();

			return true;
		}

		/// <summary>
		/// Changes the button and repaints the toolbar only when the state actually differs.
		/// </summary>
		protected void SetDeleteEnabled(bool _enabled)
		{
			if (tbDelete.Enabled != _enabled)
			{
				tbDelete.Enabled = _enabled;
				mainToolbar.Invalidate();
			}
		}
		protected void SetSaveMultiEnabled(bool _enabled)
		{
			if (tbSaveMulti.Enabled != _enabled)
			{
				tbSaveMulti.Enabled = _enabled;
				mainToolbar.Invalidate();
			}
		}

		/// <summary>
		/// An empty list, with no Current item, disables delete; otherwise the entry's CanBeDeleted
		/// decides. The cast requires that both entry lists hold CollEventEntry items.
		/// </summary>
		protected virtual void m_bsCollEventEntries_CurrentItemChanged(object sender, EventArgs e)
		{
			if (m_bsCollEventEntries.Current == null)
			{
				SetDeleteEnabled(false);
				return;
			}
			SetDeleteEnabled(((CollEventEntry)m_bsCollEventEntries.Current).CanBeDeleted);
		}

		private void UpdateTabs()
		{
			// Both list tabs get the same caption, with a leading space; for example, 14 entries
			// gives " 14".
			tbcMain.TabPages[1].Text = string.Format(" {0}", m_bsCollEventEntries.Count);
			tbcMain.TabPages[2].Text = string.Format(" {0}", m_bsCollEventEntries.Count);
		}

		#region Events

		/// <summary>
		/// SelectedIndex is negative when no item is selected. Add and delete are followed by
		/// UpdateTabs so the count caption follows the list. Multi-save passes the list that
		/// matches the event kind.
		/// </summary>
		private void mainToolbar_ItemEntered_1(object sender, EventArgs e)
		{
			if (mainToolbar.SelectedIndex < 0)
				return;

			ToolbarItem currToolbarItem = mainToolbar.Items[mainToolbar.SelectedIndex];
			if (currToolbarItem == tbBack)
			{
				DoBack();
			}
			else if (currToolbarItem == tbKeyboard)
			{
				mainKeyboard.ToggleVisibility();
			}
			else if (currToolbarItem == tbSave)
			{
				DoSave();
			}
			else if (currToolbarItem == tbAdd)
			{
				DoAdd();
				UpdateTabs();
			}
			else if (currToolbarItem == tbDelete)
			{
				DoRemove();
				UpdateTabs();
			}
			else if (currToolbarItem == tbSaveMulti)
			{
				if (CurrentEventKind() == EventKind.Inspection)
				{
					dlgUpdateCollEvents.UpdateEntries(this, m_boCollEvent.Inspections);
				}
				else
				{
					dlgUpdateCollEvents.UpdateEntries(this, m_boCollEvent.EventEntries);
				}
			}
		}

		/// <summary>
		/// The docked spacer panel is sized to the keyboard, so the fill-docked tab control shrinks
		/// instead of being covered. The keyboard's bottom edge is set just above the toolbar.
		/// </summary>
		private void mainKeyboard_VisibilityChanged(object sender, EventArgs e)
		{
			if (mainKeyboard.Visible)
			{
				mainKeyboard.Language = Settings.Instance.KeyboardLanguage;
				mainKeyboard.Bottom = Screen.PrimaryScreen.Bounds.Height - mainToolbar.Height;
				pnlKeyboard.Size = mainKeyboard.Size;
				pnlKeyboard.Visible = true;
			}
			else
			{
				pnlKeyboard.Visible = false;
			}
		}

		/// <summary>
		/// Binds when the form loads, in case OpenEvent has not already done so.
		/// </summary>
		private void fmTask_Load(object sender, EventArgs e)
		{
			BindControls();
		}

		/// <summary>
		/// Base form is read-only; this flag gates EnableControls, ItemClick editing and the close
		/// prompt.
		/// </summary>
		protected virtual bool CanUpdate()
		{
			return false;
		}

		/// <summary>
		/// Text fields open the text editor dialog and write back to the item's text. The cost
		/// fields open the calculator and write straight to the event object. Captions combine the
		/// event's entry-kind text and the item label, separated by a colon.
		/// </summary>
		private void dvTask_ItemClick(object sender, ItemEventArgs e)
		{
			if (dvTask.SelectedItem == null || m_bsCollEvent.Current == null)
				return;
			if (!CanUpdate())
				return;

			Item selectedItem = dvTask.SelectedItem;

			if (selectedItem == dvcComment || selectedItem == dvcDescr || selectedItem == dvcEventName)
			{
				string modifiedText = selectedItem.Text;
				string caption = string.Format("{0}:{1}", m_boCollEvent.EventEntryKindText, selectedItem.Label);
				if (dlgTexteditor.Show(this, caption, ref modifiedText) == DialogResult.OK)
					selectedItem.Text = modifiedText;
			}
			else if (selectedItem == dvcActCost)
			{
				decimal? modifiedCost = m_boCollEvent.ActCost;
				string caption = string.Format("{0}:{1}", m_boCollEvent.EventEntryKindText, selectedItem.Label);
				if (dlgCalculator.Show(this, caption, ref modifiedCost) == DialogResult.OK)
				{
					m_boCollEvent.ActCost = modifiedCost;
				}

			}
			else if (selectedItem == dvcExpCost)
			{
				decimal? modifiedCost = m_boCollEvent.ExpCost;
				string caption = string.Format("{0}:{1}", m_boCollEvent.EventEntryKindText, selectedItem.Label);
				if (dlgCalculator.Show(this, caption, ref modifiedCost) == DialogResult.OK)
				{
					m_boCollEvent.ExpCost = modifiedCost;
				}
			}
		}

		/// <summary>
		/// Replaces the cost items' new text with the object's own string form of the cost.
		/// </summary>
		private void dvTask_ItemValidating(object sender, ValidatingEventArgs e)
		{
			if (e.item == dvcExpCost)
			{
				// stupid DV uses the value if NewText is empty so I need to explicitley set it when value is null
				e.NewText = m_boCollEvent.ExpCostString; 
			}
			else if (e.item == dvcActCost)
			{
				// stupid DV uses the value if NewText is empty so I need to explicitley set it when value is null
				e.NewText = m_boCollEvent.ActCostString; 
			}

		}

		/// <summary>
		/// The active row index is captured before any dialog runs and reselected afterwards, so
		/// the selection returns to the same row. Editing a comment is refused for guests and for
		/// events that cannot be modified. The other buttons toggle the status or hand over to
		/// DoOpenSelectedItem.
		/// </summary>
		private void alEntries_ButtonClick(object sender, Renvaren.Controls.AdvancedList.CellEventArgs e)
		{
			if (e.Cell == null)
				return;
			int currentRow = alEntries.ActiveRowIndex;
			if (e.Cell == seEditComment)
			{
				if (UserDetails.Instance.IsGuest)
					return;
				if (!m_boCollEvent.CanModifyObject())
					return;

				// Edits the entry source's Current item, taken to be the row whose button was
				// tapped.
				CollEventEntry cEntry = m_bsCollEventEntries.Current as CollEventEntry;
				string _comment = cEntry.Comment;
				string _caption = string.Format("{0}:Comment", cEntry.EntryName);
				if (dlgTexteditor.Show(this, _caption, ref _comment) == DialogResult.OK)
				{
					cEntry.Comment = _comment;
				}
				alEntries.SelectedRow = alEntries.DataRows[currentRow];
			}
			else if (e.Cell == seStatusChange && m_boCollEvent.CanModifyObject())
			{
				ToggleCurrentEntryStatus(currentRow);
			}
			else if (e.Cell == seOpenEntry)
			{
				DoOpenSelectedItem();
			}
		}

		/// <summary>
		/// Requires a non-guest user with accession UPDATE permission. It toggles the Current entry
		/// and reselects the row given by activeRow.
		/// </summary>
		void ToggleCurrentEntryStatus(int activeRow)
		{
			if (UserDetails.Instance.IsGuest)
				return;
			if (!UserDetails.Instance.HasAccessionPermission(RoleAccess.Write))
				return;
			CollEventEntry cEntry = m_bsCollEventEntries.Current as CollEventEntry;
			cEntry.ToggleEntryStatus();
			alEntries.SelectedRow = alEntries.DataRows[activeRow];
		}

		/// <summary>
		/// Inspection rows have no handling here; a subclass supplies it through DoButtonClick.
		/// </summary>
		private void alInspections_ButtonClick(object sender, Renvaren.Controls.AdvancedList.CellEventArgs e)
		{
			if (e.Cell == null)
				return;
			DoButtonClick(e);
		}

		protected virtual void DoButtonClick(Renvaren.Controls.AdvancedList.CellEventArgs e)
		{

		}

		protected virtual void DoOpenSelectedItem()
		{

		}

		#endregion


		/// <summary>
		/// Read-only forms close without asking. For a dirty event, Yes saves and keeps the form
		/// open if the save fails, No closes and discards the changes, and Cancel keeps the form
		/// open.
		/// </summary>
		private void fmCollEvent_Closing(object sender, CancelEventArgs e)
		{
			if (!CanUpdate())
				return;

			if (m_boCollEvent.IsDirty)
			{
				DialogResult dlgResult = AdvancedMessageBox.Show(Properties.Resources.SaveBeforeClose, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				if (dlgResult == DialogResult.Yes)
					// e.Cancel = not saved if something worng..
					e.Cancel = !DoSave();
				else
					e.Cancel = (dlgResult == DialogResult.Cancel);
			}
			else
				e.Cancel = false;
		}

		/// <summary>
		/// Each tab switch recomputes which toolbar buttons show.
		/// </summary>
		private void tbcMain_SelectedIndexChanged(object sender, EventArgs e)
		{
			EnableControls();
		}

		private void btnOpenAccession_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Moves the selection in the list on the current tab; the details tab ignores the key.
		/// </summary>
		private void DoScroll(bool GoDown)
		{
			if (tbcMain.SelectedIndex == 1)
			{
				AdvancedListControlHelper.SelectNextRow(alEntries, GoDown);
				return;
			}
			if (tbcMain.SelectedIndex == 2)
			{
				AdvancedListControlHelper.SelectNextRow(alInspections, GoDown);
				return;
			}


		}

		/// <summary>
		/// Tab 1 toggles the status of the selected entry and tab 2 opens the selected inspection.
		/// It always returns false, so the key is never marked handled.
		/// </summary>
		private bool DoDefaultOperation()
		{
			if (tbcMain.SelectedIndex == 1)
			{
				if (alEntries.SelectedRow != null)
				{
					ToggleCurrentEntryStatus(alEntries.SelectedRow.Index);
				}
			}
			else if (tbcMain.SelectedIndex == 2 && alInspections.SelectedRow != null)
			{
				DoOpenSelectedItem();
			}
			return false;
		}

		/// <summary>
		/// KeyPreview lets the form see keys before its controls do. Any key hides the tooltip, and
		/// keys are mapped to operations through Settings. Unmapped keys stay unhandled, and the
		/// four mapped operations below are acted on.
		/// </summary>
		private void fmCollEvent_KeyDown(object sender, KeyEventArgs e)
		{
			tpStatus.HideNow();
			switch (Settings.Instance.KeyCodeOperation(e.KeyCode))
			{
				case CustomKeyOperation.Ok:
					e.Handled = DoDefaultOperation();
					break;
				case CustomKeyOperation.ScrollDown:
					DoScroll(true);
					e.Handled = true;
					break;
				case CustomKeyOperation.ScrollUp:

					DoScroll(false);
					e.Handled = true;
					break;
				case CustomKeyOperation.Back:
					DoBack();
					e.Handled = true;
					break;
			}
		}

	}
}
