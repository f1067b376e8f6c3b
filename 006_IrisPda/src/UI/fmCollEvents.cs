/*
 * Lists events from the local SQL Server Compact database, either all of them or only those owned
 * by the person whose initials are picked in a combo box, and lets the user open an entry or start
 * a new one. The Load handler binds the owner list once and sets m_IsLoaded. Only after that do
 * radio-button and combo changes run DoSearch, which builds the search parameters, runs the
 * prepared command and fills the list row by row. Opening goes through the virtual DoOpenEvent and
 * the event kind through CurrentEventKind, both empty here, so a derived form supplies them.
 * Toolbar taps and mapped hardware keys lead to the same back, new, search and open actions, and
 * each one first hides the status tooltip.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;

using Pellavo.Data.Rules;
using IrisPda.Data;
using IrisPda.Properties;
using Renvaren.Controls.AdvancedList;
using Renvaren.Controls.CommonControls;
using Renvaren.Controls.OutlookControls;
using Renvaren.Controls.AdvancedComboBox;
using ZXing;
using IrisPda.UI.Extentions;

namespace IrisPda.UI
{
	public class fmCollEvents : Form
	{ 
		private System.ComponentModel.IContainer components;

		private Renvaren.Controls.CommonControls.ToolbarControl mainToolbar;
		private Renvaren.Controls.CommonControls.ToolbarItem tbBack;
		private Renvaren.Controls.CommonControls.ToolbarItem tbKeyboard;
		private Renvaren.Controls.CommonControls.ToolbarItem tbAdd;
		private Panel pnlSearch;
		private TouchComboBox cboOwner;
		private Renvaren.Controls.AdvancedList.AdvancedList alSearch;
		private Renvaren.Controls.KeyboardPro.KeyboardPro mainKeyboard;
		private RowTemplate rowTemplate1;
		private Renvaren.Controls.AdvancedList.TextCell textCell1;
		private Renvaren.Controls.AdvancedList.TextCell srOwnerInit;
		private Renvaren.Controls.AdvancedList.TextCell srEventStatus;
		private Renvaren.Controls.AdvancedList.TextCell srEventName;
		private ButtonCell srSelect;
		private Panel pnlSep;
		protected RadioButton rbSearchByOwner;
		protected RadioButton rbSearchAll;
		private Renvaren.Controls.ImageListEx imgEntryStatus;
		private ImageCell srImgEventStatus;
		private StatusTooltip tpStatus;

		/// <summary>
		/// Stays false until the Load handler has bound the controls, and DoSearch returns false
		/// while it is false, so change events raised during binding run no query.
		/// </summary>
		private bool m_IsLoaded;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmCollEvents));
			this.mainToolbar = new Renvaren.Controls.CommonControls.ToolbarControl();
			this.tbBack = new Renvaren.Controls.CommonControls.ToolbarItem();
			this.tbKeyboard = new Renvaren.Controls.CommonControls.ToolbarItem();
			this.tbAdd = new Renvaren.Controls.CommonControls.ToolbarItem();
			this.pnlSearch = new System.Windows.Forms.Panel();
			this.cboOwner = new Renvaren.Controls.AdvancedComboBox.TouchComboBox();
			this.rbSearchAll = new System.Windows.Forms.RadioButton();
			this.rbSearchByOwner = new System.Windows.Forms.RadioButton();
			this.alSearch = new Renvaren.Controls.AdvancedList.AdvancedList();
			this.rowTemplate1 = new Renvaren.Controls.AdvancedList.RowTemplate();
			this.textCell1 = new Renvaren.Controls.AdvancedList.TextCell();
			this.srImgEventStatus = new Renvaren.Controls.AdvancedList.ImageCell();
			this.imgEntryStatus = new Renvaren.Controls.ImageListEx();
			this.srEventStatus = new Renvaren.Controls.AdvancedList.TextCell();
			this.srOwnerInit = new Renvaren.Controls.AdvancedList.TextCell();
			this.srEventName = new Renvaren.Controls.AdvancedList.TextCell();
			this.srSelect = new Renvaren.Controls.AdvancedList.ButtonCell();
			this.mainKeyboard = new Renvaren.Controls.KeyboardPro.KeyboardPro(this, components);
			this.pnlSep = new System.Windows.Forms.Panel();
			this.pnlSearch.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgEntryStatus)).BeginInit();
			this.SuspendLayout();
			// 
			// mainToolbar
			// 
			this.mainToolbar.BackColor = System.Drawing.Color.Black;
			this.mainToolbar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.mainToolbar.ForeColor = System.Drawing.SystemColors.WindowText;
			this.mainToolbar.Items.Add(this.tbBack);
			this.mainToolbar.Items.Add(this.tbKeyboard);
			this.mainToolbar.Items.Add(this.tbAdd);
			this.mainToolbar.ItemSpacing = 16;
			this.mainToolbar.Location = new System.Drawing.Point(0, 262);
			this.mainToolbar.Name = "mainToolbar";
			this.mainToolbar.Size = new System.Drawing.Size(240, 32);
			this.mainToolbar.TabIndex = 13;
			this.mainToolbar.ItemEntered += new System.EventHandler(this.mainToolbar_ItemEntered);
			// 
			// tbBack
			// 
			this.tbBack.CustomSize = new System.Drawing.Size(32, 32);
			this.tbBack.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbBack.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Custom;
			this.tbBack.Name = "tbBack";
			this.tbBack.StretchImage = true;
			this.tbBack.TextAlignment = Renvaren.Controls.CommonControls.Alignment.MiddleLeft;
			this.tbBack.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.HotBackColorTransparent;
			// 
			// tbKeyboard
			// 
			this.tbKeyboard.CustomSize = new System.Drawing.Size(32, 32);
			this.tbKeyboard.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbKeyboard.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Custom;
			this.tbKeyboard.Name = "tbKeyboard";
			this.tbKeyboard.StretchImage = true;
			this.tbKeyboard.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.HotBackColorTransparent;
			// 
			// tbAdd
			// 
			this.tbAdd.CustomSize = new System.Drawing.Size(32, 32);
			this.tbAdd.ForeColor = System.Drawing.SystemColors.ControlText;
			this.tbAdd.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Custom;
			this.tbAdd.Name = "tbAdd";
			this.tbAdd.StretchImage = true;
			this.tbAdd.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.HotBackColorTransparent;
			// 
			// pnlSearch
			// 
			this.pnlSearch.Controls.Add(this.cboOwner);
			this.pnlSearch.Controls.Add(this.rbSearchAll);
			this.pnlSearch.Controls.Add(this.rbSearchByOwner);
			this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlSearch.Location = new System.Drawing.Point(0, 0);
			this.pnlSearch.Name = "pnlSearch";
			this.pnlSearch.Size = new System.Drawing.Size(240, 75);
			// 
			// cboOwner
			// 
			this.cboOwner.BorderShadow = false;
			this.cboOwner.DisplayMember = "PersInit";
			this.cboOwner.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.cboOwner.FontDropDownList = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.cboOwner.Location = new System.Drawing.Point(103, 34);
			this.cboOwner.Name = "cboOwner";
			this.cboOwner.Size = new System.Drawing.Size(125, 30);
			this.cboOwner.TabIndex = 3;
			this.cboOwner.ValueMember = "PersInit";
			this.cboOwner.SelectedIndexChanged += new System.EventHandler(this.cboOwner_SelectedIndexChanged);
			// 
			// rbSearchAll
			// 
			this.rbSearchAll.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.rbSearchAll.ForeColor = System.Drawing.Color.White;
			this.rbSearchAll.Location = new System.Drawing.Point(10, 11);
			this.rbSearchAll.Name = "rbSearchAll";
			this.rbSearchAll.Size = new System.Drawing.Size(210, 20);
			this.rbSearchAll.TabIndex = 1;
			this.rbSearchAll.TabStop = false;
			this.rbSearchAll.Text = "Search all tasks";
			this.rbSearchAll.CheckedChanged += new System.EventHandler(this.rbSearchAll_CheckedChanged_1);
			// 
			// rbSearchByOwner
			// 
			this.rbSearchByOwner.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.rbSearchByOwner.ForeColor = System.Drawing.Color.White;
			this.rbSearchByOwner.Location = new System.Drawing.Point(10, 39);
			this.rbSearchByOwner.Name = "rbSearchByOwner";
			this.rbSearchByOwner.Size = new System.Drawing.Size(96, 20);
			this.rbSearchByOwner.TabIndex = 0;
			this.rbSearchByOwner.TabStop = false;
			this.rbSearchByOwner.Text = "By owner";
			// 
			// alSearch
			// 
			this.alSearch.BackColor = System.Drawing.Color.Gray;
			this.alSearch.DataRows.Clear();
			this.alSearch.DataRows.Add(new Renvaren.Controls.AdvancedList.Row(0, 0, -1, -1, new string[] {
            resources.GetString("alSearch.DataRows"),
            resources.GetString("alSearch.DataRows1"),
            resources.GetString("alSearch.DataRows2"),
            resources.GetString("alSearch.DataRows3"),
            resources.GetString("alSearch.DataRows4"),
            resources.GetString("alSearch.DataRows5"),
            resources.GetString("alSearch.DataRows6")}));
			this.alSearch.DataRows.Add(new Renvaren.Controls.AdvancedList.Row(0, 0, -1, -1, new string[] {
            resources.GetString("alSearch.DataRows7"),
            resources.GetString("alSearch.DataRows8"),
            resources.GetString("alSearch.DataRows9"),
            resources.GetString("alSearch.DataRows10"),
            resources.GetString("alSearch.DataRows11"),
            resources.GetString("alSearch.DataRows12"),
            resources.GetString("alSearch.DataRows13")}));
			this.alSearch.Dock = System.Windows.Forms.DockStyle.Fill;
			this.alSearch.GridColor = System.Drawing.Color.Gainsboro;
			this.alSearch.KeyNavigation = true;
			this.alSearch.Location = new System.Drawing.Point(0, 75);
			this.alSearch.Name = "alSearch";
			this.alSearch.Size = new System.Drawing.Size(240, 187);
			this.alSearch.TabIndex = 17;
			this.alSearch.Templates.Add(this.rowTemplate1);
			this.alSearch.TouchScrolling = true;
			this.alSearch.ButtonClick += new Renvaren.Controls.AdvancedList.ButtonEventHandler(this.alSearch_ButtonClick);
			// 
			// rowTemplate1
			// 
			this.rowTemplate1.CellTemplates.Add(this.textCell1);
			this.rowTemplate1.CellTemplates.Add(this.srImgEventStatus);
			this.rowTemplate1.CellTemplates.Add(this.srEventStatus);
			this.rowTemplate1.CellTemplates.Add(this.srOwnerInit);
			this.rowTemplate1.CellTemplates.Add(this.srEventName);
			this.rowTemplate1.CellTemplates.Add(this.srSelect);
			this.rowTemplate1.Height = 64;
			this.rowTemplate1.Name = "rowTemplate1";
			// 
			// textCell1
			// 
			this.textCell1.Alignment = Renvaren.Controls.AdvancedList.Alignment.MiddleLeft;
			this.textCell1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.textCell1.CellSource.ColumnIndex = 3;
			this.textCell1.DesignName = "textCell1";
			this.textCell1.Location = new System.Drawing.Point(0, 4);
			this.textCell1.Name = "srEventNo";
			this.textCell1.Size = new System.Drawing.Size(200, 14);
			// 
			// srImgEventStatus
			// 
			this.srImgEventStatus.Alignment = Renvaren.Controls.AdvancedList.Alignment.MiddleLeft;
			this.srImgEventStatus.CellSource.ColumnIndex = 6;
			this.srImgEventStatus.DesignName = "srImgEventStatus";
			this.srImgEventStatus.ImageList = this.imgEntryStatus;
			this.srImgEventStatus.Location = new System.Drawing.Point(68, 4);
			this.srImgEventStatus.Size = new System.Drawing.Size(-1, 14);
			// 
			// imgEntryStatus
			// 
			this.imgEntryStatus.AutoScaleDimensions = new System.Drawing.SizeF(96, 96);
			this.imgEntryStatus.ImageSize = new System.Drawing.Size(11, 11);
			// 
			// srEventStatus
			// 
			this.srEventStatus.Alignment = Renvaren.Controls.AdvancedList.Alignment.MiddleRight;
			this.srEventStatus.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.srEventStatus.CellSource.ColumnIndex = 0;
			this.srEventStatus.DesignName = "srEventStatus";
			this.srEventStatus.Location = new System.Drawing.Point(0, 4);
			this.srEventStatus.Name = "srEventStatus";
			this.srEventStatus.Size = new System.Drawing.Size(200, 14);
			// 
			// srOwnerInit
			// 
			this.srOwnerInit.Alignment = Renvaren.Controls.AdvancedList.Alignment.MiddleCenter;
			this.srOwnerInit.CellSource.ColumnIndex = 1;
			this.srOwnerInit.DesignName = "srOwnerInit";
			this.srOwnerInit.Location = new System.Drawing.Point(0, 4);
			this.srOwnerInit.Name = "srOwnerInit";
			this.srOwnerInit.Size = new System.Drawing.Size(194, 14);
			// 
			// srEventName
			// 
			this.srEventName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.srEventName.CellSource.ColumnIndex = 4;
			this.srEventName.DesignName = "srEventName";
			this.srEventName.Location = new System.Drawing.Point(0, 18);
			this.srEventName.Name = "srEventName";
			this.srEventName.Size = new System.Drawing.Size(194, 48);
			this.srEventName.TextFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			// 
			// srSelect
			// 
			this.srSelect.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.srSelect.BorderColor = System.Drawing.Color.Transparent;
			this.srSelect.DesignName = "srSelect";
			this.srSelect.ImageAlignment = Renvaren.Controls.AdvancedList.Alignment.MiddleCenter;
			this.srSelect.Location = new System.Drawing.Point(205, 0);
			this.srSelect.Name = "srSelect";
			this.srSelect.PressedBackColor = System.Drawing.Color.Transparent;
			this.srSelect.PressedBorderColor = System.Drawing.Color.Transparent;
			this.srSelect.Selectable = true;
			this.srSelect.Size = new System.Drawing.Size(24, 64);
			// 
			// mainKeyboard
			// 
			this.mainKeyboard.PanelPlacement = Renvaren.Controls.KeyboardPro.PanelPlacementType.Custom;
			this.mainKeyboard.TapNotification = "No Sound";
			this.mainKeyboard.VisibilityChanged += new System.EventHandler(this.mainKeyboard_VisibilityChanged);
			// 
			// pnlSep
			// 
			this.pnlSep.BackColor = System.Drawing.Color.Gray;
			this.pnlSep.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlSep.Location = new System.Drawing.Point(0, 75);
			this.pnlSep.Name = "pnlSep";
			this.pnlSep.Size = new System.Drawing.Size(240, 2);
			// 
			// fmCollEvents
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(240, 294);
			this.ControlBox = false;
			this.Controls.Add(this.pnlSep);
			this.Controls.Add(this.alSearch);
			this.Controls.Add(this.pnlSearch);
			this.Controls.Add(this.mainToolbar);
			this.KeyPreview = true;
			this.Name = "fmCollEvents";
			this.Text = "IrisBG Mobile";
			this.Load += new System.EventHandler(this.fmTasks_Load);
			this.Activated += new System.EventHandler(this.fmCollEvents_Activated);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmCollEvents_KeyDown);
			this.pnlSearch.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.imgEntryStatus)).EndInit();
			this.ResumeLayout(false);

		}

		public fmCollEvents()
		{
			InitializeComponent();

			// OnDispose is wrapped in a Disposer and added to components, which Dispose disposes
			// together with the other components.
			components.Add(new Disposer(OnDispose));

			tpStatus = new StatusTooltip();
			Controls.Add(tpStatus);			
			
			mainKeyboard.TapNotification = Settings.Instance.KeyboardTapTapNotification;

			// Set appropriate images for the command toolbar buttons.
			// -------------------------------------------------------
			ControlImageHelper.AssignImage(tbBack, "Toolbar.Back");
			ControlImageHelper.AssignImage(tbKeyboard, "Toolbar.Keyboard");
			ControlImageHelper.AssignImage(tbAdd, "Toolbar.Plus");

			ControlImageHelper.AssignSmallImage(srSelect, "Buttons.OpenSml");

			// The order fixes the index, with green at 0 and yellow at 1; the image cell reads
			// column 6, which holds the raw status number.
			imgEntryStatus.Images.Add(Images.GetImage("Misc.BulletGreen"));
			imgEntryStatus.Images.Add(Images.GetImage("Misc.BulletYellow"));

			// Removes the two sample rows that InitializeComponent loads from resources, so the
			// list starts empty.
			alSearch.DataRows.Clear();
		}

		protected void OnDispose(bool disposing)
		{
			DoOnDispose(disposing);
		}

		protected virtual void DoOnDispose(bool disposing)
		{
			// nothing by default
		}

		#region Objects binding

		private void BindControls()
		{
			Cursor.Current = Cursors.WaitCursor;
			
			// Data sources and properties binding.
			cboOwner.DisplayMember = "PersInit";
			cboOwner.ValueMember = "PersInit";
			cboOwner.DataSource = CodeResultSets.Personnel;
			// DisplayMember and ValueMember are both PersInit, so SelectedValue is the initials
			// string that DoSearch later passes as OwnerInit.
			cboOwner.SelectedValue = UserDetails.Instance.UserInit;

			Cursor.Current = Cursors.Default;
		}

		private void EnableControls()
		{
			cboOwner.Visible = rbSearchByOwner.Checked;
		}

		#endregion

		#region Command buttons

		private void mainToolbar_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Derived forms override this; DoSearch casts the result to int and sends it as the event
		/// kind.
		/// </summary>
		protected virtual EventKind CurrentEventKind()
		{
			return new EventKind();
		}

		private void DoBack()
		{
			Close();
		}

		private bool DoSearch()
		{
			if (!m_IsLoaded)
				return false;
			
			//hide tooltip if the user ever presses on the search button
			tpStatus.HideNow();
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				EventSeekOptions param = new EventSeekOptions();

				try
				{
					// grab search parameters
					param.EventKind = (int) CurrentEventKind();
					
					// When search-all is checked, OwnerInit stays unset and only the event kind
					// limits the results.
					if (rbSearchByOwner.Checked)
					{
						param.OwnerInit = cboOwner.SelectedValue.ToString();
					}

					// With no criteria, a warning is shown and no query runs.
					if (param.IsEmpty)
					{
						Renvaren.Controls.MessageBox.AdvancedMessageBox.Show(Resources.NoSearchCriteriaMsgText, MessageBoxButtons.OK,
						                                                  MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
						return false;
					}

					// The list is cleared before the command runs, so a failure below leaves it
					// empty rather than showing old rows.
					alSearch.DataRows.Clear();

					SqlCeCommand selCmd = SeekEvent_Resultset.PrepareCommand(param, Database.IrisPdaConnection);

					alSearch.DbConnector.Command = selCmd;

					string eventStatus;
					using (SqlCeDataReader reader = selCmd.ExecuteReader())
					while (reader.Read())
					{
						// Status codes missing from EventStatusList show as empty text, while
						// column 6 still receives the raw code.
						if (!CollEvent.EventStatusList.TryGetValue(reader.GetInt32(0), out eventStatus))
						{
							eventStatus = string.Empty;
						}
						// Array positions must match each cell's CellSource.ColumnIndex. For
						// example, a reader row with status 1 and id 917 gives column 5 "917" and
						// column 6 "1". Column 5 is the event id read by alSearch_ButtonClick and
						// by the Scan key.
						alSearch.DataRows.Add(
							new Row(0, 0, -1, -1, new string[]
									                      {
															eventStatus,	//goes in srEventStatus
									                      	SqlCeDataReaderHelper.SafelyGetString(reader, 1),	//goes in srOwnerInit
															String.Empty, //left blank on this screen
															reader.GetInt32(3).ToString(), //goes in srEventNo
															reader.GetString(4), //goes in srEventName
									                      	reader.GetInt32(5).ToString(), //used to open the event
															reader.GetInt32(0).ToString() //goes in srImgEventStatus
									                      }));
					}
 
					// An empty result returns false, so the Scan key is not marked handled.
					if (alSearch.DataRows.Count == 0)
					{
						tpStatus.ShowMessage(this, Resources.NoRecordsFound, StatusType.None, StatusTipLocation.BottomCenter);
						return false;
					}

					tpStatus.ShowMessage(this, String.Format(Resources.AccessionsFound, alSearch.DataRows.Count), StatusType.Info, StatusTipLocation.BottomCenter);
					return true;
				}
				catch (Exception err)
				{
					// Any failure while preparing or reading is shown as a generic error, logged
					// and reported as false.
					Renvaren.Controls.MessageBox.AdvancedMessageBox.Show(Resources.SearchErrorMsg);
					Program.LoggException("Search", err);
					return false;
				}
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		private void DoClear()
		{
			// Set defaults.
			cboOwner.SelectedValue = UserDetails.Instance.UserInit;

			rbSearchByOwner.Checked = true;

			EnableControls();
		}

		private void DoNew()
		{
			// The id -1 is paired with New mode.
			DoOpenEvent(-1, EventOpenMode.New);
		}

		protected virtual void DoOpenEvent(int EventID, EventOpenMode openMode)
		{
			// nothing by default
		}

		#endregion

		#region Event handlers

		private void mainToolbar_ItemEntered(object sender, EventArgs e)
		{
			tpStatus.HideNow();

			// A negative index means no item is selected, so the handler returns before indexing
			// Items.
			if (mainToolbar.SelectedIndex < 0)
			{
				return;
			}

			ToolbarItem currentItem = mainToolbar.Items[mainToolbar.SelectedIndex];

			if (currentItem == tbBack)
			{
				DoBack();
				return;
			}

			if (currentItem == tbKeyboard)
			{
				KeyboardHelper.ToggleVisibility(mainKeyboard);
				return;
			}

			if (currentItem == tbAdd)
			{
				DoNew();
				return;
			}
		}

		private void pnlSearch_GotFocus(object sender, EventArgs e)
		{

		}

		private void mainKeyboard_VisibilityChanged(object sender, EventArgs e)
		{
			if (mainKeyboard.Visible)
			{
				mainKeyboard.Language = Settings.Instance.KeyboardLanguage;
			
				// Sets size and screen placement
				mainKeyboard.Bottom = Screen.PrimaryScreen.Bounds.Height - mainToolbar.Height;
			}
		}

		private void fmTasks_Load(object sender, EventArgs e)
		{
			if (!m_IsLoaded)
			{
				BindControls();
				m_IsLoaded = true;
			}
		}

		/// <summary>
		/// The arguments are cast to RowEventArgs to reach the clicked row, whose column 5 holds
		/// the event id.
		/// </summary>
		private void alSearch_ButtonClick(object sender, CellEventArgs e)
		{
			//hide the tooltip when user presses any searchresult
			tpStatus.HideNow();

			// open event
			DoOpenEvent(Convert.ToInt32(((RowEventArgs)e).DataRow[5]), EventOpenMode.Open);
		}

		private void OpenEvent(DataRow row)
		{
		}
		#endregion

		private void rbSearchAll_CheckedChanged(object sender, EventArgs e)
		{

		}

		private void cboOwner_SelectedIndexChanged(object sender, EventArgs e)
		{
			// This also fires when BindControls assigns the data source, but m_IsLoaded is still
			// false then, so that search returns at once.
			DoSearch();
		}

		private void fmCollEvents_Activated(object sender, EventArgs e)
		{
			//the screen is reloaded make sure the tooltip is not accidently still visible
			tpStatus.HideNow();
		}

		/// <summary>
		/// Both radio buttons sit in the same panel, so checking either one changes
		/// rbSearchAll.Checked; this single handler therefore covers both choices.
		/// </summary>
		private void rbSearchAll_CheckedChanged_1(object sender, EventArgs e)
		{
			EnableControls();
			DoSearch();
		}

		private void fmCollEvents_KeyDown(object sender, KeyEventArgs e)
		{
			tpStatus.HideNow();

			// KeyPreview lets the form see keys before the focused control; Settings maps each key
			// code to an operation, and unmapped operations fall through.
			switch (Settings.Instance.KeyCodeOperation(e.KeyCode))
			{
				case CustomKeyOperation.Ok:
					// Scan opens the selected row if there is one and otherwise searches, marking
					// the key handled only when rows were found.
					if (alSearch.SelectedRow != null)
					{
						DoOpenEvent(Convert.ToInt32(alSearch.SelectedRow[5]), EventOpenMode.Open);
					}
					else
					{
						e.Handled = DoSearch();
					}
					break;
				case CustomKeyOperation.ScrollUp:
					// The boolean picks the direction, and the key is marked handled so it is not
					// processed again.
					AdvancedListControlHelper.SelectNextRow(alSearch, false);
					e.Handled = true;
					break;
				case CustomKeyOperation.ScrollDown:
					AdvancedListControlHelper.SelectNextRow(alSearch, true);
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
