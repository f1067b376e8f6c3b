/*
 * Opens the PDA program's start-menu screens and shared dialogs in xUnit tests by queueing actions
 * per form, which a 50 ms WinForms timer applies to whichever modal form is on top. Each test
 * enqueues steps with When<T>, then opens a screen modally on the timer's own thread; the modal
 * loop of ShowDialog keeps the timer ticking, so Tick finds the shown form, runs the front step
 * and dequeues it. Steps read private fields by reflection through Field<T> and press buttons
 * through Click. Message boxes that no step handles are recorded in m_messages for assertions. The
 * constructor connects and logs on before any screen opens.
 */
extern alias pda;
extern alias pdaui;

using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using pda::IrisPda.Data;
using pdaui::IrisPda.UI;
using Xunit;

namespace Iris.Tests
{
    /// <summary>
    /// IrisPda's start menu and the dialogs its screens share. IrisPda stops at its
    /// licence check without a licence, so fmMain is not built: the logon goes through the calls
    /// fmMain.DoLogin makes, and the screens open as fmMain opens them, owned by a stand-in start form.
    /// A timer on the test thread drives each modal screen once it shows.
    /// </summary>
    [Collection("IrisPda database")]
    public class PdaScreensTests : IDisposable
    {
        /// <summary>
        /// Owner form passed to every screen; Tick skips it, and it is the BeginInvoke target for
        /// closes that must run after the tick returns.
        /// </summary>
        private readonly Form m_start = new Form();
        /// <summary>
        /// A Forms timer only fires while a message loop runs on this thread, which the modal
        /// ShowDialog calls in each test provide.
        /// </summary>
        private readonly Timer m_timer = new Timer { Interval = 50 };
        /// <summary>
        /// Consumed strictly in order: the front step blocks all later ones until a form of its
        /// type shows, so steps must be enqueued in the order the screens open.
        /// </summary>
        private readonly Queue<Func<Form, bool>> m_steps = new Queue<Func<Form, bool>>();
        /// <summary>
        /// Titles of message boxes no step handled, plus an "unexpected" entry for each form closed
        /// after a minute; tests assert on its count.
        /// </summary>
        private readonly List<string> m_messages = new List<string>();

        /// <summary>
        /// Connects, checks the database version and logs on through the fixture before the timer
        /// starts, so no tick can act on a screen before the user is logged on.
        /// </summary>
        public PdaScreensTests(PdaDatabaseFixture fixture)
        {
            // fmMain.DoLogin
            Database.Connect();
            Assert.True(Database.IsValidDatabaseVersion());
            fixture.Logon();
            m_timer.Tick += Tick;
            m_timer.Start();
        }

        public void Dispose()
        {
            m_timer.Dispose();
            m_start.Dispose();
        }

        /// <summary>
        /// Runs the next step on the topmost modal form when it is the step's form and shown (Mono raises
        /// Shown once Load has run); an AdvancedMessageBox nobody waits for is noted and closed, any other
        /// form left waiting a minute too.
        /// </summary>
        private void Tick(object sender, EventArgs e)
        {
            // Keeps the last qualifying form in OpenForms order, the most recently opened modal
            // one; forms whose Shown event has not been raised yet are passed over so a step never
            // acts on a half-loaded screen.
            Form top = null;
            foreach (Form form in ToList(Application.OpenForms))
                if (form != m_start && form.Visible && form.Modal && Field<bool>(form, "shown_raised"))
                    top = form;
            // Between two dialogs nothing qualifies; the tick does nothing and the one-minute wait
            // keeps running from the last step.
            if (top == null)
                return;
            // A step returns false for a form of another type and stays queued, so that form falls
            // through to the message-box or timeout branches.
            if (m_steps.Count > 0 && m_steps.Peek()(top))
            {
                m_steps.Dequeue();
                // Restarts the one-minute wait so the timeout counts from the last step taken.
                m_waiting = DateTime.Now;
            }
            else if (top is Renvaren.Controls.MessageBox.PopupMenuForm)
            {
                // The title is two reflection hops away, the text of the box's private m_title
                // object; setting DialogResult to Cancel ends that box's modal loop.
                m_messages.Add(Field<string>(Field<object>(top, "m_title"), "text"));
                top.DialogResult = DialogResult.Cancel;
            }
            else if (DateTime.Now - m_waiting > TimeSpan.FromSeconds(60))
            {
                // Reset before closing so the next stuck form gets its own full minute rather than
                // being closed on the following tick.
                m_waiting = DateTime.Now;
                m_messages.Add("unexpected " + top.GetType().Name);
                // outside the tick, so a question the closing screen asks is answered
                m_start.BeginInvoke((MethodInvoker)top.Close);
            }
        }

