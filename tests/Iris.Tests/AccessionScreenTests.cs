/*
 * Tests that drive the handheld's accession screens end to end. Each test builds its data with
 * NewAccession or raw SQL through Exec, queues steps with When, Answer, Calculator, PickFile and
 * PickTaxon in the order the forms will come up, and then shows a screen modally through Open and
 * Run or through a direct call. While the screen is modal, the timer hands each queued step to its
 * form. Steps reach private fields, handlers and toolbar items by reflection. Once the modal loop
 * ends, the test checks values captured in closures, records read back from the database, and the
 * box titles gathered in m_messages.
 */
extern alias pda;
extern alias pdaui;

using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using pda::IrisPda.Data;
using pdaui::IrisPda.UI;
using Renvaren.Controls.CommonControls;
using Renvaren.Controls.DetailView;
using Renvaren.Controls.MessageBox;
using Xunit;
using EventKind = pda::Pellavo.Data.Rules.EventKind;
using GeoDatumType = pda::Pellavo.Data.Rules.GeoDatumType;
using TabControl = Renvaren.Controls.CommonControls.TabControl;
using TabPage = Renvaren.Controls.CommonControls.TabPage;

namespace Iris.Tests
{
    /// <summary>
    /// The handheld's accession screens: fmCultivation, fmAccession, fmImage, dlgCalcCoordinates
    /// and dlgAddToCollEvent, behind the licence check as in PdaScreensTests: the logon goes through the
    /// calls fmMain.DoLogin makes and the screens open as fmBrowse opens them. A timer on the test thread
    /// runs each queued step on the modal form it names once that form is on top; a step is taken off
    /// the queue before it runs, so the dialogs it opens get the next steps.
    /// </summary>
    [Collection("IrisPda database")]
    public class AccessionScreenTests : IDisposable
    {
        /// <summary>
        /// Owner form that is never shown. Tick skips it, and it is passed as the parent to every
        /// screen instance and dialog the tests open.
        /// </summary>
        private readonly Form m_start = new Form();
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread only while a message loop runs. Steps
        /// therefore run only inside ShowDialog calls, never between them.
        /// </summary>
        private readonly Timer m_timer = new Timer { Interval = 50 };
        /// <summary>
        /// Each entry pairs a test (Key), which says whether a form is the one the step is meant
        /// for, with the action (Value) to run on it. Only the head of the queue is ever tried, so
        /// the steps must be queued in the order their forms appear.
        /// </summary>
        private readonly Queue<KeyValuePair<Func<Form, bool>, Action<Form>>> m_steps = new Queue<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        /// <summary>
        /// Titles of every message box seen, whether a step answered it or Tick closed it unasked,
        /// plus the "stuck on" notes. Tests assert on how many there are and what they say.
        /// </summary>
        private readonly List<string> m_messages = new List<string>();
        /// <summary>
        /// When the current wait for a matching step began. It is reset when no modal form is up,
        /// when a step runs and when a stuck form is closed, so the 60-second limit counts only one
        /// continuous wait.
        /// </summary>
        private DateTime m_waitingSince = DateTime.Now;

        private readonly PdaDatabaseFixture m_db;

        /// <summary>
        /// xUnit builds a new instance for each test, so the queue, the messages and the timer are
        /// fresh every time. The database fixture is shared through the collection.
        /// </summary>
        public AccessionScreenTests(PdaDatabaseFixture fixture)
        {
            m_db = fixture;
            Database.Connect();
            fixture.Logon();
            // the one-time warning about missing map data has been seen
            Settings.Instance.WarningMissingGardenMapInfo = true;
            // Mono's file dialog (camera and picture picker stand-ins) needs the desktop folder
            FileDialogs.MakeDesktop();
            // The timer starts here and keeps ticking for the whole test, picking up every modal
            // form that any later call shows.
            m_timer.Tick += Tick;
            m_timer.Start();
        }

        /// <summary>
        /// The timer is disposed first, so no tick can act on forms while they are being disposed.
        /// Disposing fmCultivation's shared instance makes the next test build a new one.
        /// </summary>
        public void Dispose()
        {
            m_timer.Dispose();
            fmCultivation.DisposeInstance();
            m_start.Dispose();
        }

        /// <summary>
        /// The next step runs on the first shown modal form it takes (steps are queued in the order the
        /// forms come up; a form counts as shown once Mono has raised its Shown, after Load); a message
        /// box no step takes is noted and closed; a form left waiting a minute is noted and closed.
        /// </summary>
        private void Tick(object sender, EventArgs e)
        {
            // The open forms are copied into a list before filtering. Only visible, modal forms
            // that have already raised Shown count, and the owner form is left out.
            var shown = new List<Form>();
            foreach (Form form in new List<Form>(EnumerateForms()))
                if (form != m_start && form.Visible && form.Modal && Field<bool>(form, "shown_raised"))
                    shown.Add(form);
            // With nothing modal on screen there is nothing to drive. The wait clock restarts so
            // time spent between dialogs does not count toward the timeout.
            if (shown.Count == 0)
            {
                m_waitingSince = DateTime.Now;
                return;
            }
            // The head step is offered each shown form in Application.OpenForms order, and the
            // first form it accepts gets it. If no form is accepted, the step stays queued and the
            // tick falls through to the message-box and timeout checks.
            if (m_steps.Count > 0)
                foreach (Form form in shown)
                    if (m_steps.Peek().Key(form))
                    {
                        m_waitingSince = DateTime.Now;
                        // a busy timer does not tick again (Mono): the dialogs the step opens are
                        // driven by a timer of their own
                        using (var nested = new Timer { Interval = 50 })
                        {
                            nested.Tick += Tick;
                            nested.Start();
                            // The step runs inside this tick. If it opens a modal dialog, this
                            // call blocks until that dialog closes, while the nested timer keeps
                            // feeding it the next steps. Leaving the using block disposes the
                            // nested timer once the step returns.
                            m_steps.Dequeue().Value(form);
                        }
                        return;
                    }
            // Reached only when the head step matched nothing, or the queue is empty. An unasked
            // message box is recorded by title and closed, one per tick, so a test sees every box
            // the code raised.
            foreach (Form form in shown)
                if (form is PopupMenuForm)
                {
                    m_messages.Add(Title(form));
                    form.Close();
                    return;
                }
            // Example: a non-box modal form comes up at t = 0 and no queued step accepts it. At
            // the first tick after t = 60 s, the last shown form in OpenForms order is noted with
            // its type, its caption and its direct children's texts, and is then closed.
            if (DateTime.Now - m_waitingSince > TimeSpan.FromSeconds(60))
            {
                Form last = shown[shown.Count - 1];
                m_messages.Add("stuck on " + last.GetType().Name + " " + last.Text + " " + string.Join(" ", new List<Control>(EnumerateControls(last)).ConvertAll(c => c.Text).ToArray()));
                m_waitingSince = DateTime.Now;
                last.Close();
            }
        }

