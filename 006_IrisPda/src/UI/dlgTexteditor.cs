/*
 * Text editor dialog for comments and descriptions. One shared dialog is reused: Show loads the
 * caller's text and writes the edited text back only on OK. Phrase inserts a text phrase chosen in
 * dlgTextphrases at the caret; Add phrase stores the selected text, or the whole text when nothing
 * is selected, in the text phrases unless it is empty or already there. ReleaseResources disposes
 * the dialog only when this type is not on the call stack.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Renvaren.Controls.MessageBox;
using IrisPda.Data;
using IrisPda.Properties;

namespace IrisPda.UI
{
    /// <summary>
    /// A multiline text editing form kept as one static instance. Show fills in the title and text,
    /// shows the form modally through FormHelper.ShowDialogEx and copies the text back only after
    /// OK. While the form is open, one phrase button pulls a stored phrase in through
    /// dlgTextphrases, and the other saves text to TextPhrases and tells the user the outcome. OK
    /// and Cancel close the form through their DialogResult values, with no check on the text.
    /// </summary>
    public class dlgTexteditor : Form
    {
        /// <summary>
        /// Shared by all callers; Instance builds a new one once this one has been disposed, and
        /// DisposeInstance clears it.
        /// </summary>
        private static dlgTexteditor m_Instance = null;

        private Label lblTitle;
        private TextBox edtText;
        private Button btnPhrase;
        private Button btnAddPhrase;
        private Button btnOk;
        private Button btnCancel;

        public dlgTexteditor()
        {
            this.Text = String.Empty;
            this.ClientSize = new Size(240, 294);
            this.FormBorderStyle = FormBorderStyle.None;

            lblTitle = new Label();
            lblTitle.Name = "lblTitle";
            lblTitle.Bounds = new Rectangle(4, 4, 232, 20);
            edtText = new TextBox();
            edtText.Name = "edtText";
            edtText.Multiline = true;
            edtText.ScrollBars = ScrollBars.Vertical;
            edtText.Bounds = new Rectangle(4, 28, 232, 188);
            btnPhrase = new Button();
            btnPhrase.Name = "btnPhrase";
            btnPhrase.Text = "Phrase";
            btnPhrase.Bounds = new Rectangle(4, 220, 114, 32);
            btnPhrase.Click += new EventHandler(btnPhrase_Click);
            btnAddPhrase = new Button();
            btnAddPhrase.Name = "btnAddPhrase";
            btnAddPhrase.Text = "Add phrase";
            btnAddPhrase.Bounds = new Rectangle(122, 220, 114, 32);
            btnAddPhrase.Click += new EventHandler(btnAddPhrase_Click);
            btnOk = new Button();
            btnOk.Name = "btnOk";
            btnOk.Text = "OK";
            btnOk.Bounds = new Rectangle(4, 258, 114, 32);
            // OK closes the form directly, so any text is accepted, including an empty one.
            btnOk.DialogResult = DialogResult.OK;
            btnCancel = new Button();
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";
            btnCancel.Bounds = new Rectangle(122, 258, 114, 32);
            btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { lblTitle, edtText, btnPhrase, btnAddPhrase, btnOk, btnCancel });
            this.CancelButton = btnCancel;
        }

        #region Singleton

        private static dlgTexteditor Instance(Form _owner)
        {
            // A disposed form cannot be shown again, so a new one replaces it.
            if (m_Instance == null || m_Instance.IsDisposed)
            {
                m_Instance = new dlgTexteditor();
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
            if (!(FormHelper.IsInCallStack(typeof(dlgTexteditor))))
            {
                DisposeInstance();
            }
        }

        #endregion

        public static DialogResult Show(Form owner, string title, ref string text)
        {
            dlgTexteditor dlg = Instance(owner);
            dlg.lblTitle.Text = title;
            dlg.edtText.Text = text;
            DialogResult result = FormHelper.ShowDialogEx(dlg, owner);
            if (result == DialogResult.OK)
            {
                text = dlg.edtText.Text;
            }
            return result;
        }

        private void btnPhrase_Click(object sender, EventArgs e)
        {
            string phrase;
            // Setting SelectedText replaces any selection with the phrase, or inserts it at the
            // caret when nothing is selected. A cancelled or empty pick changes nothing.
            if (dlgTextphrases.Instance(this).GetTextPhrase(this, out phrase) == DialogResult.OK && phrase.Length > 0)
            {
                edtText.SelectedText = phrase;
            }
        }

        private void btnAddPhrase_Click(object sender, EventArgs e)
        {
            // Trimming comes before the empty check, so a selection of only spaces counts as
            // empty.
            string phrase = (edtText.SelectionLength > 0 ? edtText.SelectedText : edtText.Text).Trim();
            string message;
            if (phrase.Length == 0)
            {
                message = Resources.TextPhraseNotAddedEmpty;
            }
            else if (TextPhrases.Instance.AddIfNew(phrase))
            {
                // Saving happens only after AddIfNew succeeds, so a phrase that is already stored
                // causes no write.
                TextPhrases.Save();
                message = Resources.TextPhraseAdded;
            }
            else
            {
                message = Resources.TextPhraseNotAddedExist;
            }
            AdvancedMessageBox.Show(message, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }
    }
}
