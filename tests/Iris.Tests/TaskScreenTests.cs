/*
 * Drives IrisPda's task and inspection screens as modal dialogs on the one UI thread, and checks
 * what they save through SQL queries and the texts they show. Each test queues steps with When and
 * Answer in the order its screens will appear, then opens the outermost screen, which blocks in
 * its modal loop until the steps close it. Tick runs the head step against the topmost shown modal
 * form, answers unqueued message boxes with No, and closes a screen nobody waits for after 60
 * seconds. Message texts, step exceptions and unhandled thread exceptions all land in m_messages,
 * whose count the tests assert. The constructor seeds the class's rows before logging on, and
 * Dispose deletes them and logs the fixture user on again.
 */
extern alias pda;
extern alias pdaui;

using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using pda::IrisPda.Data;
using pdaui::IrisPda.UI;
using Renvaren.Controls.AdvancedList;
using Renvaren.Controls.CommonControls;
using Renvaren.Controls.DetailView;
using Renvaren.Controls.MessageBox;
using Xunit;
using Rules = pda::Pellavo.Data.Rules;
using TabControl = Renvaren.Controls.CommonControls.TabControl;

namespace Iris.Tests
{
    /// <summary>
    /// IrisPda's tasks and inspections, behind the licence check as in PdaScreensTests: logged
    /// on through fmMain.DoLogin's calls, the screens opened as fmMain opens them, owned by a stand-in start
    /// form. A timer drives each modal screen in turn; a step leaves the queue before it runs, so a step may
    /// open the next screen. Accession 901 (items 9011, 9012) is this class's own.
    /// </summary>
    [Collection("IrisPda database")]
    public class TaskScreenTests : IDisposable
    {
        /// <summary>
        /// Item ids derive from this as AccId * 10 + item number, so 9011 and 9012. Seed, the
        /// search step and the asserts all use that form.
        /// </summary>
        private const int AccId = 901;
        private readonly Form m_start = new Form();
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, so it keeps ticking while a modal screen's
        /// loop pumps messages.
        /// </summary>
        private readonly Timer m_timer = new Timer { Interval = 50 };
        /// <summary>
        /// Each pair is the form type a step waits for and the step itself. A step whose type does
        /// not match the topmost modal form stays at the head, so the queue order must follow the
        /// order in which the screens open.
        /// </summary>
        private readonly Queue<KeyValuePair<Type, Action<Form>>> m_steps = new Queue<KeyValuePair<Type, Action<Form>>>();
        /// <summary>
        /// Holds message box texts, exceptions thrown by steps or left unhandled, and names of
        /// screens closed by the watchdog. Tests assert its count, so an extra question or error
        /// fails them.
        /// </summary>
        private readonly List<string> m_messages = new List<string>();
        private readonly PdaDatabaseFixture m_fixture;

        public TaskScreenTests(PdaDatabaseFixture fixture)
        {
            m_fixture = fixture;
            // The connection must be open before Seed runs its commands on it.
            Database.Connect();
            Seed();
            // Logon comes after Seed, so the inspect-only user already exists when a test logs on
            // as that user.
            fixture.Logon();
            m_start.CreateControl();
            // Reading Handle makes sure the window handle exists, which the BeginInvoke calls on
            // m_start in Tick need.
            IntPtr handle = m_start.Handle;
            m_timer.Tick += Tick;
            m_timer.Start();
            // Mono answers an exception nobody handles in a window's message (a paint) with Application.Exit,
            // whose close of every form asks to save and hangs the run: it is noted instead
            Application.ThreadException += NoteException;
        }

        private void NoteException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            // Only the text is kept, so the message-count asserts fail on it instead of the run
            // ending.
            m_messages.Add(e.Exception.ToString());
        }

        public void Dispose()
        {
            // Application.ThreadException is a static event that would keep this instance and
            // route later exceptions here, so it is unhooked first.
            Application.ThreadException -= NoteException;
            m_timer.Dispose();
            m_start.Dispose();
            UserDetails.DisposeInstance();
            // the class's own accession and user go again, so the other screens' searches see the fixture's rows only
            Exec("DELETE FROM Cultivation_CF WHERE AccId = @a", AccId);
            Exec("DELETE FROM Accession_CF WHERE AccId = @a", AccId);
            Exec("DELETE FROM UserRoleAccess_CF WHERE PersInit = 'INS'");
            Exec("DELETE FROM UserAccount_CF WHERE UserInit = 'INS'");
            // Logs the fixture user on again, so a test that switched to the inspect-only user
            // does not leave that user logged on.
            m_fixture.Logon();
        }

