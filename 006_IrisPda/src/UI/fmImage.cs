/*
 * Drives a single reused photo editor form. A caller gets it through Instance, fills it with
 * LoadImage and shows it, then reads back Image, Comment, ImageDate, StatusType, CultId and
 * PhotoHasChanged. A private EditMode value (None, Zoom, Image or Cropping) decides what Confirm
 * and Cancel do and which panels and toolbar buttons EnableControls shows. Every begin step
 * switches the mode, and every confirm or cancel returns it to Zoom. Sliders map their positions
 * onto the ImageBox's brightness, contrast, gamma and zoom, and an update counter silences them
 * while values are being reset.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Renvaren.Controls.ImageBox;
using IrisPda.Data;
using IrisPda.UI;

namespace IrisPda.UI
{
	public class fmImage : Form
	{
		/// <summary>
		/// Snapshot taken by BeginEditImage and written back by CancelEditImage, each in the
		/// -120..120 range that the sliders produce.
		/// </summary>
		sbyte _origGamma;
		sbyte _origContrast;
		sbyte _origBrightness;
		/// <summary>
		/// Zoom that the ImageBox reports right after LoadImage sets it to Fit; cbZoom scales from
		/// this value.
		/// </summary>
		float _baseZoom = 100;
		/// <summary>
		/// Set by rotation, by cropping and by confirmed brightness, contrast or gamma edits, and
		/// cleared by LoadImage; comment, date, rank and planting changes do not touch it.
		/// </summary>
		bool _photoHasChanged = false;

        /// <summary>
        /// The one shared form, cleared by OnDispose when it is disposed so that Instance builds a
        /// fresh one next time.
        /// </summary>
        static fmImage m_Instance;

		private enum EditMode {None, Zoom, Image, Cropping};
        /// <summary>
		/// static method called to release singleton instance if any
		/// </summary>
		public static void ReleaseResources()
		{
            // Disposes the shared form only when FormHelper.IsInCallStack reports that fmImage is
            // not in the current call stack.
            if (!FormHelper.IsInCallStack(typeof(fmImage)))
                DisposeInstance();
        }

		private System.ComponentModel.IContainer components;
		private Renvaren.Controls.ImageBox.ImageBox ibPhoto;
		private System.Windows.Forms.Panel pnlZoom;
		internal System.Windows.Forms.Label lblGamma;
		internal System.Windows.Forms.Label lblContrast;
		internal System.Windows.Forms.Label lblZoom;
		internal System.Windows.Forms.Label lblBrightness;
		private System.Windows.Forms.ContextMenu mnuImagePopup;
		private System.Windows.Forms.MenuItem mnuImageEdit;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem mnuImageSaveAndClose;
		private System.Windows.Forms.MenuItem mnuImageCancel;
		private System.Windows.Forms.TextBox edtComment;
		private System.Windows.Forms.Panel pnlDetails;
		private System.Windows.Forms.Label lblImageDate;
		internal System.Windows.Forms.Label lblCultid;
		private Renvaren.Controls.CommonControls.TabControl rtcMain;
		private Renvaren.Controls.CommonControls.TabPage rtpImage;
		private Renvaren.Controls.CommonControls.TabPage rtpComment;
		private Renvaren.Controls.CommonControls.ToolbarControl mainToolbar;
		private Renvaren.Controls.CommonControls.ToolbarItem tbConfirm;
		private Renvaren.Controls.CommonControls.ToolbarItem tbShowZoom;
		private Renvaren.Controls.CommonControls.ToolbarItem tbCancel;
		private Renvaren.Controls.KeyboardPro.KeyboardPro mainKeyboard;
		private Renvaren.Controls.OutlookControls.TouchDateTimePicker edtImageDate;
		private Panel pnlEditPhoto;
		private Renvaren.Controls.ScrollBar.ScrollBarThumb cbmThumb;
		private Renvaren.Controls.ScrollBar.ScrollBarTrack cbmTrack;
		private Renvaren.Controls.ScrollBar.HScrollBar cbGamma;
		private Renvaren.Controls.ScrollBar.HScrollBar cbContrast;
		private Renvaren.Controls.ScrollBar.HScrollBar cbBrightness;
		private Renvaren.Controls.ScrollBar.HScrollBar cbZoom;
		private Renvaren.Controls.AdvancedComboBox.TouchComboBox cboAccessionItem;
		private Renvaren.Controls.CommonControls.ToolbarItem tbEditPhoto;
		private Renvaren.Controls.CommonControls.ToolbarItem tbCrop;
		private Renvaren.Controls.CommonControls.ToolbarItem tbRotate;
		private Renvaren.Controls.CommonControls.ToolbarItem tbEditText;
        private Renvaren.Controls.NumericUpDown.NumericUpDown edtStatusType;
        private Label lblStatusType;
		/// <summary>
		/// Nesting counter for BeginUpdate and EndUpdate; while it is above zero the slider
		/// handlers and rotation do nothing.
		/// </summary>
		private short m_Updating = 0;

        private ImageEditMode m_ImageEditMode;

		public fmImage()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			ControlImageHelper.AssignImage(tbConfirm, "Toolbar.Confirm");
			ControlImageHelper.AssignImage(tbCancel, "Toolbar.Cancel");
			ControlImageHelper.AssignImage(tbShowZoom, "Toolbar.Menu");
			ControlImageHelper.AssignImage(tbCrop, "Toolbar.Crop");
			ControlImageHelper.AssignImage(tbRotate, "Toolbar.Rotateright");
			ControlImageHelper.AssignImage(tbEditPhoto, "Toolbar.Editphoto");
			ControlImageHelper.AssignImage(tbEditText, "Toolbar.Edittext");

			// Dragging pans the image by default; BeginCropping switches the pen to crop bounds
			// and the crop steps switch it back.
			ibPhoto.PenMode = PenMode.ImageMove;
			ibPhoto.ScrollBarMode = ScrollBarMode.Auto;

			// Set the tap off delay on the keyboard
            mainKeyboard.TapNotification = Settings.Instance.KeyboardTapTapNotification;

			if (components == null)
				components = new System.ComponentModel.Container();
			// OnDispose is wrapped in a Disposer placed in the components container, which Dispose
			// disposes together with the keyboard.
			components.Add(new Disposer(new Action<bool>(OnDispose)));
	    }

        /// <summary>
        /// Creates the form on first use under a wait cursor; Owner is reassigned on every call so
        /// the form belongs to the latest caller.
        /// </summary>
        public static fmImage Instance(Form owner)
        {
            if (m_Instance == null)
            {
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                // create it if necessary
                m_Instance = new fmImage();
                // so that it is shown in right position
                m_Instance.Owner = owner;
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
            else
            {
                // so that it is shown in right position
                m_Instance.Owner = owner;
            }

            return m_Instance;
        }

        /// <summary>
        /// destroy singleton instance if any
        /// </summary>
        public static void DisposeInstance()
        {
            if (m_Instance != null)
                m_Instance.Dispose();
        }

        /// <summary>
        /// Clears the static field only when this object is the current singleton, so disposing
        /// another fmImage leaves the shared one registered.
        /// </summary>
        protected void OnDispose(bool disposing)
        {
            // Was form disposed (not only hidden)?
            if (this == m_Instance)
                m_Instance = null;
        } 

		public static Size ImageBoxSize
		{
			get { return new Size(240, 240); }
		}

		/// <summary>
		/// Calls must be paired; an unmatched BeginUpdate leaves IsUpdating true, and the sliders
		/// and rotation then stop working.
		/// </summary>
		private void BeginUpdate()
		{
			m_Updating ++;
		}
		private void EndUpdate()
		{
			m_Updating --;
		}
		private bool IsUpdating
		{
			get { return m_Updating > 0; }
		}

		/// <summary>
		/// Must run before the form is shown. DisplayMember and ValueMember are set before
		/// DataSource, and CultId after it, so the value can be matched in the new list. Zoom goes
		/// to Fit only after the image is assigned, and the resulting zoom becomes the slider's
		/// base. The photo tab is selected last because the designer starts on the comment tab. A
		/// null imagedate throws at its Length check.
		/// </summary>
		public void LoadImage(CompactImage AImage, string AComment, string imagedate, string imageDateFormat, int StatusType, ImageEditMode editmode, Cultivations cultivations, int cultid)
		{
			m_ImageEditMode = editmode;

			edtImageDate.Focus();
			ResetEditing();
			Image = AImage;
			Comment = AComment;
			ImageDateFormat = imageDateFormat;
			ImageDate = imagedate;
			this.StatusType = StatusType;

			// Don't allow user to change cultivation item for the existing image
			cboAccessionItem.Enabled = (editmode != ImageEditMode.View);
			cboAccessionItem.DisplayMember = "CultDetails";
			cboAccessionItem.ValueMember = "CultId";
			cboAccessionItem.DataSource = cultivations;
			CultId = cultid;

			ibPhoto.Zoom = Renvaren.Controls.ImageBox.Zoom.Fit;
			_baseZoom = ibPhoto.Zoom;

			_photoHasChanged = false;
            rtcMain.SelectedIndex = 0;
		}

		public bool PhotoHasChanged
		{
			get { return _photoHasChanged;}
		}

		/// <summary>
		/// Setting Image to null also resets editing when an image was loaded, and unbinding the
		/// combo detaches the form from the caller's list.
		/// </summary>
		public void DisconnectCurrentImage()
		{
			Image = null;
			// Unbind from cultivations list (otherwise the original cultivation list throws ex. when disposed)
			cboAccessionItem.DataSource = null;
		}


		public CompactImage Image
		{
			get { return ibPhoto.CompactImage;}
			set
			{
				// The previous image's zoom, brightness, contrast, gamma and rotation are reset
				// before the new image is shown; with no current image the reset is skipped.
				if (ibPhoto.CompactImage != null) ResetEditing();
				ibPhoto.CompactImage = value;
			}
		}

		public ImageBox ImageViewer
		{
			get { return ibPhoto;}

		}

		public string Comment
		{
			get {return edtComment.Text;}
			set {edtComment.Text = value;}
		}

		public int CultId
		{
			// 0 means no planting: no selection reads as 0, and assigning 0 clears the selection;
			// other values are matched through the CultId value member.
			get { return cboAccessionItem.SelectedIndex == -1 ? 0 : Convert.ToInt32(cboAccessionItem.SelectedValue); }
			set 
			{ 
				if (value == 0)
					cboAccessionItem.SelectedIndex = -1;
				else
					cboAccessionItem.SelectedValue = value;
			}
		}

		public string ImageDate
		{
			get {return edtImageDate.Text;}
			set {
				// An empty string puts the picker in its none state instead of setting text.
				if (value.Length==0)
					edtImageDate.IsNone = true;
				else
					edtImageDate.Text = value;
			}
		}

		public string ImageDateFormat
		{
			get { return edtImageDate.CustomFormat; }
			set { edtImageDate.CustomFormat = value; }
		}

		public int StatusType
		{
			// The control's decimal is cast to int; the designer sets the minimum to 1.
			get { return (int)edtStatusType.Value; }
			set { edtStatusType.Value = value; }
		}
		
		private void SaveAndClose()
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void RotateLeft()
		{
			if (IsUpdating)
				return;

			if (ibPhoto.Rotation == Rotation.None) ibPhoto.Rotation = Rotation.Rotate90CW; else
			if (ibPhoto.Rotation == Rotation.Rotate90CCW || ibPhoto.Rotation == Rotation.Rotate90CW) ibPhoto.Rotation = Rotation.Rotate180CW; else
			if (ibPhoto.Rotation == Rotation.Rotate180CW || ibPhoto.Rotation == Rotation.Rotate180CCW) ibPhoto.Rotation = Rotation.Rotate270CW; else
				ibPhoto.Rotation = Rotation.None;
		}

		private void RotateRight()
		{
			if (IsUpdating)
				return;

			// Each tap steps None to Rotate270CW, then Rotate180CW, then Rotate90CW and back to
			// None, treating counter-clockwise values like their clockwise twins; four taps
			// restore the start.
			if (ibPhoto.Rotation == Rotation.None) ibPhoto.Rotation = Rotation.Rotate270CW; else
			if (ibPhoto.Rotation == Rotation.Rotate90CCW || ibPhoto.Rotation == Rotation.Rotate90CW) ibPhoto.Rotation = Rotation.None; else
			if (ibPhoto.Rotation == Rotation.Rotate180CW || ibPhoto.Rotation == Rotation.Rotate180CCW) ibPhoto.Rotation = Rotation.Rotate90CW; else
				ibPhoto.Rotation = Rotation.Rotate180CW;
			
			_photoHasChanged = true;
		}

		EditMode m_EditMode = EditMode.Zoom;

		/// <summary>
		/// Every confirm, cancel and reset returns to this mode, which brings the zoom panel back
		/// after editing.
		/// </summary>
		EditMode DefaultEditMode
		{
			get { return EditMode.Zoom; }
		}

		/// <summary>
		/// Runs inside an update block so the slider ValueChanged handlers ignore the resets; 120
		/// is the middle of the 0..240 sliders and maps to 0, and 10 is the zoom slider's start.
		/// </summary>
		private void ResetEditing()
		{
			BeginUpdate();
			
			cbZoom.Value = 10;

			cbBrightness.Value = 120;
			ibPhoto.Brightness = 0;
			
			cbContrast.Value = 120;
			ibPhoto.Contrast = 0;

			cbGamma.Value = 120;
			ibPhoto.Gamma = 0;

			ibPhoto.Rotation = Rotation.None;

			EnableControls(this.DefaultEditMode);

			EndUpdate();
		}

		private void BeginEditImage()
		{
			// Gamma, contrast and brightness are read from the ImageBox.
			_origGamma = ibPhoto.Gamma;
			_origContrast = ibPhoto.Contrast;
			_origBrightness = ibPhoto.Brightness;

			EnableControls(EditMode.Image);
		}

		private void ConfirmEditImage()
		{
			EnableControls(this.DefaultEditMode);
			_photoHasChanged = true;
		}

		private void CancelEditImage()
		{
			ibPhoto.Gamma = _origGamma;
			ibPhoto.Contrast = _origContrast;
			ibPhoto.Brightness = _origBrightness;

			BeginUpdate();
			cbGamma.Value = _origGamma + 120;
			cbContrast.Value = _origContrast + 120;
			cbBrightness.Value = _origBrightness + 120;
			EndUpdate();

			EnableControls(this.DefaultEditMode);
		}

		/// <summary>
		/// Needs a loaded image because it reads CompactImage.Size. For a 640 by 480 image at zoom
		/// 0.5 the box starts at x 640*0.5/4 = 80 and y 480*0.5/4 = 60, and it is 640*0.5/2 = 160
		/// square.
		/// </summary>
		private void BeginCropping()
		{
				EnableControls(EditMode.Cropping);

				float zoom = ibPhoto.Zoom;
				Rectangle r = new Rectangle(
							(int)(ibPhoto.CompactImage.Size.Width*zoom/4),
							(int)(ibPhoto.CompactImage.Size.Height*zoom/4),
							(int)(ibPhoto.CompactImage.Size.Width*zoom/2),
							(int)(ibPhoto.CompactImage.Size.Width*zoom/2));

				ibPhoto.CropBounds = r;

			ibPhoto.PenMode = PenMode.CropBounds;
		}

		private void ConfirmCropping()
		{
			// An ArgumentException from Crop is shown to the user. Either way the crop box is
			// cleared, the pen returns to panning and the photo is marked changed.
			try
			{
				ibPhoto.Crop();	
			}
			catch (ArgumentException)
			{
                Renvaren.Controls.MessageBox.AdvancedMessageBox.Show(IrisPda.Properties.Resources.ImageCropFailedMsg);
			}

            ibPhoto.CropBounds = Rectangle.Empty;
			ibPhoto.PenMode = PenMode.ImageMove;
			m_EditMode= EditMode.None;

			EnableControls(this.DefaultEditMode);
			_photoHasChanged = true;
            
		}

		private void CancelCropping()
		{
			ibPhoto.CropBounds = Rectangle.Empty;
			ibPhoto.PenMode = PenMode.ImageMove;
			EnableControls(this.DefaultEditMode);
		}

		private void EnableControls(EditMode _newEditMode)
		{
			this.m_EditMode = _newEditMode;
			EnableControls();
		}

		/// <summary>
		/// Also runs on tab changes. In None or Zoom the buttons follow the selected tab. Image and
		/// Cropping ignore the tab and disable the comment tab, so the user stays on the photo
		/// until confirming or cancelling.
		/// </summary>
		private void EnableControls()
		{
			switch (m_EditMode)
			{
				case EditMode.None:
				case EditMode.Zoom:
					//Activate only when in Photo tab
					if(rtcMain.SelectedIndex==0)
					{
						rtpComment.Enabled = true;
						pnlEditPhoto.Visible = false;
						// The zoom and planting panel appears only in Zoom mode, which is what
						// ToggleZoom flips.
						pnlZoom.Visible = m_EditMode == EditMode.Zoom;

						tbConfirm.Visible = true;
						tbEditText.Visible = false;

						// Hide editing tools when in view mode only
						if (m_ImageEditMode == ImageEditMode.View)
						{
							tbCancel.Visible = false;
							tbCrop.Visible = false;
							tbRotate.Visible = false;
							tbEditPhoto.Visible = false;
							tbShowZoom.Visible = false;
							ibPhoto.ContextMenu = null;
						}
						else
						{
							tbCancel.Visible = true;
							tbCrop.Visible = true;
							tbRotate.Visible = true;
							tbEditPhoto.Visible = true;
							// tbShowZoom is hidden in every mode, leaving the popup menu's Edit
							// item as the way to toggle the zoom panel.
							tbShowZoom.Visible = false;
							ibPhoto.ContextMenu = mnuImagePopup;
						}
					}
					else//Activate only when in COmment tab
					{
						tbConfirm.Visible = true;
						tbCancel.Visible = true;
						tbCrop.Visible = false;
						tbRotate.Visible = false;
						tbEditPhoto.Visible = false;
						tbShowZoom.Visible = false;
						// The text editing button appears on the comment tab unless the form is
						// view-only.
						tbEditText.Visible = !(m_ImageEditMode == ImageEditMode.View);
					}
					break;

				case EditMode.Image:
					rtpComment.Enabled = false;
					pnlEditPhoto.Visible = true;
					pnlZoom.Visible = false;
					tbConfirm.Visible = true;
					tbCancel.Visible = true;
					tbShowZoom.Visible = false;
					tbCrop.Visible = false;
					tbRotate.Visible = false;
					tbEditPhoto.Visible = false;
					tbEditText.Visible = false;
					// Hide popup menu when in view mode only
					if (m_ImageEditMode == ImageEditMode.View)
					{
						ibPhoto.ContextMenu = null;
					}
					else
					{
						ibPhoto.ContextMenu = mnuImagePopup;
					}
					break;

				case EditMode.Cropping:
					rtpComment.Enabled = false;
					pnlEditPhoto.Visible = false;
					pnlZoom.Visible = false;
					tbConfirm.Visible = true;
					tbCancel.Visible = true;
					tbShowZoom.Visible = false;
					tbCrop.Visible = false;
					tbRotate.Visible = false;
					tbEditPhoto.Visible = false;
					tbEditText.Visible = false;
					ibPhoto.ContextMenu = null;
					break;
			}
		}

		private void mnuEdit_Click(object sender, EventArgs e)
		{
			ToggleZoom();
		}
		
		private void CancelAndClose()
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Once the user picks a date, the custom format supplied by LoadImage is dropped.
		/// </summary>
		private void edtImageDate_ValueChanged(object sender, EventArgs e)
		{
			edtImageDate.CustomFormat = string.Empty;
		}

		/// <summary>
		/// From any mode other than Zoom, this switches straight to Zoom.
		/// </summary>
		private void ToggleZoom()
		{
			if (m_EditMode == EditMode.Zoom)
				m_EditMode = EditMode.None;
			else
				m_EditMode = EditMode.Zoom;

			EnableControls();
		}

		private bool m_IsEditingComment = false;
		private void EditText()
		{
            // The flag blocks a second dialog while one is open, and view-only forms never open
            // it; the comment changes only when the dialog returns OK.
            if (m_IsEditingComment == false && m_ImageEditMode != ImageEditMode.View)
			{
				m_IsEditingComment = true;
				string sKeyboardText = edtComment.Text;
				string sTitle = "Edit Comment";
				if (dlgTexteditor.Show(this, sTitle, ref sKeyboardText) == DialogResult.OK)
					edtComment.Text = sKeyboardText;

				m_IsEditingComment = false;
			}
		}

		private void DoShowHelp()
		{
            Help.ShowHelp(this, "IrisPda.htm#image");
		}

		private void fmImage_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			DoShowHelp();
		}

		private void mnuHelp_Click(object sender, EventArgs e)
		{
			DoShowHelp();
		}

		private void fmImage_Load(object sender, EventArgs e)
		{
		}

		private void mnuImagePopup_Popup(object sender, EventArgs e)
		{
			
		}

		/// <summary>
		/// Only None or Zoom closes the form with OK; in Image or Cropping, confirming applies the
		/// edit, returns to Zoom and keeps the form open.
		/// </summary>
		private void DoConfirm()
		{
			switch (m_EditMode)
			{
				case EditMode.None:
				case EditMode.Zoom:
					SaveAndClose();
					break;

				case EditMode.Image:
					ConfirmEditImage();
					break;

				case EditMode.Cropping:
					ConfirmCropping();
					break;

			}
		}

		/// <summary>
		/// Only None or Zoom closes the form with Cancel; Image restores the saved values and
		/// Cropping discards the crop box.
		/// </summary>
		private void DoCancel()
		{
			switch (m_EditMode)
			{
				case EditMode.None:
				case EditMode.Zoom:
					CancelAndClose();
					break;

				case EditMode.Image:
					CancelEditImage();
					break;

				case EditMode.Cropping:
					CancelCropping();
					break;

			}
		}

		/// <summary>
		/// Items are matched by reference, so toolbar order does not matter; the rotate button
		/// always turns the photo through RotateRight.
		/// </summary>
		private void mainToolbar_ItemEntered(object sender, EventArgs e)
		{
			//Confirm
			if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbConfirm)
			{
				DoConfirm();
			}
			//Cancel
			else if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbCancel)
			{
				DoCancel();
			}
			//Show Zoom
			else if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbShowZoom)
			{
				ToggleZoom();
			}
			//Crop
			else if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbCrop)
			{
				BeginCropping();
			}
			//Edit Photo
			else if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbEditPhoto)
			{
				BeginEditImage();
			}
			//Rotate
			else if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbRotate)
			{
				RotateRight();
			}
			//Edit Text
			else if (mainToolbar.Items[mainToolbar.SelectedIndex] == tbEditText)
			{
				EditText();
			}
		}

		/// <summary>
		/// KeyPreview is on, so hardware keys reach this handler before the focused control. Keys
		/// that Settings maps to Okay or Cancel act like the toolbar buttons and are marked
		/// handled; all other keys pass through.
		/// </summary>
		private void fmImage_KeyDown(object sender, KeyEventArgs e)
		{
            switch (Settings.Instance.KeyCodeOperation(e.KeyCode))
            {
                case CustomKeyOperation.Ok:
					{
						DoConfirm();
						e.Handled = true;
						break;
					}

                case CustomKeyOperation.Back:
					{
						DoCancel();
						e.Handled = true;
						break;
					}
            }
		}

		private void cbBrightness_ValueChanged(object sender, EventArgs e)
		{
			if (IsUpdating)
				return;

			// Slider position minus 120 gives -120..120, which fits an sbyte; position 150 gives
			// brightness 30.
			ibPhoto.Brightness = (sbyte)(cbBrightness.Value-120);
		}

		private void cbContrast_ValueChanged(object sender, EventArgs e)
		{
			if (IsUpdating)
				return;
			
			ibPhoto.Contrast = (sbyte)(cbContrast.Value-120);
		}

		private void cbGamma_ValueChanged(object sender, EventArgs e)
		{
			if (IsUpdating)
				return;
			
			ibPhoto.Gamma = (sbyte)(cbGamma.Value-120);
		}

		private void cbZoom_ValueChanged(object sender, EventArgs e)
		{
			if (IsUpdating)
				return;

			// Zoom is base*(position+1)/10 on the 0..20 slider: position 4 gives half the fitted
			// zoom, 19 gives double and 20 gives 2.1 times.
			ibPhoto.Zoom = (_baseZoom*(cbZoom.Value+1)/10);
		}

		private void rtcMain_SelectedIndexChanged(object sender, EventArgs e)
		{
			EnableControls();
		}

		/// <summary>
		/// Disposing components also disposes the keyboard created with that container and the
		/// Disposer that carries OnDispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// On the photo tab, the image box fills the space above two bottom-docked panels: the
		/// hidden brightness, contrast and gamma panel and the zoom and planting panel. The comment
		/// tab holds the date and rank fields above a 255-character multiline box. The image
		/// sliders run 0..240 from 120 and zoom runs 0..20 from 10, matching the offsets in the
		/// handlers.
		/// </summary>
		private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmImage));
            this.ibPhoto = new Renvaren.Controls.ImageBox.ImageBox();
            this.mnuImagePopup = new System.Windows.Forms.ContextMenu();
            this.mnuImageEdit = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.mnuImageSaveAndClose = new System.Windows.Forms.MenuItem();
            this.mnuImageCancel = new System.Windows.Forms.MenuItem();
            this.pnlZoom = new System.Windows.Forms.Panel();
            this.cboAccessionItem = new Renvaren.Controls.AdvancedComboBox.TouchComboBox();
            this.cbZoom = new Renvaren.Controls.ScrollBar.HScrollBar();
            this.cbmTrack = new Renvaren.Controls.ScrollBar.ScrollBarTrack();
            this.cbmThumb = new Renvaren.Controls.ScrollBar.ScrollBarThumb();
            this.lblCultid = new System.Windows.Forms.Label();
            this.lblZoom = new System.Windows.Forms.Label();
            this.lblBrightness = new System.Windows.Forms.Label();
            this.lblGamma = new System.Windows.Forms.Label();
            this.lblContrast = new System.Windows.Forms.Label();
            this.edtComment = new System.Windows.Forms.TextBox();
            this.pnlDetails = new System.Windows.Forms.Panel();
            this.edtStatusType = new Renvaren.Controls.NumericUpDown.NumericUpDown();
            this.lblStatusType = new System.Windows.Forms.Label();
            this.edtImageDate = new Renvaren.Controls.OutlookControls.TouchDateTimePicker();
            this.lblImageDate = new System.Windows.Forms.Label();
            this.rtcMain = new Renvaren.Controls.CommonControls.TabControl();
            this.rtpImage = new Renvaren.Controls.CommonControls.TabPage();
            this.pnlEditPhoto = new System.Windows.Forms.Panel();
            this.cbGamma = new Renvaren.Controls.ScrollBar.HScrollBar();
            this.cbContrast = new Renvaren.Controls.ScrollBar.HScrollBar();
            this.cbBrightness = new Renvaren.Controls.ScrollBar.HScrollBar();
            this.rtpComment = new Renvaren.Controls.CommonControls.TabPage();
            this.mainToolbar = new Renvaren.Controls.CommonControls.ToolbarControl();
            this.tbConfirm = new Renvaren.Controls.CommonControls.ToolbarItem();
            this.tbCrop = new Renvaren.Controls.CommonControls.ToolbarItem();
            this.tbRotate = new Renvaren.Controls.CommonControls.ToolbarItem();
            this.tbEditPhoto = new Renvaren.Controls.CommonControls.ToolbarItem();
            this.tbShowZoom = new Renvaren.Controls.CommonControls.ToolbarItem();
            this.tbEditText = new Renvaren.Controls.CommonControls.ToolbarItem();
            this.tbCancel = new Renvaren.Controls.CommonControls.ToolbarItem();
            this.mainKeyboard = new Renvaren.Controls.KeyboardPro.KeyboardPro(this, this.components);
            this.pnlZoom.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rtcMain)).BeginInit();
            this.rtcMain.SuspendLayout();
            this.rtpImage.SuspendLayout();
            this.pnlEditPhoto.SuspendLayout();
            this.rtpComment.SuspendLayout();
            this.SuspendLayout();
            // 
            // ibPhoto
            // 
            this.ibPhoto.BackColor = System.Drawing.Color.White;
            this.ibPhoto.ContextMenu = this.mnuImagePopup;
            this.ibPhoto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ibPhoto.Location = new System.Drawing.Point(0, 0);
            this.ibPhoto.Name = "ibPhoto";
            this.ibPhoto.Size = new System.Drawing.Size(240, 106);
            this.ibPhoto.TabIndex = 0;
            // 
            // mnuImagePopup
            // 
            this.mnuImagePopup.MenuItems.Add(this.mnuImageEdit);
            this.mnuImagePopup.MenuItems.Add(this.menuItem4);
            this.mnuImagePopup.MenuItems.Add(this.mnuImageSaveAndClose);
            this.mnuImagePopup.MenuItems.Add(this.mnuImageCancel);
            this.mnuImagePopup.Popup += new System.EventHandler(this.mnuImagePopup_Popup);
            // 
            // mnuImageEdit
            // 
            this.mnuImageEdit.Text = "Edit";
            this.mnuImageEdit.Click += new System.EventHandler(this.mnuEdit_Click);
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "-";
            // 
            // mnuImageSaveAndClose
            // 
            this.mnuImageSaveAndClose.Text = "Save + Close";
            // 
            // mnuImageCancel
            // 
            this.mnuImageCancel.Text = "Cancel";
            // 
            // pnlZoom
            // 
            this.pnlZoom.BackColor = System.Drawing.Color.Black;
            this.pnlZoom.Controls.Add(this.cboAccessionItem);
            this.pnlZoom.Controls.Add(this.cbZoom);
            this.pnlZoom.Controls.Add(this.lblCultid);
            this.pnlZoom.Controls.Add(this.lblZoom);
            this.pnlZoom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlZoom.Location = new System.Drawing.Point(0, 198);
            this.pnlZoom.Name = "pnlZoom";
            this.pnlZoom.Size = new System.Drawing.Size(240, 64);
            // 
            // cboAccessionItem
            // 
            this.cboAccessionItem.BorderShadow = false;
            this.cboAccessionItem.BorderStyle = Renvaren.Controls.RenvarenBorderStyle.FlatSplit;
            this.cboAccessionItem.CancelButtonVisible = true;
            this.cboAccessionItem.FontDropDownList = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.cboAccessionItem.FullScreenList = true;
            this.cboAccessionItem.Location = new System.Drawing.Point(59, 5);
            this.cboAccessionItem.Name = "cboAccessionItem";
            this.cboAccessionItem.Size = new System.Drawing.Size(176, 24);
            this.cboAccessionItem.TabIndex = 46;
            // 
            // cbZoom
            // 
            this.cbZoom.ArrowButtonsLayout = Renvaren.Controls.ScrollBar.ScrollBarArrowButtonsLayout.NextOnRightPrevOnLeft;
            this.cbZoom.BackColor = System.Drawing.Color.Black;
            this.cbZoom.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cbZoom.HighTrack = this.cbmTrack;
            this.cbZoom.LargeChange = 1;
            this.cbZoom.Location = new System.Drawing.Point(59, 34);
            this.cbZoom.LowTrack = this.cbmTrack;
            this.cbZoom.Maximum = 20;
            this.cbZoom.MinimumThumbWidth = 14;
            this.cbZoom.Name = "cbZoom";
            this.cbZoom.Size = new System.Drawing.Size(176, 24);
            this.cbZoom.TabIndex = 45;
            this.cbZoom.Thumb = this.cbmThumb;
            this.cbZoom.Value = 10;
            this.cbZoom.ValueChanged += new System.EventHandler(this.cbZoom_ValueChanged);
            // 
            // cbmTrack
            // 
            this.cbmTrack.BorderStyle = Renvaren.Controls.ScrollBar.ScrollBarBorderStyle.None;
            this.cbmTrack.Color = System.Drawing.Color.WhiteSmoke;
            // 
            // cbmThumb
            // 
            this.cbmThumb.BorderColor = System.Drawing.Color.Black;
            this.cbmThumb.BorderStyle = Renvaren.Controls.ScrollBar.ScrollBarBorderStyle.Solid;
            this.cbmThumb.Color = System.Drawing.Color.Black;
            this.cbmThumb.GripColor = System.Drawing.Color.White;
            this.cbmThumb.GripStyle = Renvaren.Controls.ScrollBar.ScrollBarThumb.ScrollBarThumbGripStyle.ThreeLinesVertical;
            // 
            // lblCultid
            // 
            this.lblCultid.ForeColor = System.Drawing.Color.White;
            this.lblCultid.Location = new System.Drawing.Point(4, 9);
            this.lblCultid.Name = "lblCultid";
            this.lblCultid.Size = new System.Drawing.Size(66, 16);
            this.lblCultid.Text = "Planting";
            // 
            // lblZoom
            // 
            this.lblZoom.ForeColor = System.Drawing.Color.White;
            this.lblZoom.Location = new System.Drawing.Point(4, 37);
            this.lblZoom.Name = "lblZoom";
            this.lblZoom.Size = new System.Drawing.Size(66, 16);
            this.lblZoom.Text = "Zoom";
            // 
            // lblBrightness
            // 
            this.lblBrightness.ForeColor = System.Drawing.Color.White;
            this.lblBrightness.Location = new System.Drawing.Point(4, 7);
            this.lblBrightness.Name = "lblBrightness";
            this.lblBrightness.Size = new System.Drawing.Size(66, 16);
            this.lblBrightness.Text = "Brightness";
            // 
            // lblGamma
            // 
            this.lblGamma.ForeColor = System.Drawing.Color.White;
            this.lblGamma.Location = new System.Drawing.Point(4, 66);
            this.lblGamma.Name = "lblGamma";
            this.lblGamma.Size = new System.Drawing.Size(66, 16);
            this.lblGamma.Text = "Gamma";
            // 
            // lblContrast
            // 
            this.lblContrast.ForeColor = System.Drawing.Color.White;
            this.lblContrast.Location = new System.Drawing.Point(4, 37);
            this.lblContrast.Name = "lblContrast";
            this.lblContrast.Size = new System.Drawing.Size(66, 16);
            this.lblContrast.Text = "Contrast";
            // 
            // edtComment
            // 
            this.edtComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edtComment.Location = new System.Drawing.Point(0, 64);
            this.edtComment.MaxLength = 255;
            this.edtComment.Multiline = true;
            this.edtComment.Name = "edtComment";
            this.edtComment.Size = new System.Drawing.Size(240, 198);
            this.edtComment.TabIndex = 0;
            // 
            // pnlDetails
            // 
            this.pnlDetails.Controls.Add(this.edtStatusType);
            this.pnlDetails.Controls.Add(this.lblStatusType);
            this.pnlDetails.Controls.Add(this.edtImageDate);
            this.pnlDetails.Controls.Add(this.lblImageDate);
            this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlDetails.Location = new System.Drawing.Point(0, 0);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.Size = new System.Drawing.Size(240, 64);
            // 
            // edtStatusType
            // 
            this.edtStatusType.BackColor = System.Drawing.Color.LightGray;
            this.edtStatusType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.edtStatusType.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.edtStatusType.Location = new System.Drawing.Point(53, 35);
            this.edtStatusType.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.edtStatusType.MinusButton.BorderStyle = Renvaren.Controls.NumericUpDown.RenvarenBorderStyle.Disable;
            this.edtStatusType.Name = "edtStatusType";
            this.edtStatusType.PlusButton.BorderStyle = Renvaren.Controls.NumericUpDown.RenvarenBorderStyle.SplitFlat;
            this.edtStatusType.Size = new System.Drawing.Size(127, 22);
            this.edtStatusType.TabIndex = 13;
            this.edtStatusType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.edtStatusType.UpDownAlign = Renvaren.Controls.NumericUpDown.UpDownAlignment.Right;
            this.edtStatusType.UpDownWidth = 30;
            this.edtStatusType.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblStatusType
            // 
            this.lblStatusType.Location = new System.Drawing.Point(2, 36);
            this.lblStatusType.Name = "lblStatusType";
            this.lblStatusType.Size = new System.Drawing.Size(64, 19);
            this.lblStatusType.Text = "Rank:";
            // 
            // edtImageDate
            // 
            this.edtImageDate.ActualItemForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(88)))), ((int)(((byte)(255)))));
            this.edtImageDate.BackColor = System.Drawing.Color.LightGray;
            this.edtImageDate.BackColorOfCalendar = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(37)))), ((int)(((byte)(44)))));
            this.edtImageDate.CalendarColorWindowFrame = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(37)))), ((int)(((byte)(44)))));
            this.edtImageDate.DatePickerSize = new System.Drawing.Size(14, 179);
            this.edtImageDate.DefaultTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.edtImageDate.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.edtImageDate.Format = Renvaren.Controls.OutlookControls.DateTimePickerFormat.Custom;
            this.edtImageDate.Location = new System.Drawing.Point(52, 7);
            this.edtImageDate.Name = "edtImageDate";
            this.edtImageDate.Size = new System.Drawing.Size(128, 21);
            this.edtImageDate.TabIndex = 9;
            this.edtImageDate.TimePickerSize = new System.Drawing.Size(14, 120);
            this.edtImageDate.TodayText = "Today";
            this.edtImageDate.ValueChanged += new System.EventHandler(this.edtImageDate_ValueChanged);
            // 
            // lblImageDate
            // 
            this.lblImageDate.Location = new System.Drawing.Point(2, 9);
            this.lblImageDate.Name = "lblImageDate";
            this.lblImageDate.Size = new System.Drawing.Size(64, 19);
            this.lblImageDate.Text = "Date:";
            // 
            // rtcMain
            // 
            this.rtcMain.BackColor = System.Drawing.Color.Black;
            this.rtcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtcMain.ItemsAlignment = Renvaren.Controls.CommonControls.Alignment.AlignNear;
            this.rtcMain.Location = new System.Drawing.Point(0, 0);
            this.rtcMain.MarginAtBegin = 8;
            this.rtcMain.Name = "rtcMain";
            this.rtcMain.SelectedIndex = 1;
            this.rtcMain.Size = new System.Drawing.Size(240, 288);
            this.rtcMain.TabIndex = 1;
            this.rtcMain.TabPages.Add(this.rtpImage);
            this.rtcMain.TabPages.Add(this.rtpComment);
            this.rtcMain.TabSpacing = 1;
            this.rtcMain.Text = "tabControl1";
            this.rtcMain.ToolbarSize = new System.Drawing.Size(240, 26);
            this.rtcMain.SelectedIndexChanged += new System.EventHandler(this.rtcMain_SelectedIndexChanged);
            // 
            // rtpImage
            // 
            this.rtpImage.BackColor = System.Drawing.Color.Black;
            this.rtpImage.Controls.Add(this.ibPhoto);
            this.rtpImage.Controls.Add(this.pnlEditPhoto);
            this.rtpImage.Controls.Add(this.pnlZoom);
            this.rtpImage.Location = new System.Drawing.Point(0, 0);
            this.rtpImage.Name = "rtpImage";
            this.rtpImage.Size = new System.Drawing.Size(240, 262);
            // 
            // 
            // 
            this.rtpImage.TabItem.BackColor = System.Drawing.Color.Black;
            this.rtpImage.TabItem.CustomSize = new System.Drawing.Size(45, 26);
            this.rtpImage.TabItem.FocusedColor = System.Drawing.Color.White;
            this.rtpImage.TabItem.FocusedFont = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.rtpImage.TabItem.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.rtpImage.TabItem.ForeColor = System.Drawing.Color.MidnightBlue;
            this.rtpImage.TabItem.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefault")));
            this.rtpImage.TabItem.ImageDefaultVGA = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefaultVGA")));
            this.rtpImage.TabItem.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressed")));
            this.rtpImage.TabItem.ImagePressedVGA = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressedVGA")));
            this.rtpImage.TabItem.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Small;
            this.rtpImage.TabItem.Name = "";
            this.rtpImage.TabItem.TextAlignment = Renvaren.Controls.CommonControls.Alignment.Center;
            // 
            // pnlEditPhoto
            // 
            this.pnlEditPhoto.BackColor = System.Drawing.Color.Black;
            this.pnlEditPhoto.Controls.Add(this.cbGamma);
            this.pnlEditPhoto.Controls.Add(this.cbContrast);
            this.pnlEditPhoto.Controls.Add(this.cbBrightness);
            this.pnlEditPhoto.Controls.Add(this.lblGamma);
            this.pnlEditPhoto.Controls.Add(this.lblContrast);
            this.pnlEditPhoto.Controls.Add(this.lblBrightness);
            this.pnlEditPhoto.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlEditPhoto.Location = new System.Drawing.Point(0, 106);
            this.pnlEditPhoto.Name = "pnlEditPhoto";
            this.pnlEditPhoto.Size = new System.Drawing.Size(240, 92);
            this.pnlEditPhoto.Visible = false;
            // 
            // cbGamma
            // 
            this.cbGamma.ArrowButtonsLayout = Renvaren.Controls.ScrollBar.ScrollBarArrowButtonsLayout.NextOnRightPrevOnLeft;
            this.cbGamma.BackColor = System.Drawing.Color.Black;
            this.cbGamma.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cbGamma.HighTrack = this.cbmTrack;
            this.cbGamma.LargeChange = 1;
            this.cbGamma.Location = new System.Drawing.Point(75, 63);
            this.cbGamma.LowTrack = this.cbmTrack;
            this.cbGamma.Maximum = 240;
            this.cbGamma.MinimumThumbWidth = 14;
            this.cbGamma.Name = "cbGamma";
            this.cbGamma.Size = new System.Drawing.Size(161, 24);
            this.cbGamma.TabIndex = 44;
            this.cbGamma.Thumb = this.cbmThumb;
            this.cbGamma.Value = 120;
            this.cbGamma.ValueChanged += new System.EventHandler(this.cbGamma_ValueChanged);
            // 
            // cbContrast
            // 
            this.cbContrast.ArrowButtonsLayout = Renvaren.Controls.ScrollBar.ScrollBarArrowButtonsLayout.NextOnRightPrevOnLeft;
            this.cbContrast.BackColor = System.Drawing.Color.Black;
            this.cbContrast.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cbContrast.HighTrack = this.cbmTrack;
            this.cbContrast.LargeChange = 1;
            this.cbContrast.Location = new System.Drawing.Point(75, 33);
            this.cbContrast.LowTrack = this.cbmTrack;
            this.cbContrast.Maximum = 240;
            this.cbContrast.MinimumThumbWidth = 14;
            this.cbContrast.Name = "cbContrast";
            this.cbContrast.Size = new System.Drawing.Size(161, 24);
            this.cbContrast.TabIndex = 43;
            this.cbContrast.Thumb = this.cbmThumb;
            this.cbContrast.Value = 120;
            this.cbContrast.ValueChanged += new System.EventHandler(this.cbContrast_ValueChanged);
            // 
            // cbBrightness
            // 
            this.cbBrightness.ArrowButtonsLayout = Renvaren.Controls.ScrollBar.ScrollBarArrowButtonsLayout.NextOnRightPrevOnLeft;
            this.cbBrightness.BackColor = System.Drawing.Color.Black;
            this.cbBrightness.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.cbBrightness.HighTrack = this.cbmTrack;
            this.cbBrightness.LargeChange = 1;
            this.cbBrightness.Location = new System.Drawing.Point(75, 3);
            this.cbBrightness.LowTrack = this.cbmTrack;
            this.cbBrightness.Maximum = 240;
            this.cbBrightness.MinimumThumbWidth = 14;
            this.cbBrightness.Name = "cbBrightness";
            this.cbBrightness.Size = new System.Drawing.Size(161, 24);
            this.cbBrightness.TabIndex = 42;
            this.cbBrightness.Thumb = this.cbmThumb;
            this.cbBrightness.Value = 120;
            this.cbBrightness.ValueChanged += new System.EventHandler(this.cbBrightness_ValueChanged);
            // 
            // rtpComment
            // 
            this.rtpComment.BackColor = System.Drawing.Color.Black;
            this.rtpComment.Controls.Add(this.edtComment);
            this.rtpComment.Controls.Add(this.pnlDetails);
            this.rtpComment.Location = new System.Drawing.Point(0, 0);
            this.rtpComment.Name = "rtpComment";
            this.rtpComment.Size = new System.Drawing.Size(240, 262);
            // 
            // 
            // 
            this.rtpComment.TabItem.BackColor = System.Drawing.Color.Black;
            this.rtpComment.TabItem.CustomSize = new System.Drawing.Size(45, 26);
            this.rtpComment.TabItem.FocusedColor = System.Drawing.Color.White;
            this.rtpComment.TabItem.FocusedFont = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.rtpComment.TabItem.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.rtpComment.TabItem.ForeColor = System.Drawing.Color.Silver;
            this.rtpComment.TabItem.ImageDefault = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefault1")));
            this.rtpComment.TabItem.ImageDefaultVGA = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImageDefaultVGA1")));
            this.rtpComment.TabItem.ImagePressed = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressed1")));
            this.rtpComment.TabItem.ImagePressedVGA = ((System.Drawing.Bitmap)(resources.GetObject("resource.ImagePressedVGA1")));
            this.rtpComment.TabItem.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Small;
            this.rtpComment.TabItem.Name = "";
            this.rtpComment.TabItem.TextAlignment = Renvaren.Controls.CommonControls.Alignment.Center;
            // 
            // mainToolbar
            // 
            this.mainToolbar.BackColor = System.Drawing.Color.Black;
            this.mainToolbar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mainToolbar.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mainToolbar.Items.Add(this.tbConfirm);
            this.mainToolbar.Items.Add(this.tbCrop);
            this.mainToolbar.Items.Add(this.tbRotate);
            this.mainToolbar.Items.Add(this.tbEditPhoto);
            this.mainToolbar.Items.Add(this.tbShowZoom);
            this.mainToolbar.Items.Add(this.tbEditText);
            this.mainToolbar.Items.Add(this.tbCancel);
            this.mainToolbar.ItemSpacing = 8;
            this.mainToolbar.Location = new System.Drawing.Point(0, 288);
            this.mainToolbar.Name = "mainToolbar";
            this.mainToolbar.Size = new System.Drawing.Size(240, 32);
            this.mainToolbar.TabIndex = 6;
            this.mainToolbar.ItemEntered += new System.EventHandler(this.mainToolbar_ItemEntered);
            // 
            // tbConfirm
            // 
            this.tbConfirm.CustomSize = new System.Drawing.Size(32, 32);
            this.tbConfirm.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Small;
            this.tbConfirm.Name = "tbConfirm";
            this.tbConfirm.StretchImage = true;
            this.tbConfirm.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.ActionButton;
            // 
            // tbCrop
            // 
            this.tbCrop.CustomSize = new System.Drawing.Size(32, 32);
            this.tbCrop.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Small;
            this.tbCrop.Name = "tbCrop";
            this.tbCrop.StretchImage = true;
            this.tbCrop.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.ActionButton;
            // 
            // tbRotate
            // 
            this.tbRotate.CustomSize = new System.Drawing.Size(32, 32);
            this.tbRotate.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Small;
            this.tbRotate.Name = "tbRotate";
            this.tbRotate.StretchImage = true;
            this.tbRotate.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.ActionButton;
            // 
            // tbEditPhoto
            // 
            this.tbEditPhoto.CustomSize = new System.Drawing.Size(32, 32);
            this.tbEditPhoto.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Small;
            this.tbEditPhoto.Name = "tbEditPhoto";
            this.tbEditPhoto.StretchImage = true;
            this.tbEditPhoto.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.ActionButton;
            // 
            // tbShowZoom
            // 
            this.tbShowZoom.CustomSize = new System.Drawing.Size(32, 32);
            this.tbShowZoom.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Small;
            this.tbShowZoom.Name = "tbShowZoom";
            this.tbShowZoom.StretchImage = true;
            this.tbShowZoom.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.ActionButton;
            // 
            // tbEditText
            // 
            this.tbEditText.CustomSize = new System.Drawing.Size(32, 32);
            this.tbEditText.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Small;
            this.tbEditText.Name = "tbEditText";
            this.tbEditText.StretchImage = true;
            this.tbEditText.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.ActionButton;
            this.tbEditText.Visible = false;
            // 
            // tbCancel
            // 
            this.tbCancel.CustomSize = new System.Drawing.Size(32, 32);
            this.tbCancel.ItemSizeType = Renvaren.Controls.CommonControls.ToolbarItemSizeType.Small;
            this.tbCancel.Name = "tbCancel";
            this.tbCancel.StretchImage = true;
            this.tbCancel.ToolbarItemBehavior = Renvaren.Controls.CommonControls.ToolbarItemBehaviorType.ActionButton;
            // 
            // mainKeyboard
            // 
            this.mainKeyboard.PanelPlacement = Renvaren.Controls.KeyboardPro.PanelPlacementType.DockedBottom;
            this.mainKeyboard.TapNotification = "No Sound";
            // 
            // fmImage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.rtcMain);
            this.Controls.Add(this.mainToolbar);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.MinimizeBox = false;
            this.Name = "fmImage";
            this.Text = "IrisBG Mobile";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.fmImage_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.fmImage_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fmImage_KeyDown);
            this.pnlZoom.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rtcMain)).EndInit();
            this.rtcMain.ResumeLayout(false);
            this.rtpImage.ResumeLayout(false);
            this.pnlEditPhoto.ResumeLayout(false);
            this.rtpComment.ResumeLayout(false);
            this.ResumeLayout(false);
		}
	}
}