        /// <summary>
        /// Yields only the direct children of the control, not controls nested deeper. The stuck
        /// note therefore lists just the top-level texts.
        /// </summary>
        private static IEnumerable<Control> EnumerateControls(Control parent)
        {
            foreach (Control c in parent.Controls)
                yield return c;
        }

        /// <summary>
        /// Application.OpenForms is a non-generic collection. Wrapping it as
        /// IEnumerable&lt;Form&gt; lets Tick copy it into a List&lt;Form&gt;.
        /// </summary>
        private static IEnumerable<Form> EnumerateForms()
        {
            foreach (Form form in Application.OpenForms)
                yield return form;
        }

        /// <summary>The next modal form of type T that meets the condition gets act.</summary>
        private void When<T>(Action<T> act, Func<T, bool> condition = null) where T : Form
        {
            // The key checks the type before the condition runs, so the casts inside both lambdas
            // cannot fail. A null condition accepts any form of type T.
            m_steps.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(
                form => form is T && (condition == null || condition((T)form)), form => act((T)form)));
        }

        /// <summary>The next message box is answered with its index'th choice (0 = OK/Yes/first) and noted.</summary>
        private void Answer(int index)
        {
            // The box's private click handler is invoked with the index, as a tap on that choice
            // would do. The title is recorded first, so answered boxes count in m_messages too.
            When<PopupMenuForm>(f =>
            {
                m_messages.Add(Title(f));
                typeof(PopupMenuForm).GetMethod("OnMenuButtonClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { index });
            });
        }

        private static string Title(Form box)
        {
            // The title text sits in a private "text" field of the object held in the box's
            // private m_title field. Both are read through Field.
            return Field<string>(Field<object>(box, "m_title"), "text");
        }

        private static T Field<T>(object o, string name)
        {
            // Type.GetField with NonPublic does not return private fields declared on a base
            // class, so each type up the inheritance chain is searched. The most derived
            // declaration wins.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(o);
            }
            // Reached when no type in the chain declares the name. The exception names the runtime
            // type, which makes a renamed field in a screen easy to spot.
            throw new MissingFieldException(o.GetType().Name, name);
        }