        /// <summary>
        /// Time of the last step or timeout close; set at construction, so the first minute counts
        /// from the start of the test.
        /// </summary>
        private DateTime m_waiting = DateTime.Now;

        private static List<Form> ToList(FormCollection forms)
        {
            var list = new List<Form>();
            foreach (Form form in forms)
                list.Add(form);
            return list;
        }

        /// <summary>The next modal form of type T gets act.</summary>
        private void When<T>(Action<T> act) where T : Form
        {
            // The step reports whether it matched, which Tick uses to decide whether to dequeue
            // it.
            m_steps.Enqueue(form =>
            {
                if (!(form is T))
                    return false;
                act((T)form);
                return true;
            });
        }

        /// <summary>
        /// Walks from the runtime type up the base-class chain because GetField on a derived type
        /// does not return private fields declared in a base class; the first match wins, a wrong T
        /// throws InvalidCastException, and an unknown name throws MissingFieldException naming the
        /// runtime type.
        /// </summary>
        private static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        /// <summary>
        /// Searches child controls recursively by name and presses the first match; an unknown name
        /// throws at [0].
        /// </summary>
        private static void Click(Form form, string button)
        {
            ((Button)form.Controls.Find(button, true)[0]).PerformClick();
        }

        [Fact]
        public void LogonTakesUserAndGuestAndRefusesAWrongPassword()
        {
            using (var results = new UserResultSets())
            {
                // Three refused attempts in a row must not keep the guest logon below from
                // succeeding.
                for (int attempt = 1; attempt <= 3; attempt++)
                    Assert.False(results.LogonUser(PdaDatabaseFixture.User, "wrong"));
                Assert.True(results.LogonGuest());
                // Replaces the shared UserDetails instance with the guest account from these
                // results, so IsGuest below reflects the guest logon rather than any earlier user.
                UserDetails.DisposeInstance();
                UserDetails.InitInstance(results.UserAccount.UserInit, results.UserAccount.UserName, results.UserRoleAccess);
            }
            Assert.True(UserDetails.Instance.IsGuest);
        }

        [Fact]
        public void StartMenuScreensOpen()
        {
            // Each step records the form type and closes it, which ends that ShowDialog so the
            // next call can start; the list order shows each screen opened in turn.
            var opened = new List<Type>();
            When<fmBrowse>(f => { opened.Add(f.GetType()); f.Close(); });
            When<fmTasks>(f => { opened.Add(f.GetType()); f.Close(); });
            When<fmInspections>(f => { opened.Add(f.GetType()); f.Close(); });
            // Settings is left through its Cancel button, the path the settings test below shows
            // keeps the stored values.
            When<fmSettings>(f => { opened.Add(f.GetType()); Click(f, "btnCancel"); });

            fmBrowse.Instance(m_start).SearchDialog(m_start);
            FormHelper.ShowDialogEx(fmTasks.Instance(m_start), m_start);
            FormHelper.ShowDialogEx(fmInspections.Instance(m_start), m_start);
            FormHelper.ShowDialogEx(fmSettings.Instance(m_start), m_start);
            // Instance hands out a cached screen; disposing it lets a later test build a fresh
            // one.
            fmSettings.DisposeInstance();

            Assert.Equal(new[] { typeof(fmBrowse), typeof(fmTasks), typeof(fmInspections), typeof(fmSettings) }, opened);
        }

