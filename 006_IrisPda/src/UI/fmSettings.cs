/*
 * Settings screen: shows the user-editable values of Settings and, on Save, writes them back and
 * stores them in IrisPda.exe.config through Settings.Update. Cancel reloads the stored values so
 * nothing changed here stays in memory. When the settings can't be read, SettingsLoadFailed is
 * shown and the screen closes. One shared form: Instance builds it on demand.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Renvaren.Controls.MessageBox;
using IrisPda.Data;
using IrisPda.Properties;

namespace IrisPda.UI
{
    public class fmSettings : Form
    {
        /// <summary>
        /// Holds the one shared form. It is created by Instance and cleared again by
        /// DisposeInstance.
        /// </summary>
        private static fmSettings m_Instance = null;

        private CheckBox cbRememberLastUser;
        private CheckBox cbAllowGuestLogin;
        private CheckBox cbUseNativeKeyboard;
        private CheckBox cbWarningMissingGardenMapInfo;
        private ComboBox cmbSearchMode;
        private ComboBox cmbKeyboardLanguage;
        private ComboBox cmbAlternativeKeyboardLanguage;
        private ComboBox cmbBarcodeFormat1;
        private ComboBox cmbBarcodeFormat2;
        private ComboBox cmbBarcodeFormat3;
        private NumericUpDown edtGPSprecision;
        private Button btnSave;
        private Button btnCancel;
        /// <summary>
        /// Holds the y position of the next row. It starts at 4, and each AddControl advances it by
        /// 26 (a 22-pixel control plus a 4-pixel gap), so the first checkbox sits at 4 and the
        /// second at 30.
        /// </summary>
        private int m_Top = 4;

        /// <summary>
        /// Builds the whole layout in code. The order of the Add calls sets the order of the rows
        /// from top to bottom, and the values are filled in later by the Load handler, not here.
        /// </summary>
        public fmSettings()
        {
            this.Text = String.Empty;
            this.ClientSize = new Size(240, 320);
            this.AutoScroll = true;

            cbRememberLastUser = AddCheckBox("cbRememberLastUser", "Remember last user");
            cbAllowGuestLogin = AddCheckBox("cbAllowGuestLogin", "Allow guest logon");
            cbUseNativeKeyboard = AddCheckBox("cbUseNativeKeyboard", "Use device keyboard");
            cbWarningMissingGardenMapInfo = AddCheckBox("cbWarningMissingGardenMapInfo", "Warn when garden map is missing");
            cmbSearchMode = AddComboBox("cmbSearchMode", "Search mode", Enum.GetNames(typeof(SearchMode)));
            // Keyboard language names are taken in the order of Settings.KeyboardLanguages. Both
            // language boxes get the same list, and Select later matches a setting to an entry by
            // name.
            string[] languages = new string[Settings.KeyboardLanguages.Count];
            for (int i = 0; i < languages.Length; i++)
                languages[i] = Settings.KeyboardLanguages[i].Name;
            cmbKeyboardLanguage = AddComboBox("cmbKeyboardLanguage", "Keyboard language", languages);
            cmbAlternativeKeyboardLanguage = AddComboBox("cmbAlternativeKeyboardLanguage", "Alternative keyboard language", languages);
            // One array of BarcodeFormat names serves all three barcode boxes, so each box offers
            // the same choices in the same order.
            string[] formats = Enum.GetNames(typeof(BarcodeFormat));
            cmbBarcodeFormat1 = AddComboBox("cmbBarcodeFormat1", "Barcode format 1", formats);
            cmbBarcodeFormat2 = AddComboBox("cmbBarcodeFormat2", "Barcode format 2", formats);
            cmbBarcodeFormat3 = AddComboBox("cmbBarcodeFormat3", "Barcode format 3", formats);
            AddLabel("GPS precision");
            edtGPSprecision = new NumericUpDown();
            edtGPSprecision.Name = "edtGPSprecision";
            // The lower bound keeps the NumericUpDown default of 0, so the range is 0 to 1000. On
            // Load, a stored precision outside that range makes the Value assignment throw, which
            // the Load catch handles.
            edtGPSprecision.Maximum = 1000;
            AddControl(edtGPSprecision);

            btnSave = new Button();
            btnSave.Name = "btnSave";
            btnSave.Text = "Save";
            // Both buttons share one row below the last control. They are placed at m_Top + 4,
            // side by side at x = 4 and x = 118, and m_Top is not advanced afterwards.
            btnSave.Bounds = new Rectangle(4, m_Top + 4, 110, 30);
            btnSave.Click += new EventHandler(btnSave_Click);
            btnCancel = new Button();
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";
            btnCancel.Bounds = new Rectangle(118, m_Top + 4, 110, 30);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            this.Controls.Add(btnSave);
            this.Controls.Add(btnCancel);
            this.Load += new EventHandler(fmSettings_Load);
        }

        /// <summary>
        /// Every row gets the same 224-pixel width inside the 240-pixel client, which leaves a
        /// margin of about 4 pixels on each side.
        /// </summary>
        private void AddControl(Control control)
        {
            control.Bounds = new Rectangle(4, m_Top, 224, 22);
            this.Controls.Add(control);
            m_Top += 26;
        }

        private void AddLabel(string text)
        {
            Label label = new Label();
            label.Text = text;
            AddControl(label);
        }

        private CheckBox AddCheckBox(string name, string text)
        {
            CheckBox box = new CheckBox();
            box.Name = name;
            box.Text = text;
            AddControl(box);
            return box;
        }

        private ComboBox AddComboBox(string name, string text, string[] items)
        {
            // The caption is added as a separate label row, so each combo box takes two rows, 52
            // pixels in all.
            AddLabel(text);
            ComboBox box = new ComboBox();
            box.Name = name;
            // With DropDownList, Text can only be one of the listed items, or empty when nothing
            // is selected.
            box.DropDownStyle = ComboBoxStyle.DropDownList;
            box.Items.AddRange(items);
            AddControl(box);
            return box;
        }

        /// <summary>
        /// Clears the selection first, so a value with no match leaves the box empty. The
        /// comparison ignores case, and because the loop does not stop at the first match, the last
        /// matching item wins.
        /// </summary>
        private static void Select(ComboBox box, string value)
        {
            box.SelectedIndex = -1;
            for (int i = 0; i < box.Items.Count; i++)
                if (String.Equals((string)box.Items[i], value, StringComparison.OrdinalIgnoreCase))
                    box.SelectedIndex = i;
        }

        #region Singleton

        /// <summary>
        /// Creates the form on the first call only. The owner is set again on every call, so the
        /// latest caller becomes the owner.
        /// </summary>
        public static fmSettings Instance(Form _owner)
        {
            if (m_Instance == null)
            {
                m_Instance = new fmSettings();
            }
            m_Instance.Owner = _owner;
            return m_Instance;
        }

        /// <summary>
        /// Setting the field to null after Dispose makes the next Instance call build a new form,
        /// instead of returning the disposed one.
        /// </summary>
        public static void DisposeInstance()
        {
            if (m_Instance != null)
            {
                m_Instance.Dispose();
                m_Instance = null;
            }
        }

        /// <summary>
        /// Disposes the shared form only when FormHelper.IsInCallStack does not report fmSettings,
        /// so a settings screen that is still in use is kept.
        /// </summary>
        public static void ReleaseResources()
        {
            if (!(FormHelper.IsInCallStack(typeof(fmSettings))))
            {
                DisposeInstance();
            }
        }

        #endregion

        /// <summary>
        /// Enum-backed settings are turned into text with ToString, so that they match the names
        /// from Enum.GetNames in the boxes. Any exception during loading, such as a precision
        /// outside the editor's range, ends in the catch block.
        /// </summary>
        private void fmSettings_Load(object sender, EventArgs e)
        {
            try
            {
                Settings settings = Settings.Instance;
                cbRememberLastUser.Checked = settings.RememberLastUser;
                cbAllowGuestLogin.Checked = settings.AllowGuestLogin;
                cbUseNativeKeyboard.Checked = settings.UseNativeKeyboard;
                cbWarningMissingGardenMapInfo.Checked = settings.WarningMissingGardenMapInfo;
                Select(cmbSearchMode, settings.SearchModeEnum.ToString());
                Select(cmbKeyboardLanguage, settings.KeyboardLanguage);
                Select(cmbAlternativeKeyboardLanguage, settings.AlternativeKeyboardLanguage);
                Select(cmbBarcodeFormat1, settings.BarcodeFormat1Enum.ToString());
                Select(cmbBarcodeFormat2, settings.BarcodeFormat2Enum.ToString());
                Select(cmbBarcodeFormat3, settings.BarcodeFormat3Enum.ToString());
                edtGPSprecision.Value = settings.GPSprecision;
            }
            catch (Exception)
            {
                AdvancedMessageBox.Show(Resources.SettingsLoadFailed, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                // Setting DialogResult on a form shown modally closes it, so the user does not
                // keep editing values that were only partly loaded.
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Combo values are saved as their Text, so a box with no selection writes an empty string.
        /// The precision is cast to int, and because the editor shows no decimal places, it holds
        /// whole numbers only.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Settings settings = Settings.Instance;
            settings.RememberLastUser = cbRememberLastUser.Checked;
            settings.AllowGuestLogin = cbAllowGuestLogin.Checked;
            settings.UseNativeKeyboard = cbUseNativeKeyboard.Checked;
            settings.WarningMissingGardenMapInfo = cbWarningMissingGardenMapInfo.Checked;
            settings.SearchMode = cmbSearchMode.Text;
            settings.KeyboardLanguage = cmbKeyboardLanguage.Text;
            settings.AlternativeKeyboardLanguage = cmbAlternativeKeyboardLanguage.Text;
            settings.BarcodeFormat1 = cmbBarcodeFormat1.Text;
            settings.BarcodeFormat2 = cmbBarcodeFormat2.Text;
            settings.BarcodeFormat3 = cmbBarcodeFormat3.Text;
            settings.GPSprecision = (int)edtGPSprecision.Value;
            // Update runs only after every field has been assigned, so all the values are stored
            // together.
            settings.Update();
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The stored values are reloaded before DialogResult closes the form, so the caller
            // finds Settings.Instance back in its saved state.
            Settings.Instance.ReloadData();
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