        /// <summary>A tap on a shown toolbar item of the form's toolbar.</summary>
        private static void Tap(Form form, string item)
        {
            // The item is looked up by its field name on the form. The assertion makes a hidden or
            // disabled button fail the test instead of being tapped silently.
            ToolbarItem tbi = Field<ToolbarItem>(form, item);
            Assert.True(tbi.Visible && tbi.Enabled, item + " can't be tapped");
            ToolbarControl toolbar = Field<ToolbarControl>(form, "mainToolbar");
            // The toolbar enters items by index, so the loop finds the index of this item and
            // calls the private EnterItem with it.
            for (int i = 0; i < toolbar.Items.Count; i++)
                if (toolbar.Items[i] == tbi)
                    typeof(ToolbarControl).GetMethod("EnterItem", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(toolbar, new object[] { i });
        }

        /// <summary>A tap on a detail view item.</summary>
        private static void TapItem(Form form, string item)
        {
            // Invokes the protected Control.OnClick on the detail item's control, which raises
            // Click as a user tap would. For value items this opens the calculator or text editor
            // queued after it.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<Item>(form, item).Control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Setting SelectedValue selects the list entry with that value, as picking it on screen
        /// would.
        /// </summary>
        private static void Select(Form form, string item, object value)
        {
            ((Renvaren.Controls.AdvancedComboBox.AdvancedComboBox)Field<Item>(form, item).Control).SelectedValue = value;
        }

        private static void Click(Form form, string button)
        {
            // OnClick is looked up on the control's runtime type, so a protected override declared
            // there or inherited is the one invoked.
            Field<Control>(form, button).GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<Control>(form, button), new object[] { EventArgs.Empty });
        }

        private static void Raise(object control, string eventName, EventArgs e)
        {
            // A field-like event is stored in a private delegate field named after the event. The
            // first type in the chain that declares it has its handlers invoked with the control
            // as sender. If no type declares the field, nothing is raised.
            for (Type t = control.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(eventName, BindingFlags.Instance | BindingFlags.NonPublic);
                if (field != null)
                {
                    ((Delegate)field.GetValue(control)).DynamicInvoke(control, e);
                    return;
                }
            }
        }

        private static void SetTab(fmCultivation f, int index)
        {
            // Switches the main tab by index. The tests use 0 before checking the accession
            // toolbar, 2 for the photo actions, 3 for the map and 4 for the coordinate controls.
            Field<TabControl>(f, "rtcMain").SelectedIndex = index;
        }

        /// <summary>The item shown (its coordinate boxes write into it).</summary>
        private static Cultivation CurrentItem(fmCultivation f)
        {
            // Returns the live bound object, not a copy reloaded from the database. Tests that
            // answer "No" to saving can still see what the screen wrote into it.
            return (Cultivation)Field<BindingSource>(f, "m_bsCultivation").Current;
        }

        private static string ItemCaption(fmCultivation f)
        {
            // The item tab's caption shows position and count, for example "2/3" for the second of
            // three items. The tests use it to follow navigation.
            return Field<TabPage>(f, "rtpCultivation").TabItem.Text;
        }

        /// <summary>Calculator step: keys in the value and confirms.</summary>
        private void Calculator(string value)
        {
            // Writes the value into the text box and confirms. Each calculator the screen opens
            // needs its own queued step, in the order the screen opens them.
            When<dlgCalculator>(d => { Field<TextBox>(d, "edtValue").Text = value; Click(d, "btnOk"); });
        }

        /// <summary>File dialog step (camera and picture picker stand-ins): picks the file and opens it.</summary>
        private void PickFile(string path)
        {
            // Accepts any form for which FileDialogs.Ready holds, not one of a fixed type.
            When<Form>(d => FileDialogs.Pick(d, path), FileDialogs.Ready);
        }

        /// <summary>
        /// Set by Open and run by Run. Keeping the show apart lets a test queue the steps for later
        /// dialogs after calling Open and before anything is shown.
        /// </summary>
        private Action m_show;

        /// <summary>
        /// fmCultivation will open the accession as fmBrowse opens it (on Run), with act as the first step
        /// on it.
        /// </summary>
        private void Open(int accId, int itemId, Action<fmCultivation> act, AccessionLookupMode mode = AccessionLookupMode.Default, Func<fmCultivation, bool> ready = null)
        {
            // The act step is queued before any step the test adds after Open. It therefore runs
            // first, on fmCultivation. The ready condition can hold it back until the form reaches
            // a given state.
            When(act, ready);
            m_show = () =>
            {
                // An item id of 0 is what the tests pass when no particular item is asked for. The
                // assertion fails the test if the lookup does not open the accession.
                Assert.True(fmCultivation.Instance(m_start).OpenAccession(accId, itemId, mode));
                // Blocks until fmCultivation closes. The queued steps all run on the timer inside
                // this call, usually ending with a tap on tbBack.
                FormHelper.ShowDialogEx(fmCultivation.Instance(m_start), m_start);
            };
        }

        /// <summary>Shows what Open prepared; every queued step must have run.</summary>
        private void Run()
        {
            m_show();
            // A step left queued means its form never appeared or never matched. The gathered
            // message titles are put into the failure text to show where the flow went.
            Assert.True(m_steps.Count == 0, "steps left; messages: " + string.Join(" | ", m_messages.ToArray()));
        }

        /// <summary>A saved Rosa canina accession with items in bed one, living.</summary>
        private static Accession NewAccession(int items)
        {
            // Builds a new accession with fixed taxon, provenance and type ids, and gives each
            // item the same place and status ids. Passing 0 items gives an accession without
            // items.
            Accession acc = Accession.NewAccession();
            acc.AssignTaxonDetails(new TaxonDetails(30, 20, 10, "Rosa canina"));
            acc.ProvenanceID = 60;
            acc.AccType = 61;
            for (int i = 0; i < items; i++)
            {
                Cultivation item = acc.Cultivations.AddNewCultivation(acc);
                item.PlaceId = 40;
                item.CultStatusId = 50;
            }
            acc.Save();
            // The accession is read back by id after Save, so the caller holds the stored state
            // including the assigned ids.
            return Accession.GetAccession(acc.AccId);
        }

        private static void Exec(string sql, params object[] values)
        {
            // Runs the SQL on the handheld database connection. Values are bound by position as
            // @p0, @p1 and so on, so Exec(sql, id) binds id to @p0.
            using (var cmd = new SqlCeCommand(sql, Database.IrisPdaConnection))
            {
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs test with the garden's map data (centre, azimuth/distance in metres, the datum, none by
        /// default) and two survey points, so fmCultivation has its map and GPS tabs; the code lists are
        /// read again before and after, as after fmMain's power-up.
        /// </summary>
        private void WithGardenMap(Action test, GeoDatumType datum = GeoDatumType.Unknown)
        {
            // Map row 7 with azimuth/distance on. The datum's enum value is stored as an int in
            // GeoDatum. Garden_CF is then pointed at this row.
            Exec("INSERT INTO GardenMap_CF (GardenMapID, MapType, CenterLatDD, CenterLongDD, MarkerTypeItem, MarkerTypeLoc, UseAzimDist, GeoDatum, CoordFormat) VALUES (7, 32, 55.7, 12.5, 1, 2, 1, @p0, 0)", (int)datum);
            Exec("UPDATE Garden_CF SET GardenMapID = 7");
            // Survey points 90 and 91. The azimuth test picks 91 by value and expects results
            // around its coordinates.
            Exec("INSERT INTO CultPlace_CF (PlaceId, PlaceCode, PlaceName, PlaceCodeTree, PlaceKindType, CoordLatDD, CoordLongDD) VALUES (90, 'S1', 'Survey one', 'S1', 1, 55.6, 12.4)");
            Exec("INSERT INTO CultPlace_CF (PlaceId, PlaceCode, PlaceName, PlaceCodeTree, PlaceKindType, CoordLatDD, CoordLongDD) VALUES (91, 'S2', 'Survey two', 'S2', 1, 55.7, 12.5)");
            // The cached screens and code lists read the map data when they are built, so they are
            // dropped before the test and again after the rows go.
            ReloadCodeLists();
            try
            {
                test();
            }
            finally
            {
                // The cleanup sits in the finally block, so a failing test still removes the map
                // and survey points and later tests start without them.
                Exec("DELETE FROM CultPlace_CF WHERE PlaceId IN (90, 91)");
                Exec("UPDATE Garden_CF SET GardenMapID = NULL");
                Exec("DELETE FROM GardenMap_CF");
                ReloadCodeLists();
            }
        }

        private static void ReloadCodeLists()
        {
            // The shared screen instances and cached result sets are disposed. The rest are
            // reconnected, so the next use reads the code tables again.
            fmCultivation.DisposeInstance();
            dlgCalcCoordinates.DisposeInstance();
            CodeResultSets.DisposeInstances();
            fmAccession.ReconnectInstance();
            fmBrowse.ReconnectInstance();
            dlgLocation.ReconnectInstance();
        }


        [Fact]
        public void AccessionOpensOnTheAskedItemAndStepsThroughItsItems()
        {
            // Three items, so the asked item and the navigation through items can be told apart by
            // the tab caption.
            Accession acc = NewAccession(3);

            // status update mode opens the item's status list at once
            bool dropped = false;
            // StatusUpdate mode. The step waits until the status list is dropped down and records
            // that before closing it and leaving.
            Open(acc.AccId, acc.Cultivations[0].CultId, f =>
            {
                var status = Field<ItemAdvancedComboBox>(f, "dvcCultStatusId");
                dropped = status.DroppedDown;
                status.DroppedDown = false;
                Tap(f, "tbBack");
            }, AccessionLookupMode.StatusUpdate, f => Field<ItemAdvancedComboBox>(f, "dvcCultStatusId").DroppedDown);
            Run();
            Assert.True(dropped);

            var captions = new List<string>();
            bool priorShown = false, nextOnAccessionTab = true;
            string title = null;
            // The second item is asked for, so the first caption is expected to be "2/3".
            Open(acc.AccId, acc.Cultivations[1].CultId, f =>
            {
                captions.Add(ItemCaption(f));
                priorShown = Field<ToolbarItem>(f, "tbPrior").Visible;
                // Traced: 2/3, then next gives 3/3, next again wraps to 1/3, prior wraps back to
                // 3/3, and the scroll-down key gives 1/3. This matches the asserted list.
                Tap(f, "tbNext");
                captions.Add(ItemCaption(f));
                Tap(f, "tbNext");
                captions.Add(ItemCaption(f));
                Tap(f, "tbPrior");
                captions.Add(ItemCaption(f));
                HardwareKeys.Press(f, CustomKeyOperation.ScrollDown);
                captions.Add(ItemCaption(f));
                title = Field<Label>(f, "lblTaxonName").Text;
                // On the accession tab, tbNext is expected to be hidden.
                SetTab(f, 0);
                nextOnAccessionTab = Field<ToolbarItem>(f, "tbNext").Visible;
                Tap(f, "tbBack");
            });
            Run();
            Assert.Equal(new[] { "2/3", "3/3", "1/3", "3/3", "1/3" }, captions);
            Assert.True(priorShown);
            Assert.False(nextOnAccessionTab);
            Assert.Contains("Rosa canina", title);
            // Opening the accession is expected to add it to the OpenedCultivations list.
            Assert.Contains(OpenedCultivations.Instance, o => o.AccId == acc.AccId);
            Assert.Empty(m_messages);
        }

        [Fact]
        public void ItemEditsAreSavedAndDiscardedEditsAreNot()
        {
            Accession acc = NewAccession(1);
            // Status 51, height and comment are saved together. Status 52 is then picked without
            // saving, and answering "No" when leaving should drop it.
            Open(acc.AccId, acc.Cultivations[0].CultId, f =>
            {
                Select(f, "dvcCultStatusId", 51);
                TapItem(f, "dvcCultHeight");
                TapItem(f, "dvcCultComment");
                Tap(f, "tbSave");
                Select(f, "dvcCultStatusId", 52);
                Tap(f, "tbBack");
            });
            // Tapping height opens the calculator and tapping comment opens the text editor, in
            // that order. The steps are queued to match.
            Calculator("2.5");
            When<dlgTexteditor>(d => { Field<TextBox>(d, "edtText").Text = "Pruned"; Click(d, "btnOk"); });
            Answer(1); // save before closing? No
            Run();

            Cultivation item = Accession.GetAccession(acc.AccId).Cultivations[0];
            Assert.Equal(51, item.CultStatusId);
            Assert.Equal(2.5m, item.Height);
            Assert.Equal("Pruned", item.Comment);
            // The only box expected is the save prompt answered above.
            Assert.Single(m_messages);
        }

        /// <summary>dlgTaxon step: opens the genus and taps the taxon's button.</summary>
        private void PickTaxon(string genus, string taxon)
        {
            When<dlgTaxon>(d =>
            {
                // Each genus node carries a "Genus" value and each taxon node a "TaxonName" value.
                // The genus is expanded before its children are searched, and the first taxon with
                // a matching name gets a ButtonClick raised on the tree.
                var tree = Field<Renvaren.Controls.AdvancedTree.AdvancedTree>(d, "atGenus");
                foreach (Renvaren.Controls.AdvancedTree.Node g in tree.Nodes)
                    if ((string)g["Genus"] == genus)
                    {
                        g.Expand();
                        foreach (Renvaren.Controls.AdvancedTree.Node t in g.Nodes)
                            if ((string)t["TaxonName"] == taxon)
                            {
                                Raise(tree, "ButtonClick", new Renvaren.Controls.AdvancedTree.CellEventArgs(t));
                                return;
                            }
                    }
            });
        }

        [Fact]
        public void AccessionHeaderIsEditedWithTheTaxonPicker()
        {
            Accession acc = NewAccession(1);
            // synced without its provenance, which the save asks for
            Exec("UPDATE Accession_CF SET ProvenanceID = NULL WHERE AccId = @p0", acc.AccId);
            string title = null;
            bool openAfterFailedSave = false;
            // Item id 0. tbEdit opens fmAccession, which blocks inside this step until it closes.
            // Only then are the caption read and tbBack tapped, so the taxon name read here should
            // already be the new one.
            Open(acc.AccId, 0, f =>
            {
                Tap(f, "tbEdit");
                title = Field<Label>(f, "lblTaxonName").Text;
                Tap(f, "tbBack");
            });
            When<fmAccession>(f =>
            {
                // Tapping the taxon item opens dlgTaxon and tapping the comment opens the text
                // editor. PickTaxon and the text editor step are queued after this step in that
                // order.
                TapItem(f, "dvcTaxonName");
                TapItem(f, "dvcComment");
                Tap(f, "tbOk");
                openAfterFailedSave = f.Visible;
                // The provenance item is filled in by its shown text, then the save is tried
                // again.
                Field<Item>(f, "dvcProvenance").Text = "Wild";
                Tap(f, "tbOk");
            });
            PickTaxon("Malus", "Malus domestica");
            When<dlgTexteditor>(d => { Field<TextBox>(d, "edtText").Text = "From seed"; Click(d, "btnOk"); });
            Answer(0); // required values missing
            Run();

            Accession saved = Accession.GetAccession(acc.AccId);
            Assert.Equal("Malus domestica", saved.TaxonName);
            // 21 is the genus id the test expects for the chosen taxon.
            Assert.Equal(21, saved.GenusId);
            Assert.Equal("From seed", saved.Comment);
            Assert.Equal(60, saved.ProvenanceID);
            Assert.True(openAfterFailedSave);
            Assert.Contains("Malus domestica", title);
            Assert.Contains("Provenance", Assert.Single(m_messages));
        }

        [Fact]
        public void NewAccessionNeedsAFreeNumberAndItsRequiredFields()
        {
            string shown = null;
            // Here the taxon picker comes up before fmAccession, so its step is queued first. In
            // the header test the picker opens from inside fmAccession, so its step comes after.
            PickTaxon("Malus", "Malus domestica");
            When<fmAccession>(f =>
            {
                Field<Item>(f, "dvcAccYear").Text = "2020";
                // Number 5 in 2020 is expected to be taken already. The first OK shows the "number
                // in use" box, after which 77 is tried.
                Field<Item>(f, "dvcAccNoAbs").Text = "5";
                Tap(f, "tbOk");
                Field<Item>(f, "dvcAccNoAbs").Text = "77";
                Tap(f, "tbOk");
                // The second OK fails only on the provenance, since the taxon was already picked.
                // The third OK saves and opens fmCultivation on the new accession.
                Field<Item>(f, "dvcProvenance").Text = "Wild";
                Tap(f, "tbOk");
            });
            Answer(0); // number in use
            Answer(0); // required values missing
            int accId = 0;
            When<fmCultivation>(f =>
            {
                shown = Field<Label>(f, "lblTaxonName").Text;
                accId = Field<Accession>(f, "m_BoAccession").AccId;
                Tap(f, "tbBack");
            });

            // Called directly, not through Open and Run, so the check that all steps ran is done
            // by the assertion below.
            fmCultivation.AddNewAccession(m_start, false);

            Assert.Empty(m_steps);
            Assert.Equal(2, m_messages.Count);
            Assert.Contains("2020-5", m_messages[0]);
            Assert.Contains("Provenance", m_messages[1]);
            Assert.DoesNotContain("Taxon", m_messages[1]);
            Accession saved = Accession.GetAccession(accId);
            Assert.Equal("HBG 2020-77", saved.AccNoFull);
            Assert.Equal("Malus domestica", saved.TaxonName);
            Assert.Equal(60, saved.ProvenanceID);
            Assert.Contains("Malus domestica", shown);
        }

        [Fact]
        public void NewAccessionOpensFromTheLookupByItsNumber()
        {
            int added = 0, found = 0;
            // The step adds an accession through the lookup. The new-accession steps run nested
            // inside tbAdd, and afterwards the search opens the same number. Each opening of
            // fmCultivation takes one of the two steps queued below, in that order.
            When<fmBrowse>(f =>
            {
                Tap(f, "tbAdd");
                Field<Control>(f, "edtAccSearch").Text = "2023-12";
                Tap(f, "tbSearch");
                f.Close();
            });
            Answer(0); // add an accession? OK
            PickTaxon("Malus", "Malus domestica");
            When<fmAccession>(f =>
            {
                Field<Item>(f, "dvcAccYear").Text = "2023";
                Field<Item>(f, "dvcAccNoAbs").Text = "12";
                Field<Item>(f, "dvcProvenance").Text = "Wild";
                Tap(f, "tbOk");
            });
            When<fmCultivation>(f => { added = Field<Accession>(f, "m_BoAccession").AccId; Tap(f, "tbBack"); });
            When<fmCultivation>(f => { found = Field<Accession>(f, "m_BoAccession").AccId; Tap(f, "tbBack"); });

            fmBrowse.Instance(m_start).SearchDialog(m_start);
            // The lookup's shared instance is dropped so later tests build a fresh one.
            fmBrowse.DisposeInstance();

            Assert.Empty(m_steps);
            Assert.NotEqual(0, added);
            Assert.Equal(added, found);
        }

        [Fact]
        public void NewItemIsAddedAtTheChosenPlaceOnceItsRulesHold()
        {
            Accession acc = NewAccession(1);
            string caption = null;
            Open(acc.AccId, 0, f =>
            {
                // tbAdd asks whether to add an item and then opens dlgLocation, both nested in
                // this tap. The first save then fails on the missing status, and the save after
                // picking status 50 succeeds.
                Tap(f, "tbAdd");
                caption = ItemCaption(f);
                Tap(f, "tbSave");
                Select(f, "dvcCultStatusId", 50);
                Tap(f, "tbSave");
                Tap(f, "tbBack");
            });
            Answer(0); // add a new item?
            When<dlgLocation>(d =>
            {
                var list = Field<Renvaren.Controls.AdvancedList.AdvancedList>(d, "alLocations");
                // The place list is scanned for the row with PlaceId 41, which becomes the active
                // row before confirming.
                for (int i = 0; i < list.DataRows.Count; i++)
                    if ((int)list.DataRows[i]["PlaceId"] == 41)
                        list.ActiveRowIndex = i;
                Tap(d, "tbConfirm");
            });
            Answer(0); // broken rules
            Run();

            Assert.Equal("2/2", caption);
            // Index 1 is the broken-rules box. Index 0 is the add-item prompt.
            Assert.Contains("CultStatusId", m_messages[1]);
            Accession saved = Accession.GetAccession(acc.AccId);
            Assert.Equal(2, saved.Cultivations.Count);
            Assert.Equal("B2 Bed two", saved.Cultivations[1].PlaceName);
            Assert.Equal(50, saved.Cultivations[1].CultStatusId);
        }

        /// <summary>A 320x240 JPEG: red left quarter, blue rest.</summary>
        private static string Picture()
        {
            // A unique temporary path per call, so repeated calls and parallel runs do not
            // overwrite each other's files.
            string path = Path.Combine(Path.GetTempPath(), "iris-photo-" + Guid.NewGuid().ToString("N") + ".jpg");
            using (var bmp = new Bitmap(320, 240))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Blue);
                // The red quarter makes the picture lopsided.
                g.FillRectangle(Brushes.Red, 0, 0, 80, 240);
                bmp.Save(path, ImageFormat.Jpeg);
            }
            return path;
        }

        private static Size FullImageSize(TaxonImage photo)
        {
            // LoadImageFull writes the full image to TaxonImage.ImageFileName, and the size is
            // read from that file.
            Assert.True(photo.LoadImageFull());
            using (var bmp = new Bitmap(TaxonImage.ImageFileName))
                return bmp.Size;
        }

        /// <summary>The size of the accession's saved photo (ImageFull or ImageThumb) in TaxonImage_CF.</summary>
        private static Size SavedImageSize(int accId, string column)
        {
            // The column name is put into the SQL text, since only values can be parameters. The
            // accession id is bound as @p0.
            using (var cmd = new SqlCeCommand("SELECT " + column + " FROM TaxonImage_CF WHERE AccId = @p0", Database.IrisPdaConnection))
            {
                cmd.Parameters.AddWithValue("@p0", accId);
                // Reads the first row's blob and decodes it as a bitmap to get its size.
                using (var bmp = new Bitmap(new MemoryStream((byte[])cmd.ExecuteScalar())))
                    return bmp.Size;
            }
        }

        [Fact]
        public void PhotosFromCameraAndFileAreSavedWithTheAccession()
        {
            Accession acc = NewAccession(1);
            string picture = Picture();
            int buttons = 0;
            Open(acc.AccId, 0, f =>
            {
                // Tab 2 holds the photo panel and its toolbar items.
                SetTab(f, 2);
                Tap(f, "tbPhoto");
                // Counted after the first photo is confirmed. A single thumbnail button is
                // expected.
                buttons = Field<Panel>(f, "pnlPhotos").Controls.Count;
                Tap(f, "tbImage");
                Tap(f, "tbSave");
                Tap(f, "tbBack");
            });
            // The camera picker opened by tbPhoto comes first, then fmImage for that photo. Then,
            // after the save prompt raised by tbImage, come the second picker and fmImage.
            PickFile(picture);
            When<fmImage>(d =>
            {
                Tap(d, "tbRotate");
                Field<TextBox>(d, "edtComment").Text = "North side";
                Field<Renvaren.Controls.NumericUpDown.NumericUpDown>(d, "edtStatusType").Value = 3;
                Tap(d, "tbConfirm");
            });
            Answer(0); // save before the next photo
            PickFile(picture);
            When<fmImage>(d => Tap(d, "tbConfirm"));
            Run();

            Assert.Equal(1, buttons);
            var photos = Accession.GetAccession(acc.AccId).Taxonimages;
            Assert.Equal(2, photos.Count);
            // The order of the saved photos is not assumed. The one with the comment is the
            // rotated one.
            TaxonImage first = photos[0].Comment == "North side" ? photos[0] : photos[1];
            TaxonImage second = first == photos[0] ? photos[1] : photos[0];
            Assert.Equal(3, first.StatusType);
            Size turned = FullImageSize(first), plain = FullImageSize(second);
            // The 320x240 picture turned by a quarter should come back taller than wide, while the
            // unrotated one stays wider than tall.
            Assert.True(turned.Height > turned.Width);
            Assert.True(plain.Width > plain.Height);
            Assert.NotEmpty(first.ImageThumb);
        }

        [Fact]
        public void PhotoIsCroppedBrightenedViewedAndRemoved()
        {
            Accession acc = NewAccession(1);
            // A stored photo is set up by hand: a 40x30 thumbnail, and the 320x240 picture copied
            // to the file that Save reads the full image from.
            TaxonImage photo = acc.Taxonimages.AddNew();
            photo.ImageType = "jpg";
            photo.AssignTempImageId();
            using (var thumb = new MemoryStream())
            {
                using (var bmp = new Bitmap(40, 30))
                    bmp.Save(thumb, ImageFormat.Jpeg);
                photo.ImageThumb = thumb.ToArray();
            }
            photo.ImageSize = 1;
            File.Copy(Picture(), TaxonImage.ImageFileName, true);
            acc.Save();
            Size cropped = Size.Empty, savedFull = Size.Empty, savedThumb = Size.Empty;
            string comment = null;
            bool cropInView = true;
            int buttons = -1;
            Open(acc.AccId, 0, f =>
            {
                SetTab(f, 2);
                // a tap on the thumbnail sets the photo its menu acts on (btnPhoto_Click)
                typeof(fmCultivation).GetField("m_SelectedImageid", BindingFlags.Instance | BindingFlags.NonPublic)
                    .SetValue(f, Convert.ToInt32(Field<Panel>(f, "pnlPhotos").Controls[0].Tag));
                Tap(f, "tbSave");
                // Runs the fmImage editing step nested. The thumbnail is then read from the
                // in-memory accession before viewing and removing.
                Field<MenuItem>(f, "mnuPhotoEdit").PerformClick();
                using (var bmp = new Bitmap(new MemoryStream(Field<Accession>(f, "m_BoAccession").Taxonimages[0].ImageThumb)))
                {
                    cropped = bmp.Size;
                }
                Field<MenuItem>(f, "mnuPhotoView").PerformClick();
                Field<MenuItem>(f, "mnuPhotoRemove").PerformClick();
                buttons = Field<Panel>(f, "pnlPhotos").Controls.Count;
                Tap(f, "tbSave");
                Tap(f, "tbBack");
            });
            When<fmImage>(d =>
            {
                // Crops, then brightens to 150 through the control's Value property found by
                // reflection, then sets a comment. Each stage is confirmed separately.
                Tap(d, "tbCrop");
                Tap(d, "tbConfirm");
                Tap(d, "tbEditPhoto");
                Control brightness = Field<Control>(d, "cbBrightness");
                brightness.GetType().GetProperty("Value").SetValue(brightness, 150);
                Tap(d, "tbConfirm");
                Field<TextBox>(d, "edtComment").Text = "Cropped";
                Tap(d, "tbConfirm");
            });
            Answer(0); // save before viewing
            When<fmImage>(d =>
            {
                // In view mode the crop item is expected to be hidden. The saved comment and image
                // sizes are read while the viewer is still open, after the save prompt answered
                // above.
                cropInView = Field<ToolbarItem>(d, "tbCrop").Visible;
                TaxonImage saved = Accession.GetAccession(acc.AccId).Taxonimages[0];
                comment = saved.Comment;
                savedFull = SavedImageSize(acc.AccId, "ImageFull");
                savedThumb = SavedImageSize(acc.AccId, "ImageThumb");
                Tap(d, "tbConfirm");
            });
            Answer(0); // remove the photo? Yes
            Run();

            Assert.Equal("Cropped", comment);
            Assert.Equal(cropped.Width, cropped.Height);
            // the cropped photo was saved: 320x240 and 40x30 before
            Assert.Equal(savedFull.Width, savedFull.Height);
            Assert.Equal(cropped, savedThumb);
            Assert.False(cropInView);
            Assert.Equal(0, buttons);
            Assert.Empty(Accession.GetAccession(acc.AccId).Taxonimages);
        }

        [Fact]
        public void CoordinatesAreKeyedInOnTheGpsTab()
        {
            WithGardenMap(() =>
            {
                Accession acc = NewAccession(1);
                Open(acc.AccId, acc.Cultivations[0].CultId, f =>
                {
                    // Tab 4. The latitude, longitude and altitude buttons each open a calculator,
                    // answered in that order by the three steps below.
                    SetTab(f, 4);
                    Click(f, "btnEditLat");
                    Click(f, "btnEditLong");
                    Click(f, "btnEditAltitude");
                    Tap(f, "tbBack");
                });
                Calculator("55.7");
                Calculator("12.5");
                Calculator("14");
                Answer(0); // save? Yes
                Run();

                Cultivation saved = Accession.GetAccession(acc.AccId).Cultivations[0];
                Assert.Equal(55.7, saved.CoordLatDD.Value, 6);
                Assert.Equal(12.5, saved.CoordLongDD.Value, 6);
                Assert.Equal(14, (double)saved.AltitudeSafe, 3);
                // the garden's x/y in ED50: 65 m north and 77 m east of the WGS84 point
                Assert.Equal(55.700590, saved.XCoord.Value, 6);
                Assert.Equal(12.501222, saved.YCoord.Value, 6);
            }, GeoDatumType.ED50);
        }

        [Fact]
        public void GardenCoordinatesInED50AreReadAsWGS84()
        {
            // as an item reads its x/y: 55.7N 12.5E in ED50 lie 65 m south and 77 m west in WGS84
            var format = pda::Pellavo.Data.Rules.CoordFormatType.Unknown;
            double[] wgs84 = pda::Pellavo.Data.Rules.GeoCoord.Convert2DecDeg("55.7", "12.5", GeoDatumType.ED50, ref format);
            // Worked in the other direction from the GPS-tab test: the same 55.7/12.5 read as ED50
            // lands at 55.699410, 12.498778 in WGS84.
            Assert.Equal(55.699410, wgs84[0], 6);
            Assert.Equal(12.498778, wgs84[1], 6);
        }

        [Fact]
        public void AzimuthAndDistanceFromTheChosenSurveyPointGiveTheCoordinates()
        {
            WithGardenMap(() =>
            {
                Accession acc = NewAccession(1);
                Cultivation item = null;
                decimal lat = 0;
                Open(acc.AccId, acc.Cultivations[0].CultId, f =>
                {
                    SetTab(f, 4);
                    // Opens dlgCalcCoordinates nested. The live item and the latitude box are read
                    // after it closes.
                    Tap(f, "tbCalcAzimuth");
                    item = CurrentItem(f);
                    lat = Field<Renvaren.Controls.NumericUpDown.NumericUpDown>(f, "edtCoordLatDD").Value;
                    Tap(f, "tbBack");
                });
                When<dlgCalcCoordinates>(d =>
                {
                    var places = Field<Renvaren.Controls.AdvancedComboBox.TouchComboBox>(d, "cboPlaceId");
                    // Each of these opens a calculator: azimuth 90 first, then distance 1000.
                    // Survey point 91 is then chosen before calculating.
                    Click(d, "edtAzimuth");
                    Click(d, "edtDistance");
                    places.SelectedValue = 91;
                    Click(d, "btnCalculate");
                    Tap(d, "tbOk");
                });
                Calculator("90");
                Calculator("1000");
                Answer(1); // save? No
                Run();

                Assert.Equal(55.7, (double)lat, 3);
                // 1000 m due east of survey point two (55.7N 12.5E)
                Assert.Equal(55.7, item.CoordLatDD.Value, 3);
                // Worked: cos 55.7° ≈ 0.5635, so 1000 m east is 1000 / (111320 × 0.5635) ≈
                // 0.01594° of longitude, giving about 12.5159.
                Assert.Equal(12.5 + 1000 / (111320 * Math.Cos(55.7 * Math.PI / 180)), item.CoordLongDD.Value, 3);
            });
        }

        [Fact]
        public void AccessionAndItemAreAddedToATask()
        {
            Accession acc = NewAccession(1);
            var tasks = new Dictionary<bool, CollEvent>();
            // An accession-kind task used only for the accession without items, below.
            CollEvent water = CollEvent.NewEvent(EventKind.Task);
            water.EventName = "Water";
            water.EventEntryKind = (int)pda::Pellavo.Data.Rules.EventEntryKind.Accession;
            water.Save();
            // Two tasks, keyed by whether they take an item (true) or the whole accession (false).
            foreach (bool item in new[] { false, true })
            {
                CollEvent task = CollEvent.NewEvent(EventKind.Task);
                task.EventName = item ? "Check labels" : "Prune";
                task.EventEntryKind = (int)(item ? pda::Pellavo.Data.Rules.EventEntryKind.Item : pda::Pellavo.Data.Rules.EventEntryKind.Accession);
                task.Save();
                tasks[item] = task;
            }
            // Each pass opens dlgAddToCollEvent once, choosing the matching radio button and task
            // and a comment that tells the entries apart.
            foreach (bool item in new[] { false, true })
            {
                Open(acc.AccId, acc.Cultivations[0].CultId, f =>
                {
                    Tap(f, "tbAddToTask");
                    Tap(f, "tbBack");
                });
                When<dlgAddToCollEvent>(d =>
                {
                    Field<RadioButton>(d, item ? "rbAddAccessionItem" : "rbAddAccession").Checked = true;
                    Field<Renvaren.Controls.AdvancedComboBox.TouchComboBox>(d, "cboEvent").SelectedValue = tasks[item].EventID;
                    Field<TextBox>(d, "edtComment").Text = item ? "item" : "whole";
                    Tap(d, "tbSave");
                });
                Run();
            }
            // the dialog is kept with the item option checked; an accession without items has only itself to add
            Accession bare = NewAccession(0);
            Open(bare.AccId, 0, f =>
            {
                Tap(f, "tbAddToTask");
                Tap(f, "tbBack");
            });
            When<dlgAddToCollEvent>(d =>
            {
                Field<Renvaren.Controls.AdvancedComboBox.TouchComboBox>(d, "cboEvent").SelectedValue = water.EventID;
                Tap(d, "tbSave");
            });
            Run();

            // Each task is expected to hold exactly one entry. The accession task's entry points
            // at the accession and the item task's entry at the item.
            Assert.Equal(bare.AccId, Assert.Single(CollEvent.GetEvent(water.EventID).EventEntries).ObjectID);
            CollEventEntry whole = Assert.Single(CollEvent.GetEvent(tasks[false].EventID).EventEntries);
            CollEventEntry one = Assert.Single(CollEvent.GetEvent(tasks[true].EventID).EventEntries);
            Assert.Equal("whole", whole.Comment);
            Assert.Equal(acc.AccId, whole.ObjectID);
            Assert.Equal("item", one.Comment);
            Assert.Equal(acc.Cultivations[0].CultId, one.ItemID);
            Assert.Empty(m_messages);
        }

        [Fact]
        public void PlantMapShowsTheItemsAndAPlantIsMovedOnIt()
        {
            WithGardenMap(() =>
            {
                Accession acc = NewAccession(2);
                // Coordinates are set directly, so that both items, the first one only, and a
                // neighbour's item lie close together on the map.
                Exec("UPDATE Cultivation_CF SET CoordLatDD = 55.70001, CoordLongDD = 12.50001 WHERE CultId = @p0", acc.Cultivations[0].CultId);
                Accession neighbour = NewAccession(1);
                Exec("UPDATE Cultivation_CF SET CoordLatDD = 55.70002, CoordLongDD = 12.50002 WHERE CultId = @p0", neighbour.Cultivations[0].CultId);
                int planted = 0;
                object current = null;
                double? lat = null, lng = null;
                Cultivation item = null;
                var nearby = new List<object>();
                // EditMapByPanning is static, so its value is kept here and put back in the
                // finally block for later tests. It is turned off for this run.
                bool wasPanning = fmCultivation.EditMapByPanning;
                fmCultivation.EditMapByPanning = false;
                Open(acc.AccId, acc.Cultivations[0].CultId, f =>
                {
                    SetTab(f, 3);
                    Control map = Field<Control>(f, "gMap");
                    // Only visible markers in the planting layer are counted. One is expected,
                    // since only the first item has coordinates.
                    foreach (GMap.NET.WindowsForms.GMapMarker m in Field<GMap.NET.WindowsForms.GMapOverlay>(map, "m_LayerPlanting").Markers)
                        if (m.IsVisible)
                            planted++;
                    current = Field<GMap.NET.WindowsForms.GMapMarker>(map, "m_MarkerCurrent").Tag;
                    Tap(f, "tbShowMarkersnearby");
                    foreach (GMap.NET.WindowsForms.GMapMarker m in Field<GMap.NET.WindowsForms.GMapOverlay>(map, "m_LayerPlantingInArea").Markers)
                        if (m.IsVisible)
                            nearby.Add(m.Tag);
                    Tap(f, "tbHideMarkersnearby");
                    Tap(f, "tbEditmapmarker");
                    // Two moves north in edit mode. The edit position is then read from the map's
                    // EditPosition property before committing it.
                    Click(f, "btnMapMoveNorth");
                    Click(f, "btnMapMoveNorth");
                    var moved = (GMap.NET.PointLatLng)map.GetType().GetProperty("EditPosition").GetValue(map);
                    lat = moved.Lat;
                    lng = moved.Lng;
                    Tap(f, "tbCommitedit");
                    item = CurrentItem(f);
                    SetTab(f, 1);
                    Tap(f, "tbBack");
                });
                // "No" discards the move in the database. The asserts below read the live item
                // returned by CurrentItem.
                Answer(1); // save? No
                try
                {
                    Run();
                }
                finally
                {
                    fmCultivation.EditMapByPanning = wasPanning;
                }

                Assert.Equal(1, planted);
                Assert.Equal(acc.Cultivations[0].CultId, current);
                Assert.Contains(neighbour.Cultivations[0].CultId, nearby);
                // the cross went two steps of 1 m north (precision 3)
                Assert.Equal(55.70003, lat.Value, 6);
                Assert.Equal(12.50001, lng.Value, 6);
                Assert.Equal(55.70003, item.CoordLatDD.Value, 6);
                Assert.Equal(12.50001, item.CoordLongDD.Value, 6);
            });
        }

        [Fact]
        public void GpsFixIsWrittenIntoTheItem()
        {
            // A file with one fix line, whose path is handed over in IRIS_GPS_FIXES. The finally
            // block clears the variable so later tests see no fixes.
            string fixes = Path.Combine(Path.GetTempPath(), "iris-gps-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(fixes, "55.71 12.52 9.5 6 8 1.2\n");
            Environment.SetEnvironmentVariable("IRIS_GPS_FIXES", fixes);
            try
            {
                WithGardenMap(() =>
                {
                    Accession acc = NewAccession(1);
                    Open(acc.AccId, acc.Cultivations[0].CultId, f =>
                    {
                        SetTab(f, 4);
                        Click(f, "btnStartStopGps");
                        var lat = Field<Renvaren.Controls.NumericUpDown.NumericUpDown>(f, "edtGPSLat");
                        // Pumps messages for up to 60 s until the latitude box is no longer 0,
                        // that is, until a fix has arrived, and then accepts it.
                        for (DateTime end = DateTime.Now.AddSeconds(60); lat.Value == 0 && DateTime.Now < end; )
                            Application.DoEvents();
                        Click(f, "btnGpsAccept");
                        Click(f, "btnStartStopGps");
                        Tap(f, "tbBack");
                    });
                    // the device's power timeouts are read from its registry without an error box
                    Answer(0); // save? Yes
                    Run();
                    Assert.Single(m_messages);

                    // saved with the garden map's datum unset (read as WGS84)
                    Cultivation saved = Accession.GetAccession(acc.AccId).Cultivations[0];
                    Assert.Equal(55.71, saved.CoordLatDD.Value, 6);
                    Assert.Equal(12.52, saved.CoordLongDD.Value, 6);
                    Assert.Equal(9.5, (double)saved.AltitudeSafe, 3);
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("IRIS_GPS_FIXES", null);
            }
        }

        [Fact]
        public void GuestSeesTheAccessionReadOnly()
        {
            Accession acc = NewAccession(1);
            // Logs on as Guest for this test only. The finally block logs back on as the fixture's
            // default user, so later tests are not left read-only.
            m_db.Logon("Guest");
            try
            {
                bool editable = true, add = true, edit = true, removePhoto = true;
                Open(acc.AccId, acc.Cultivations[0].CultId, f =>
                {
                    editable = Field<DetailView>(f, "dvCultivation").Enabled;
                    add = Field<ToolbarItem>(f, "tbAdd").Enabled;
                    removePhoto = Field<MenuItem>(f, "mnuPhotoRemove").Enabled;
                    // A tap on a value item while read-only is expected to open no calculator,
                    // which the empty m_messages and the empty queue after Run confirm.
                    TapItem(f, "dvcCultHeight");
                    SetTab(f, 0);
                    edit = Field<ToolbarItem>(f, "tbEdit").Visible;
                    Tap(f, "tbBack");
                });
                Run();
                Assert.False(editable);
                Assert.False(add);
                Assert.False(removePhoto);
                Assert.False(edit);
                Assert.Empty(m_messages);
            }
            finally
            {
                m_db.Logon();
            }
        }
    }
}