        [Fact]
        public void SettingsAreSavedToTheConfigFileAndReadBack()
        {
            string config = ProgramFolder.PathOf("IrisPda.exe.config");
            // Saved so the finally block restores the exact file text whatever the assertions do.
            string before = File.ReadAllText(config);
            try
            {
                // Both steps set the opposite of the current flag, so the cancel and save runs
                // differ only in the button pressed.
                bool guest = Settings.Instance.AllowGuestLogin;
                When<fmSettings>(f =>
                {
                    Field<CheckBox>(f, "cbAllowGuestLogin").Checked = !guest;
                    Field<ComboBox>(f, "cmbBarcodeFormat1").SelectedItem = "EAN13";
                    Click(f, "btnCancel");
                });
                When<fmSettings>(f =>
                {
                    Field<CheckBox>(f, "cbAllowGuestLogin").Checked = !guest;
                    Field<ComboBox>(f, "cmbBarcodeFormat1").SelectedItem = "EAN13";
                    Click(f, "btnSave");
                });

                // Cancel must return Cancel and leave the setting as it was even though the box
                // was toggled.
                Assert.Equal(DialogResult.Cancel, FormHelper.ShowDialogEx(fmSettings.Instance(m_start), m_start));
                fmSettings.DisposeInstance();
                Assert.Equal(guest, Settings.Instance.AllowGuestLogin);
                Assert.Equal(DialogResult.OK, FormHelper.ShowDialogEx(fmSettings.Instance(m_start), m_start));
                fmSettings.DisposeInstance();

                // Dropping the cached settings makes Settings.Instance below reload from the file
                // just saved, so the asserts prove the values reached the config file.
                Settings.DisposeInstance();
                var doc = new XmlDocument();
                doc.Load(config);
                Assert.Equal("appSettings", doc.DocumentElement.ChildNodes.Item(0).Name);
                Assert.Equal(!guest, Settings.Instance.AllowGuestLogin);
                Assert.Equal(BarcodeFormat.EAN13, Settings.Instance.BarcodeFormat1Enum);
            }
            finally
            {
                // Restored before the settings are dropped, so the next reader loads the original
                // values.
                File.WriteAllText(config, before);
                Settings.DisposeInstance();
            }
        }

        [Fact]
        public void TextEditorReturnsTheEditedTextAndKeepsItOnCancel()
        {
            string text = "Needs water";
            // Cancel must leave the ref argument untouched; OK writes the box back, so appending
            // to the prefilled "Needs water" gives "Needs water, pruned".
            When<dlgTexteditor>(f => { Field<TextBox>(f, "edtText").Text = "Pruned"; Click(f, "btnCancel"); });
            When<dlgTexteditor>(f => { Field<TextBox>(f, "edtText").Text += ", pruned"; Click(f, "btnOk"); });

            Assert.Equal(DialogResult.Cancel, dlgTexteditor.Show(m_start, "Comment", ref text));
            Assert.Equal("Needs water", text);
            Assert.Equal(DialogResult.OK, dlgTexteditor.Show(m_start, "Comment", ref text));
            Assert.Equal("Needs water, pruned", text);
        }