        /// <summary>
        /// Inserts the accession, its two items and the inspect-only user. It skips everything if
        /// accession 901 already exists, so it assumes the item and user rows exist whenever the
        /// accession row does.
        /// </summary>
        private static void Seed()
        {
            var cn = Database.IrisPdaConnection;
            using (var cmd = new SqlCeCommand("SELECT COUNT(*) FROM Accession_CF WHERE AccId = @a", cn))
            {
                cmd.Parameters.AddWithValue("@a", AccId);
                if (Convert.ToInt32(cmd.ExecuteScalar()) > 0)
                    return;
            }
            DateTime d = new DateTime(2021, 1, 1);
            Exec("INSERT INTO Accession_CF (AccId, TaxonId, TaxonName, GenusId, FamilyId, AccIdent, AccNoFull, AccYear, AccNo, AccType, ProvenanceID, RegInit, RegDate, ModInit, ModDate) "
                + "VALUES (@a, 30, 'Rosa canina', 20, 10, '2021-7', 'HBG 2021-7', '2021', 7, 61, 60, 'ABC', @d, 'ABC', @d)", AccId, d);
            // Two items: no = 1 gives CultId 9011 with item number "HBG 2021-7/1", and no = 2
            // gives 9012 with "HBG 2021-7/2".
            for (int no = 1; no <= 2; no++)
                Exec("INSERT INTO Cultivation_CF (CultId, CultIdRef, AccId, AccIdent, ItemAccNoFull, TaxonId, GenusId, FamilyId, TaxonName, CultNo, PlaceId, CultStatusId, Active, ItemTypeID, RegInit, RegDate, ModInit, ModDate) "
                    + "VALUES (@c, @c, @a, '2021-7', @n, 30, 20, 10, 'Rosa canina', @no, 40, 50, 1, 1, 'ABC', @d, 'ABC', @d)", AccId * 10 + no, AccId, "HBG 2021-7/" + no, no, d);
            // a user who may only inspect
            Exec("INSERT INTO UserAccount_CF (UserInit, UserName, UserPwd, RoleId) VALUES ('INS', 'Ina Sund', @p, 3)", PdaDatabaseFixture.Sha1(PdaDatabaseFixture.Password + "INS"));
            // The access row is valid for 80 years from the seed date and names the inspection
            // form class at access level 3.
            Exec("INSERT INTO UserRoleAccess_CF (PersInit, RoleID, ValidFrom, ValidTo, AccLevel, Class) VALUES ('INS', 3, @f, @t, 3, 'WinApp.Forms.CollInspForm')", d, d.AddYears(80));
        }

        private static void Exec(string sql, params object[] values)
        {
            using (var cmd = new SqlCeCommand(sql, Database.IrisPdaConnection))
            {
                int i = 0;
                foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(sql, @"@\w+"))
                    if (!cmd.Parameters.Contains(m.Value))
                        cmd.Parameters.AddWithValue(m.Value, values[i++]);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Binds parameters the same way as Exec and returns the first column of the first row as
        /// an int.
        /// </summary>
        private static int Scalar(string sql, params object[] values)
        {
            using (var cmd = new SqlCeCommand(sql, Database.IrisPdaConnection))
            {
                int i = 0;
                foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(sql, @"@\w+"))
                    if (!cmd.Parameters.Contains(m.Value))
                        cmd.Parameters.AddWithValue(m.Value, values[i++]);
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        #region driving the screens

        /// <summary>
        /// Picks the last listed visible modal form that has raised Shown, leaving out m_start. It
        /// then runs the head step if that form has the step's type, answers an unqueued message
        /// box with No, or closes the form after 60 seconds with no step.
        /// </summary>
        private void Tick(object sender, EventArgs e)
        {
            Form top = null;
            // a form counts once shown: Mono raises its Shown after Load
            foreach (Form form in new List<Form>(EnumerateForms()))
                if (form != m_start && form.Visible && form.Modal && Field<bool>(form, "shown_raised"))
                    top = form;
            if (top == null)
                return;
            // Only the head of the queue is compared, so a step never runs out of order.
            if (m_steps.Count > 0 && m_steps.Peek().Key.IsInstanceOfType(top))
            {
                // Each step that starts restarts the 60-second watchdog.
                m_waiting = DateTime.Now;
                // run outside the tick: Mono's timer does not tick again while its handler runs,
                // and a step may wait on a screen it opens
                Action<Form> step = m_steps.Dequeue().Value;
                // The step is dequeued before it is posted. A step that opens another screen
                // blocks inside that screen's modal loop, and a later tick can then match that
                // screen to the next step.
                m_start.BeginInvoke((MethodInvoker)delegate
                {
                    try
                    {
                        step(top);
                    }
                    catch (Exception ex)
                    {
                        // A failing step is recorded, not rethrown, so the screen stays driven by
                        // later steps and the count asserts report the failure.
                        m_messages.Add(ex.ToString());
                    }
                });
            }
            else if (top is PopupMenuForm)
            {
                // No, so a dirty screen the watchdog closes drops its changes instead of staying open
                m_messages.Add(MessageText(top));
                // Setting DialogResult on a modal form closes it with that result.
                top.DialogResult = DialogResult.No;
            }
            else if (DateTime.Now - m_waiting > TimeSpan.FromSeconds(60))
            {
                // a screen nobody waits for: noted and closed, so the test fails instead of hanging
                m_waiting = DateTime.Now;
                m_messages.Add("unexpected " + top.GetType().Name);
                // outside the tick, so a question the closing screen asks is answered
                m_start.BeginInvoke((MethodInvoker)top.Close);
            }
        }

        /// <summary>
        /// Starts at construction time. Tick resets it when a step starts or a screen is closed.
        /// </summary>
        private DateTime m_waiting = DateTime.Now;

        private static IEnumerable<Form> EnumerateForms()
        {
            foreach (Form form in Application.OpenForms)
                yield return form;
        }

        /// <summary>The next modal form of type T gets act.</summary>
        private void When<T>(Action<T> act) where T : Form
        {
            // The cast succeeds because Tick runs the step only after IsInstanceOfType matched, so
            // a subclass of T also takes the step.
            m_steps.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(T), f => act((T)f)));
        }

