/*
 * Number pad dialog for entering a measurement or a coordinate. One shared dialog is reused:
 * Show loads the caller's value, rounded display with the given number of decimals, and writes
 * the entered value back only on OK. An empty box gives null. A value outside the given range is
 * refused with the OutsideRange message and the dialog stays open. ReleaseResources disposes the
 * dialog only when this type is not on the call stack.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Renvaren.Controls.MessageBox;
using IrisPda.Properties;

namespace IrisPda.UI
{
    /// <summary>
    /// A number pad form kept as one static instance. Every Show overload ends in ShowRange, which
    /// sets the title, decimals, bounds and starting text, then shows the form modally through
    /// FormHelper.ShowDialogEx. The key buttons only edit the text box. btnOk_Click does all
    /// parsing, rounding and range checking, and it sets DialogResult only when the text is
    /// accepted, so a failed check keeps the form open. ShowRange reads m_Value only after an OK
    /// result, so a cancel leaves the caller's variable as it was.
    /// </summary>
    public class dlgCalculator : Form
    {
        /// <summary>
        /// Shared by all callers; Instance builds a new one once this one has been disposed, and
        /// DisposeInstance clears it.
        /// </summary>
        private static dlgCalculator m_Instance = null;

        private Label lblTitle;
        private TextBox edtValue;
        private Button btnOk;
        private Button btnCancel;

        /// <summary>
        /// Per-call settings that ShowRange copies in and the key and OK handlers read. A null
        /// bound means no limit on that side, and m_Value holds the accepted result.
        /// </summary>
        private int m_Decimals;
        private decimal? m_Min;
        private decimal? m_Max;
        private decimal? m_Value;

        public dlgCalculator()
        {
            this.Text = String.Empty;
            this.ClientSize = new Size(240, 294);
            this.FormBorderStyle = FormBorderStyle.None;

            lblTitle = new Label();
            lblTitle.Name = "lblTitle";
            lblTitle.Bounds = new Rectangle(4, 4, 232, 20);
            edtValue = new TextBox();
            edtValue.Name = "edtValue";
            edtValue.Bounds = new Rectangle(4, 28, 232, 24);
            edtValue.TextAlign = HorizontalAlignment.Right;
            this.Controls.Add(lblTitle);
            this.Controls.Add(edtValue);

            // Keys 7 8 9 / 4 5 6 / 1 2 3 / 0 . <- ; C clears the box.
            string[] keys = { "7", "8", "9", "4", "5", "6", "1", "2", "3", "0", ".", "<", "C", "-" };
            // Lays the 14 keys out three to a row from y 58, in cells 78 by 40 pixels. Key 12, C,
            // lands at (4, 218) with '-' beside it, which leaves the row at 258 for OK and Cancel.
            // key_Click acts on each button's text.
            for (int i = 0; i < keys.Length; i++)
            {
                Button key = new Button();
                key.Name = "btnKey" + i;
                key.Text = keys[i];
                key.Bounds = new Rectangle(4 + (i % 3) * 78, 58 + (i / 3) * 40, 74, 36);
                key.Click += new EventHandler(key_Click);
                this.Controls.Add(key);
            }

            btnOk = new Button();
            btnOk.Name = "btnOk";
            btnOk.Text = "OK";
            btnOk.Bounds = new Rectangle(4, 258, 114, 32);
            // OK has no DialogResult of its own, so the form closes only when btnOk_Click sets one
            // after validation.
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel = new Button();
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";
            btnCancel.Bounds = new Rectangle(122, 258, 114, 32);
            btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(btnOk);
            this.Controls.Add(btnCancel);
            this.CancelButton = btnCancel;
        }

        #region Singleton

        private static dlgCalculator Instance(Form _owner)
        {
            // A disposed form cannot be shown again, so a new one is built in its place.
            if (m_Instance == null || m_Instance.IsDisposed)
            {
                m_Instance = new dlgCalculator();
            }
            m_Instance.Owner = _owner;
            return m_Instance;
        }

        public static void DisposeInstance()
        {
            if (m_Instance != null)
            {
                m_Instance.Dispose();
                m_Instance = null;
            }
        }

        public static void ReleaseResources()
        {
            if (!(FormHelper.IsInCallStack(typeof(dlgCalculator))))
            {
                DisposeInstance();
            }
        }

        #endregion

        public static DialogResult Show(Form owner, string title, ref decimal? value)
        {
            return Show(owner, title, ref value, 2);
        }

        public static DialogResult Show(Form owner, string title, ref decimal? value, int decimals)
        {
            return ShowRange(owner, title, ref value, decimals, null, null);
        }

        public static DialogResult Show(Form owner, string title, ref double? value, int decimals, double min, double max)
        {
            // The value goes to decimal for the dialog and comes back to double only on OK, so a
            // cancel leaves the caller's value untouched.
            decimal? dec = value.HasValue ? (decimal?)value.Value : null;
            DialogResult result = ShowRange(owner, title, ref dec, decimals, (decimal)min, (decimal)max);
            if (result == DialogResult.OK)
            {
                value = dec.HasValue ? (double?)dec.Value : null;
            }
            return result;
        }

        private static DialogResult ShowRange(Form owner, string title, ref decimal? value, int decimals, decimal? min, decimal? max)
        {
            dlgCalculator dlg = Instance(owner);
            dlg.lblTitle.Text = title;
            dlg.m_Decimals = decimals;
            dlg.m_Min = min;
            dlg.m_Max = max;
            // The starting text uses the invariant culture so it always shows '.', as key_Click
            // and btnOk_Click expect. With 2 decimals, 1.005 shows as 1.00, because decimal
            // rounding goes to the even digit at a midpoint.
            dlg.edtValue.Text = value.HasValue ? Math.Round(value.Value, decimals).ToString(CultureInfo.InvariantCulture) : String.Empty;
            DialogResult result = FormHelper.ShowDialogEx(dlg, owner);
            if (result == DialogResult.OK)
            {
                value = dlg.m_Value;
            }
            return result;
        }

        private void key_Click(object sender, EventArgs e)
        {
            string key = ((Button)sender).Text;
            // C empties the box, '<' drops the last character, and '-' adds or removes a leading
            // minus. A digit is always appended, and a dot only when decimals are allowed and none
            // is present yet.
            if (key == "C")
                edtValue.Text = String.Empty;
            else if (key == "<")
                edtValue.Text = edtValue.Text.Length > 0 ? edtValue.Text.Substring(0, edtValue.Text.Length - 1) : String.Empty;
            else if (key == "-")
                edtValue.Text = edtValue.Text.StartsWith("-") ? edtValue.Text.Substring(1) : "-" + edtValue.Text;
            else if (key != "." || (m_Decimals > 0 && !edtValue.Text.Contains(".")))
                edtValue.Text += key;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // A comma is turned into a dot so either separator parses under the invariant culture.
            // Blank text gives a null result.
            string text = edtValue.Text.Trim().Replace(',', '.');
            if (text.Length == 0)
            {
                m_Value = null;
            }
            else
            {
                decimal value;
                if (!Decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out value))
                {
                    // Text that still does not parse leaves the form open with no message.
                    return;
                }
                // Rounding comes before the range check, so with 2 decimals and a maximum of 90,
                // an entry of 90.004 rounds to 90.00 and passes.
                value = Math.Round(value, m_Decimals);
                if ((m_Min.HasValue && value < m_Min.Value) || (m_Max.HasValue && value > m_Max.Value))
                {
                    AdvancedMessageBox.Show(String.Format(Resources.OutsideRange, lblTitle.Text), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return;
                }
                m_Value = value;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