        [Fact]
        public void CalculatorReturnsTheKeyedValueKeepsItOnCancelAndHoldsTheRange()
        {
            decimal? height = 1.5m;
            // Keying 9 and then cancelling must leave height at 1.5.
            When<dlgCalculator>(f => { Click(f, "btnKey9"); Click(f, "btnCancel"); });
            When<dlgCalculator>(f =>
            {
                // Buttons are matched by caption on each key; C clears the prefilled 1.5, so 1, 2,
                // ., 2, 5 leaves 12.25 for OK to return.
                foreach (string key in new[] { "C", "1", "2", ".", "2", "5" })
                    foreach (Control c in f.Controls)
                        if (c is Button && c.Text == key)
                            ((Button)c).PerformClick();
                Click(f, "btnOk");
            });
            Assert.Equal(DialogResult.Cancel, dlgCalculator.Show(m_start, "Height", ref height));
            Assert.Equal(1.5m, height);
            Assert.Equal(DialogResult.OK, dlgCalculator.Show(m_start, "Height", ref height));
            Assert.Equal(12.25m, height);

            // 400 lies outside the range given by the last two arguments, so OK is refused: Tick
            // records and cancels the range message, Cancel then closes the calculator and azimuth
            // stays 10.
            double? azimuth = 10;
            // OK opens the range message modally, so it runs outside the timer's tick.
            When<dlgCalculator>(f => { Field<TextBox>(f, "edtValue").Text = "400"; f.BeginInvoke((MethodInvoker)(() => { Click(f, "btnOk"); Click(f, "btnCancel"); })); });
            Assert.Equal(DialogResult.Cancel, dlgCalculator.Show(m_start, "Azimuth", ref azimuth, 2, 0, 360));
            Assert.Equal(10, azimuth);
            // Exactly one unhandled box, the range message; any other box would also land in
            // m_messages and fail this.
            Assert.Single(m_messages);
        }

        [Fact]
        public void SoftKeyboardTypesIntoTheFocusedBox()
        {
            // Captured inside the step and asserted once SearchDialog returns.
            string typed = null;
            bool shown = false;
            When<fmBrowse>(f =>
            {
                var toolbar = Field<Renvaren.Controls.CommonControls.ToolbarControl>(f, "mainToolbar");
                var tbKeyboard = Field<Renvaren.Controls.CommonControls.ToolbarItem>(f, "tbKeyboard");
                var keyboard = Field<Renvaren.Controls.KeyboardPro.KeyboardPro>(f, "mainKeyboard");
                Control box = Field<Control>(f, "edtAccSearch");
                // The search box is emptied and focused so the typed keys land there alone: "1"
                // then "7" gives "17".
                box.Text = string.Empty;
                box.Focus();
                // The keyboard item is found by index and entered through the toolbar's private
                // EnterItem; the keyboard must be visible afterwards.
                for (int i = 0; i < toolbar.Items.Count; i++)
                    if (toolbar.Items[i] == tbKeyboard)
                        typeof(Renvaren.Controls.CommonControls.ToolbarControl).GetMethod("EnterItem", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(toolbar, new object[] { i });
                shown = keyboard.Visible;
                Control keys = null;
                // The key panel is found by type name among the form's direct children.
                foreach (Control c in f.Controls)
                    if (c.GetType().Name == "KeyPanel")
                        keys = c;
                // Type is invoked once per character, each call adding one key's text to the
                // focused box.
                MethodInfo type = keys.GetType().GetMethod("Type", BindingFlags.Instance | BindingFlags.NonPublic);
                type.Invoke(keys, new object[] { "1" });
                type.Invoke(keys, new object[] { "7" });
                typed = box.Text;
                f.Close();
            });
            fmBrowse.Instance(m_start).SearchDialog(m_start);
            Assert.True(shown);
            Assert.Equal("17", typed);
        }

        [Fact]
        public void EveryToolbarItemShowsItsArtAtTheSizeItAsks()
        {
            // Each entry is the item's CustomSize and its default image size joined by "|", with
            // "none" for an item without an image, which can never equal a size.
            var sizes = new List<string>();
            When<fmTasks>(f =>
            {
                var toolbar = Field<Renvaren.Controls.CommonControls.ToolbarControl>(f, "mainToolbar");
                for (int i = 0; i < toolbar.Items.Count; i++)
                    sizes.Add(toolbar.Items[i].CustomSize + "|" + (toolbar.Items[i].ImageDefault == null ? "none" : toolbar.Items[i].ImageDefault.Size.ToString()));
                f.Close();
            });
            FormHelper.ShowDialogEx(fmTasks.Instance(m_start), m_start);
            // Guards against Assert.All passing on a toolbar with no items.
            Assert.NotEmpty(sizes);
            // missing art is a blank placeholder of the item's size, so each item shows where to tap
            Assert.All(sizes, s => Assert.Equal(s.Split('|')[0], s.Split('|')[1]));
        }
    }
}