        /// <summary>The next message box is answered with its button at index (0 = Yes/OK).</summary>
        private void Answer(int index)
        {
            // Every answered question adds its text to m_messages before the button is pressed, so
            // each question counts once.
            When<PopupMenuForm>(f =>
            {
                m_messages.Add(MessageText(f));
                // In TaskCloseAsksToSaveCancelStaysAndNoDropsTheChanges, index 2 keeps the screen
                // open and index 1 drops the changes.
                Call(f, "OnMenuButtonClicked", index);
            });
        }

        private static string MessageText(Form box)
        {
            // Reads the private text field of the object held in the box's private m_title field.
            return Field<string>(Field<object>(box, "m_title"), "text");
        }

        /// <summary>
        /// Walks from the runtime type up through its base types with DeclaredOnly, because
        /// GetField does not return private fields that a base class declares. The first type that
        /// declares the name wins. When no type declares it, a MissingFieldException naming the
        /// runtime type is thrown.
        /// </summary>
        private static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (field != null)
                    return (T)field.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        /// <summary>
        /// Invokes the first method found with that name and argument count, searching from the
        /// most derived type upward. Exceptions from the method come back wrapped in a
        /// TargetInvocationException.
        /// </summary>
        private static object Call(object o, string name, params object[] args)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == args.Length)
                        return m.Invoke(o, args);
            throw new MissingMethodException(o.GetType().Name, name);
        }

        /// <summary>A tap on a shown toolbar item: mouse down and up on it (a disabled item takes no tap).</summary>
        private static void Tap(Form form, string item)
        {
            var bar = Field<ToolbarControl>(form, "mainToolbar");
            var target = Field<ToolbarItem>(form, item);
            // a hidden item has empty bounds, whose point (0, 0) would tap the first shown item (tbBack)
            Assert.True(target.Visible, item + " is hidden");
            int i = 0;
            // Finds the target's position in the toolbar's Items. ItemBounds is indexed the same
            // way.
            while (bar.Items[i] != target)
                i++;
            Rectangle r = ((Rectangle[])Call(bar, "ItemBounds"))[i];
            // The tap lands at the centre of the item's bounds: for X = 40 and Width = 30 that is
            // x = 55.
            var at = new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
            Call(bar, "OnMouseDown", at);
            Call(bar, "OnMouseUp", at);
        }

        /// <summary>A tap on the button cell of a list row.</summary>
        private static void Press(AdvancedList list, int row, Cell cell)
        {
            // The row is made active first, as a real tap on it would make it, before the button
            // handler runs.
            list.ActiveRowIndex = row;
            Call(list, "OnButtonClick", new CellEventArgs(list.DataRows[row], row, cell));
        }

        private static void ClickItem(Form form, string item)
        {
            // Raises OnClick on the detail-view item's control. Here that opens the text editor
            // for dvcComment and the calculator for dvcHeight.
            Call(Field<Item>(form, item).Control, "OnClick", EventArgs.Empty);
        }

        /// <summary>
        /// Compares string forms, so 41 matches a cell holding 41 as any numeric type or as text.
        /// Returns -1 when no row matches.
        /// </summary>
        private static int RowOf(AdvancedList list, Func<Row, object> cell, object value)
        {
            for (int i = 0; i < list.DataRows.Count; i++)
                if (Convert.ToString(cell(list.DataRows[i])) == Convert.ToString(value))
                    return i;
            return -1;
        }

        private static void Click(Form form, string button)
        {
            Field<Button>(form, button).PerformClick();
        }

        private static void EditText(dlgTexteditor f, string text)
        {
            // The text is set first, then the editor's Ok button is clicked.
            Field<TextBox>(f, "edtText").Text = text;
            Click(f, "btnOk");
        }

        #endregion

        private static CollEvent NewEvent(Rules.EventKind kind, Rules.EventEntryKind entryKind, string name)
        {
            // Only the name and the entry kind are set on the new event. The entry kind is stored
            // as its int value.
            CollEvent ev = CollEvent.NewEvent(kind);
            ev.EventName = name;
            ev.EventEntryKind = (int)entryKind;
            return ev;
        }

        private static Accession Acc()
        {
            return Accession.GetAccession(AccId);
        }

        private void OpenTask(int eventId)
        {
            // OpenEvent must succeed before the screen is shown. ShowDialogEx then blocks until
            // the queued steps close the screen.
            Assert.True(fmTask.Instance(m_start).OpenEvent(eventId, EventOpenMode.Open));
            FormHelper.ShowDialogEx(fmTask.Instance(m_start), m_start);
        }

        private void OpenInspection(int eventId)
        {
            Assert.True(fmInspection.Instance(m_start).OpenEvent(eventId, EventOpenMode.Open));
            FormHelper.ShowDialogEx(fmInspection.Instance(m_start), m_start);
        }

        [Fact]
        public void TaskEditAddsALocationTogglesAndCommentsDeletesTheSavedEntryAndSaves()
        {
            // The task is saved with place 40 already in it, so the screen opens with one saved
            // entry.
            CollEvent task = NewEvent(Rules.EventKind.Task, Rules.EventEntryKind.Location, "Weed");
            task.EventEntries.AddNewLocation(40, "B1", "Bed one");
            task.Save();
            // Starts true, so the later assert proves the toolbar item was actually read as
            // disabled.
            bool bulk = true;
            int rowAfterScrollDown = -1;
            When<fmTask>(f =>
            {
                ClickItem(f, "dvcComment");
                // add, status and delete are on the entries tab
                Field<TabControl>(f, "tbcMain").SelectedIndex = 1;
                bulk = Field<ToolbarItem>(f, "tbSaveMulti").Enabled;
                // tbAdd opens the location picker, so this tap returns only after the dlgLocation
                // step has closed it.
                Tap(f, "tbAdd");
                var list = Field<AdvancedList>(f, "alEntries");
                // The status cell of row 1 is pressed, then row 0 is deleted. The asserts expect
                // place 40 gone and place 41 kept as Registered.
                Press(list, 1, Field<Cell>(f, "seStatusChange"));
                list.ActiveRowIndex = 0;
                // ScrollDown from row 0 is expected to move the active row to 1.
                HardwareKeys.Press(f, CustomKeyOperation.ScrollDown);
                rowAfterScrollDown = list.ActiveRowIndex;
                list.ActiveRowIndex = 0;
                Tap(f, "tbDelete");
                Tap(f, "tbSave");
                Tap(f, "tbBack");
                Tap(f, "tbBack");
            });
            When<dlgTexteditor>(f => EditText(f, "Mulch after"));
            When<dlgLocation>(f =>
            {
                var list = Field<AdvancedList>(f, "alLocations");
                // Selects place 41 by its row, wherever it appears in the list.
                Press(list, RowOf(list, r => r["PlaceId"], 41), Field<Cell>(f, "tcsSelect"));
                Tap(f, "tbBack");
            });
            // The single question the asserts expect, answered with the first button.
            Answer(0);

            OpenTask(task.EventID);

            Assert.Single(m_messages);
            // the bulk update takes items only
            Assert.False(bulk);
            Assert.Equal(1, rowAfterScrollDown);
            Assert.Equal("Mulch after", CollEvent.GetEvent(task.EventID).Comment);
            // the saved entry went, the new one stayed (DoRemove took out both before)
            Assert.Equal(0, Scalar("SELECT COUNT(*) FROM CollEventEntry_CF WHERE EventID = @e AND PlaceID = 40", task.EventID));
            Assert.Equal((int)Rules.EventEntryStatus.Registered, Scalar("SELECT EntryStatus FROM CollEventEntry_CF WHERE EventID = @e AND PlaceID = 41", task.EventID));
        }

        [Fact]
        public void InspectionEditAddsAnItemThroughTheSearchDeletesTheSavedOneAndSaves()
        {
            CollEvent round = NewEvent(Rules.EventKind.Inspection, Rules.EventEntryKind.Item, "Rose check");
            // The inspection starts with item 9011 saved, which the step then deletes.
            round.Inspections.AddNewAccessionItem(Acc(), Acc().Cultivations[0]);
            round.Save();
            // the search screen's one-time warning about missing map data has been seen
            Settings.Instance.WarningMissingGardenMapInfo = true;
            When<fmInspection>(f =>
            {
                ClickItem(f, "dvcComment");
                Field<TabControl>(f, "tbcMain").SelectedIndex = 2;
                Tap(f, "tbAdd");
                Field<AdvancedList>(f, "alInspections").ActiveRowIndex = 0;
                Tap(f, "tbDelete");
                Tap(f, "tbSave");
                Tap(f, "tbBack");
                Tap(f, "tbBack");
            });
            When<dlgTexteditor>(f => EditText(f, "Late frost"));
            // Opened by tbAdd on the inspections tab.
            When<fmBrowse>(f =>
            {
                // the accession without an item lists its items; the tapped one is added
                Field<TextBox>(f, "edtAccSearch").Text = "2021-7";
                Tap(f, "tbSearch");
                var list = Field<AdvancedList>(f, "alSearch");
                // Item 9012 is the one tapped. The assert then finds it as the only inspection row
                // of the event, so the saved 9011 row was deleted.
                Press(list, RowOf(list, r => r["CultId"], AccId * 10 + 2), null);
                f.Close();
            });
            Answer(0);

            OpenInspection(round.EventID);

            Assert.Single(m_messages);
            Assert.Equal("Late frost", CollEvent.GetEvent(round.EventID).Comment);
            Assert.Equal(AccId * 10 + 2, Scalar("SELECT ItemID FROM CollInsp_CF WHERE EventID = @e", round.EventID));
        }

        [Fact]
        public void InspectionItemConditionWorkDamageAndHeightAreSavedAndLaterChangesUndoneOnNo()
        {
            CollEvent round = NewEvent(Rules.EventKind.Inspection, Rules.EventEntryKind.Item, "Elm check");
            round.Inspections.AddNewAccessionItem(Acc(), Acc().Cultivations[0]);
            round.Save();
            When<fmInspection>(f =>
            {
                Field<TabControl>(f, "tbcMain").SelectedIndex = 2;
                // Opens the first inspection entry as fmInspectionItem.
                Press(Field<AdvancedList>(f, "alInspections"), 0, Field<Cell>(f, "sisOpenEntry"));
                Tap(f, "tbBack");
                Tap(f, "tbBack");
            });
            When<fmInspectionItem>(f =>
            {
                // the lists are picked by the text they show
                Field<Item>(f, "dvcOverallCondID").Text = "Good";
                Field<Item>(f, "dvcWorkPriority").Text = "High";
                Field<Item>(f, "dvcSafetyRisk").Text = "Medium";
                Field<Item>(f, "dvcRootDamage").Text = "1: Small";
                // the work types are on the page the "Work" break closes
                Field<ItemPageBreak>(f, "dvcPageWork").Show();
                Assert.True(Field<Item>(f, "dvcWorktype0").Control.Visible);
                ((CheckBox)Field<Item>(f, "dvcWorktype0").Control).Checked = true;
                // Opens the calculator, whose step enters 2.5 as the height.
                ClickItem(f, "dvcHeight");
                // Saves the values set so far. The priority change that follows is the one the No
                // answer to the close question drops.
                Tap(f, "tbSave");
                Field<Item>(f, "dvcWorkPriority").Text = "Low";
                Tap(f, "tbBack");
            });
            When<dlgCalculator>(f =>
            {
                Field<TextBox>(f, "edtValue").Text = "2.5";
                Click(f, "btnOk");
            });
            // Index 1 answers the item's close question with No.
            Answer(1);

            OpenInspection(round.EventID);

            // one question: the item's on close; No undid the change, so the event closed unasked
            Assert.Single(m_messages);
            // Every column must match in the same row, so a value lost by the No answer or the
            // save leaves the count at 0.
            Assert.Equal(1, Scalar("SELECT COUNT(*) FROM CollInsp_CF WHERE EventID = @e AND OverallCondID = 63 AND WorkPriority = 3 AND SafetyRisk = 2 AND RootDamage = 1 AND WorkTypeIDs = '|64|' AND Height = 2.5", round.EventID));
        }

        [Fact]
        public void BulkUpdateOfAnItemTaskSetsStatusAndDateLabelAndLocationOfItsItems()
        {
            CollEvent task = NewEvent(Rules.EventKind.Task, Rules.EventEntryKind.Item, "Relabel");
            // Both items of the accession become entries, so the bulk update must change two rows.
            foreach (Cultivation item in Acc().Cultivations)
                task.EventEntries.AddNewAccessionItem(Acc(), item);
            task.Save();
            bool labelAfterScrollDown = false;
            When<fmTask>(f =>
            {
                Field<TabControl>(f, "tbcMain").SelectedIndex = 1;
                // enabled for a task of items only (it compared the entry kind with a missing EventType.Registration)
                Tap(f, "tbSaveMulti");
                Tap(f, "tbBack");
                Tap(f, "tbBack");
            });
            When<dlgUpdateCollEvents>(f =>
            {
                Field<RadioButton>(f, "rbUpdateStatus").Checked = true;
                // ScrollDown is expected to move the choice from the status option to label type
                // 1.
                HardwareKeys.Press(f, CustomKeyOperation.ScrollDown);
                labelAfterScrollDown = Field<RadioButton>(f, "rbUpdateLabelType1").Checked;
                // The status option is chosen again before the status values are set.
                Field<RadioButton>(f, "rbUpdateStatus").Checked = true;
                Field<Renvaren.Controls.AdvancedComboBox.TouchComboBox>(f, "cboCultStatus").SelectedValue = 51;
                Field<DateTimePicker>(f, "edtStatusDate").Value = new DateTime(2024, 5, 6);
                Tap(f, "tbSave");
                Field<RadioButton>(f, "rbUpdateLabelType1").Checked = true;
                Field<CheckBox>(f, "cbLabelStatus").Checked = true;
                Field<Renvaren.Controls.AdvancedComboBox.TouchComboBox>(f, "cboLabelstatus").SelectedValue = 62;
                Tap(f, "tbSave");
                Field<RadioButton>(f, "rbUpdateLocation").Checked = true;
                // The location box's button opens dlgLocation. Its step confirms place 41 before
                // the third save is tapped.
                Call(Field<TouchTextBox>(f, "edtLocation"), "OnButtonClick");
                Tap(f, "tbSave");
                Tap(f, "tbBack");
            });
            // The first two answers go to the questions of the status save and the label save.
            Answer(0);
            Answer(0);
            When<dlgLocation>(f =>
            {
                var list = Field<AdvancedList>(f, "alLocations");
                list.ActiveRowIndex = RowOf(list, r => r["PlaceId"], 41);
                Tap(f, "tbConfirm");
            });
            // The third answer goes to the location save's question, which brings the message
            // count to 3.
            Answer(0);

            OpenTask(task.EventID);

            Assert.Equal(3, m_messages.Count);
            Assert.True(labelAfterScrollDown);
            // Both items must carry all three updates at once.
            Assert.Equal(2, Scalar("SELECT COUNT(*) FROM Cultivation_CF WHERE AccId = @a AND CultStatusId = 51 AND CultStatusDate = '20240506' AND LabelStatusID = 62 AND PlaceId = 41", AccId));
        }

        [Fact]
        public void TaxonPickerReturnsTheTaxonByTheDefaultKeyAndAddsEachTaxonOnce()
        {
            // Finds the genus node whose column 1 reads "Rosa", expands it and selects its first
            // child. Without add, the default operation returns the taxon. With add, the tree's
            // ButtonClick handlers run twice on the same node before the dialog closes.
            Action<dlgTaxon, bool> pickRosaCanina = (f, add) =>
            {
                var tree = Field<Renvaren.Controls.AdvancedTree.AdvancedTree>(f, "atGenus");
                Renvaren.Controls.AdvancedTree.Node genus = null;
                foreach (Renvaren.Controls.AdvancedTree.Node n in tree.Nodes)
                    if ((string)n[1] == "Rosa")
                        genus = n;
                genus.Expand();
                tree.SelectedNode = genus.Nodes[0];
                if (!add)
                    Call(f, "DoDefaultOperation");
                else
                {
                    // Reads the event's backing delegate and invokes its handlers directly, as a
                    // button tap on the node would.
                    var click = Field<Delegate>(tree, "ButtonClick");
                    click.DynamicInvoke(tree, new Renvaren.Controls.AdvancedTree.CellEventArgs(genus.Nodes[0]));
                    click.DynamicInvoke(tree, new Renvaren.Controls.AdvancedTree.CellEventArgs(genus.Nodes[0]));
                    Tap(f, "tbBack");
                }
            };
            When<dlgTaxon>(f => pickRosaCanina(f, false));
            TaxonDetails details;
            Assert.Equal(DialogResult.OK, dlgTaxon.Instance(m_start).SelectTaxon(m_start, out details));
            // Expects the taxon, genus and family ids that the seeded accession also uses.
            Assert.Equal(new int?[] { 30, 20, 10 }, new int?[] { details.TaxonID, details.GenusID, details.FamilyID });

            CollEvent task = NewEvent(Rules.EventKind.Task, Rules.EventEntryKind.Taxon, "Spray");
            When<dlgTaxon>(f => pickRosaCanina(f, true));
            dlgTaxon.Instance(m_start).AddTaxonEntries(m_start, task);
            // Two clicks on the same taxon leave one entry.
            Assert.Equal(30, Assert.Single(task.EventEntries).TaxonID);
        }

        [Fact]
        public void LocationPickerReturnsThePlaceAndAddsEachPlaceOnce()
        {
            var details = new dlgLocation.LocationDetails();
            When<dlgLocation>(f =>
            {
                var list = Field<AdvancedList>(f, "alLocations");
                // Place 41 is made active and confirmed, so SelectLocation fills in its id and
                // name.
                list.ActiveRowIndex = RowOf(list, r => r["PlaceId"], 41);
                Tap(f, "tbConfirm");
            });
            Assert.Equal(DialogResult.OK, dlgLocation.Instance(m_start).SelectLocation(m_start, details));
            Assert.Equal(41, details.PlaceID);
            Assert.Equal("Bed two", details.PlaceName);

            CollEvent task = NewEvent(Rules.EventKind.Task, Rules.EventEntryKind.Location, "Dig");
            When<dlgLocation>(f =>
            {
                var list = Field<AdvancedList>(f, "alLocations");
                int row = RowOf(list, r => r["PlaceId"], 40);
                // Pressing the same row twice must still add place 40 only once.
                Press(list, row, Field<Cell>(f, "tcsSelect"));
                Press(list, row, Field<Cell>(f, "tcsSelect"));
                Tap(f, "tbBack");
            });
            dlgLocation.Instance(m_start).AddLocationEntries(m_start, task);
            Assert.Equal(40, Assert.Single(task.EventEntries).PlaceID);
        }

        [Fact]
        public void TextPhrasesAreAddedMovedRemovedAndInsertedWithTheirPlaceholders()
        {
            // Makes sure the phrase with both placeholders is in the list the editor offers.
            TextPhrases.Instance.AddIfNew("By (userid) on (date)");
            string moved = null, text = null;
            When<dlgTexteditor>(f =>
            {
                // The editor's text is cleared, so after the phrase is inserted the text holds
                // only the expanded phrase.
                Field<TextBox>(f, "edtText").Text = string.Empty;
                Click(f, "btnPhrase");
                text = Field<TextBox>(f, "edtText").Text;
                Click(f, "btnOk");
            });
            When<dlgTextphrases>(f =>
            {
                var grid = Field<Renvaren.Controls.SmartGrid.SmartGrid>(f, "sgText");
                Tap(f, "tbEdit");
                // tbAdd appends a new phrase at the end. Selecting the last row and moving it up
                // places it at Count - 2, which moved then reads.
                Tap(f, "tbAdd");
                grid.ActiveRowIndex = TextPhrases.Instance.Count - 1;
                Tap(f, "tbMoveUp");
                moved = TextPhrases.Instance[TextPhrases.Instance.Count - 2].Text;
                Tap(f, "tbRemove");
                // Leaves edit mode, then selects the placeholder phrase so tbSave inserts it into
                // the editor.
                Tap(f, "tbEdit");
                for (int i = 0; i < TextPhrases.Instance.Count; i++)
                    if (TextPhrases.Instance[i].Text == "By (userid) on (date)")
                        grid.ActiveRowIndex = i;
                Tap(f, "tbSave");
            });
            Answer(0);
            string comment = "old";

            // Blocks until the steps close the editor. On OK the ref comment takes the editor's
            // text, replacing "old".
            Assert.Equal(DialogResult.OK, dlgTexteditor.Show(m_start, "Comment", ref comment));

            Assert.Equal("<new entry>", moved);
            // The placeholders expand to the logged-on user's initials and today's short date.
            Assert.Equal("By ABC on " + DateTime.Now.ToString("d"), text);
            Assert.Equal(text, comment);
            // The saved phrase file must keep the placeholder phrase and not the removed new
            // entry.
            string[] saved = File.ReadAllLines(ProgramFolder.PathOf("TextPhrases.txt"));
            Assert.Contains("By (userid) on (date)", saved);
            Assert.DoesNotContain("<new entry>", saved);
        }

        [Fact]
        public void InspectionOnlyUserCreatesAndSavesInspectionsButNoTasks()
        {
            m_fixture.Logon("INS");
            // The inspect-only user may not create a task. Creating an inspection works, and the
            // saved event names that user as owner.
            Assert.Throws<System.Security.SecurityException>(() => CollEvent.NewEvent(Rules.EventKind.Task));
            CollEvent round = NewEvent(Rules.EventKind.Inspection, Rules.EventEntryKind.Item, "Oaks");
            round.Inspections.AddNewAccessionItem(Acc(), Acc().Cultivations[0]);
            round.Save();
            Assert.Equal("INS", CollEvent.GetEvent(round.EventID).OwnerInit);
        }

        [Fact]
        public void TaskCloseAsksToSaveCancelStaysAndNoDropsTheChanges()
        {
            CollEvent task = NewEvent(Rules.EventKind.Task, Rules.EventEntryKind.Taxon, "Feed");
            task.Save();
            bool stayed = false;
            When<fmTask>(f =>
            {
                ClickItem(f, "dvcComment");
                Tap(f, "tbBack");
                // After the first tbBack, answered with index 2, the screen must still be shown.
                stayed = f.Visible;
                Tap(f, "tbBack");
            });
            When<dlgTexteditor>(f => EditText(f, "Twice a year"));
            Answer(2);
            Answer(1);

            OpenTask(task.EventID);

            Assert.True(stayed);
            // The second tbBack is answered with No, so the comment stays as it was saved: empty.
            Assert.Equal(string.Empty, CollEvent.GetEvent(task.EventID).Comment);
        }


        [Fact]
        public void NewTaskFromTheTaskListIsSavedWithItsNameAndKind()
        {
            DialogResult? result = null;
            // Two saved tasks give the list at least two rows for the scroll-down check.
            foreach (string name in new[] { "Mow", "Rake" })
                NewEvent(Rules.EventKind.Task, Rules.EventEntryKind.Accession, name).Save();
            int rowAfterScrollDown = -1;
            When<fmTasks>(f =>
            {
                // the Ok key searches
                HardwareKeys.Press(f, CustomKeyOperation.Ok);
                var list = Field<AdvancedList>(f, "alSearch");
                list.ActiveRowIndex = 0;
                HardwareKeys.Press(f, CustomKeyOperation.ScrollDown);
                rowAfterScrollDown = list.ActiveRowIndex;
                // tbAdd opens dlgNewTask and then the new fmTask. This step returns only after
                // both close, and the next fmTasks step then taps back.
                Tap(f, "tbAdd");
            });
            When<dlgNewTask>(f =>
            {
                Field<TouchTextBox>(f, "edtEventName").Text = "Prune";
                var kind = Field<Renvaren.Controls.AdvancedComboBox.TouchComboBox>(f, "cboEventEntryKind");
                kind.SelectedValue = (int)Rules.EventEntryKind.Accession;
                Tap(f, "tbSave");
                // The dialog's result after tbSave must be OK.
                result = f.DialogResult;
            });
            When<fmTask>(f =>
            {
                Tap(f, "tbSave");
                Tap(f, "tbBack");
            });
            When<fmTasks>(f => Tap(f, "tbBack"));

            FormHelper.ShowDialogEx(fmTasks.Instance(m_start), m_start);

            Assert.Empty(m_messages);
            Assert.Equal(1, rowAfterScrollDown);
            Assert.Equal(DialogResult.OK, result);
            // Exactly one saved event has the new name with the Accession entry kind.
            Assert.Equal(1, Scalar("SELECT COUNT(*) FROM CollEvent_CF WHERE EventName = 'Prune' AND EventEntryKind = @k", (int)Rules.EventEntryKind.Accession));
        }


        [Fact]
        public void NewInspectionFromTheInspectionListIsSaved()
        {
            // The same flow for an inspection: the list's tbAdd opens the new-inspection dialog,
            // then the new fmInspection, whose save stores the event.
            When<fmInspections>(f => Tap(f, "tbAdd"));
            When<dlgNewInspection>(f =>
            {
                Field<TouchTextBox>(f, "edtEventName").Text = "Oak round";
                Tap(f, "tbSave");
            });
            When<fmInspection>(f =>
            {
                Tap(f, "tbSave");
                Tap(f, "tbBack");
            });
            When<fmInspections>(f => Tap(f, "tbBack"));

            FormHelper.ShowDialogEx(fmInspections.Instance(m_start), m_start);

            Assert.Empty(m_messages);
            // The new event must be stored once as an inspection.
            Assert.Equal(1, Scalar("SELECT COUNT(*) FROM CollEvent_CF WHERE EventName = 'Oak round' AND EventKind = @k", (int)Rules.EventKind.Inspection));
        }

    }
}
