/*
 * Drives the search screen of the handheld app through reflection in xUnit tests. The constructor
 * logs on, adds a garden map and coordinates for item 101, swaps every photo thumbnail for a tiny
 * PNG and starts a 50 ms timer, and Dispose undoes each of these steps. Each test queues steps
 * with When or Answer and then calls Browse, whose modal SearchDialog call blocks while Tick picks
 * the topmost shown modal form. Tick then runs the first step that accepts that form, or else
 * records and closes an fmCultivation or cancels a popup box. The step list, the opened and
 * answered lists, the deadline, the closing flag and any caught error are shared between Tick, the
 * steps and the assertions that follow Browse.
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
using Renvaren.Controls.AdvancedList;
using Renvaren.Controls.AdvancedTree;
using Xunit;

namespace Iris.Tests
{
    /// <summary>
    /// IrisPda's search screen fmBrowse, opened as fmMain opens it after the logon calls, on the
    /// fixture's two accessions HBG 2020-5 (item 101, placed on the garden map) and HBG 2020-6 (item 102),
    /// both Rosa canina. The screens are kept between visits, as in a session, and build their maps. A timer
    /// drives the modal forms: it runs the queued steps, notes and closes each fmCultivation that opens
    /// (as accession/item) and notes and cancels message boxes no step answers. A form is driven once it
    /// is shown (its Load and Shown have run); a minute without a step closes it and fails the test.
    /// </summary>
    [Collection("IrisPda database")]
    public class BrowseScreenTests : IDisposable
    {
        /// <summary>
        /// Lets the reflection helpers reach private and static members. Get and Call add
        /// DeclaredOnly, so each level of the type hierarchy is searched on its own as they walk up
        /// the base types.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Owner passed to the search screen. Tick skips it when looking for the form to drive, so
        /// no step or default handling ever closes it.
        /// </summary>
        private readonly Form m_start = new Form();
        /// <summary>
        /// Ticks on the UI thread while a modal loop pumps messages. A step that blocks in a
        /// further modal form relies on the nested timer that When creates.
        /// </summary>
        private readonly Timer m_timer = new Timer { Interval = 50 };
        /// <summary>
        /// Pending steps in queue order. Tick offers the top form to each step in turn, and the
        /// first one that accepts removes itself, so Browse expects the list to be empty
        /// afterwards.
        /// </summary>
        private readonly List<Func<Form, bool>> m_steps = new List<Func<Form, bool>>();
        /// <summary>
        /// Holds one entry per fmCultivation that Tick recorded, as "AccNoFull/CultId", with 0 when
        /// no item is current. The tests compare its exact order.
        /// </summary>
        private readonly List<string> m_opened = new List<string>();
        /// <summary>
        /// Holds the titles of the message boxes that Answer steps handled, in the order they were
        /// answered.
        /// </summary>
        private readonly List<string> m_answered = new List<string>();
        /// <summary>
        /// Keeps the first failure from a step or a timeout. Browse rethrows it after the modal
        /// call returns, so the failure surfaces in the test body rather than inside the timer
        /// callback.
        /// </summary>
        private Exception m_error;
        /// <summary>
        /// True from the moment an fmCultivation is recorded until its FormClosed fires. It keeps a
        /// repeated close request from recording the same form twice.
        /// </summary>
        private bool m_closing;
        /// <summary>
        /// Reset by Browse and by each step that runs. If a shown form is still open past this
        /// time, Tick stores a TimeoutException and closes the form.
        /// </summary>
        private DateTime m_deadline;
        /// <summary>
        /// Holds the original thumbnail bytes per ImageId. They are read before being overwritten
        /// and are written back in Dispose.
        /// </summary>
        private readonly Dictionary<int, byte[]> m_thumbs = new Dictionary<int, byte[]>();

        public BrowseScreenTests(PdaDatabaseFixture fixture)
        {
            // fmMain.DoLogin
            Database.Connect();
            fixture.Logon();
            // Each test starts with an empty, persisted history of opened records, which the
            // history test counts exactly.
            OpenedCultivations.Instance.Clear();
            OpenedCultivations.Save();
            // the one-time warning about missing map data has been seen
            Settings.Instance.WarningMissingGardenMapInfo = true;
            // Creates map 2 with a centre near the coordinates given to item 101 only. The map
            // test expects one visible marker and a missing-coordinates tip for the other item.
            Sql("INSERT INTO GardenMap_CF (GardenMapID, MapType, CenterLatDD, CenterLongDD, MarkerTypeItem, MarkerTypeLoc) VALUES (2, 32, 59.9, 10.7, 0, 0)");
            Sql("UPDATE Garden_CF SET GardenMapID = 2");
            Sql("UPDATE Cultivation_CF SET CoordLatDD = 59.91, CoordLongDD = 10.72 WHERE CultId = 101");
            // Cached code sets and both screens are dropped, so they are rebuilt from the rows
            // just changed.
            CodeResultSets.DisposeInstances();
            fmBrowse.DisposeInstance();
            fmCultivation.DisposeInstance();
            Settings.Instance.MapSupport = "Supported";
            // the fixture's photos hold no picture, and fmCultivation shows their thumbnails
            using (var thumb = new Bitmap(8, 8))
            using (var png = new MemoryStream())
            {
                // One PNG is written once. Each ImageId then gets its own copy of the bytes
                // through ToArray.
                thumb.Save(png, ImageFormat.Png);
                // The originals are read before SetThumbs overwrites them, so that Dispose can
                // restore them.
                using (var cmd = new SqlCeCommand("SELECT ImageId, ImageThumb FROM TaxonImage_CF", Database.IrisPdaConnection))
                using (SqlCeDataReader reader = cmd.ExecuteReader())
                    while (reader.Read())
                        m_thumbs[reader.GetInt32(0)] = (byte[])reader[1];
                SetThumbs(id => png.ToArray());
            }
            // Mono's file dialog (camera stand-in) needs the desktop folder
            FileDialogs.MakeDesktop();
            // The timer starts only after all data is in place. It does nothing until a modal form
            // has been shown.
            m_timer.Tick += Tick;
            m_timer.Start();
        }

        public void Dispose()
        {
            // Disposing the timer stops it first, so no tick runs against forms that are being
            // disposed.
            m_timer.Dispose();
            // Writes back the bytes recorded in the constructor for each ImageId.
            SetThumbs(id => m_thumbs[id]);
            fmBrowse.DisposeInstance();
            fmCultivation.DisposeInstance();
            // Undoes the constructor's map changes in reverse order: first the coordinates, then
            // the garden's map link, then the map row itself.
            Sql("UPDATE Cultivation_CF SET CoordLatDD = NULL, CoordLongDD = NULL WHERE CultId = 101");
            Sql("UPDATE Garden_CF SET GardenMapID = NULL");
            Sql("DELETE FROM GardenMap_CF WHERE GardenMapID = 2");
            CodeResultSets.DisposeInstances();
            OpenedCultivations.Instance.Clear();
            OpenedCultivations.Save();
            Settings.DisposeInstance();
            m_start.Dispose();
        }

        /// <summary>
        /// Finds the form to drive and enforces the deadline on it. It then offers the form to the
        /// queued steps, and only if none accepts does it apply the default handling.
        /// </summary>
        private void Tick(object sender, EventArgs e)
        {
            Form top = null;
            var forms = new List<Form>();
            foreach (Form form in Application.OpenForms)
                forms.Add(form);
            // The last shown modal form in the list wins. For example, with a message box opened
            // over fmCultivation over fmBrowse, the box is driven first.
            foreach (Form form in forms)
                if (form != m_start && Shown(form))
                    top = form;
            // No shown modal form exists yet, either because one is still loading or because the
            // test is between dialogs, so this tick does nothing.
            if (top == null)
                return;
            if (DateTime.Now > m_deadline)
            {
                // The ?? keeps an earlier step failure as the reported cause instead of the
                // timeout.
                m_error = m_error ?? new TimeoutException(top.GetType().Name + " left open, " + m_steps.Count + " steps left");
                top.Close();
                return;
            }
            try
            {
                // The loop walks a copy because an accepting step removes itself from m_steps. At
                // most one step runs per tick, and returning skips the default handling for that
                // form on this tick.
                foreach (Func<Form, bool> step in m_steps.ToArray())
                    if (step(top))
                        return;
                // When a step has acted on an fmCultivation and left it open, a later tick finds
                // no matching step and lands here. That is how such a form still gets recorded and
                // closed.
                if (top is fmCultivation)
                {
                    object accession = Get(top, "m_BoAccession");
                    // Current is null when the form shows no item, and the form is then recorded
                    // with 0.
                    object item = ((BindingSource)Get(top, "m_bsCultivation")).Current;
                    // a close asked before the dialog's modal loop runs is lost (Mono) and is asked
                    // again on the next tick: the opening is noted once, until the form has closed
                    if (!m_closing)
                    {
                        // For accession HBG 2020-5 with item 101, this records "HBG 2020-5/101".
                        m_opened.Add(Get(accession, "AccNoFull") + "/" + (item == null ? 0 : Get(item, "CultId")));
                        m_closing = true;
                        FormClosedEventHandler closed = null;
                        // The handler unhooks itself, so only the form it was attached to clears
                        // the flag.
                        closed = (o, e) => { m_closing = false; ((Form)o).FormClosed -= closed; };
                        top.FormClosed += closed;
                    }
                    // Close is requested on every tick until the form actually closes, while the
                    // flag keeps the recording to once.
                    top.Close();
                }
                else if (top is Renvaren.Controls.MessageBox.PopupMenuForm)
                    top.DialogResult = DialogResult.Cancel;
            }
            catch (Exception ex)
            {
                // The error is kept for Browse, and the form is closed so that the blocked modal
                // call can return.
                m_error = ex;
                top.Close();
            }
        }

        /// <summary>The next modal form of type T that is ready gets act (taken off the list first).</summary>
        private void When<T>(Action<T> act, Func<T, bool> ready = null) where T : Form
        {
            // The variable is declared before the lambda is assigned, so the lambda can refer to
            // itself when it removes itself from the list.
            Func<Form, bool> step = null;
            step = form =>
            {
                // A form of another type, or one not yet ready, is left for later steps or for the
                // default handling.
                if (!(form is T) || (ready != null && !ready((T)form)))
                    return false;
                // The step is removed before act runs, so a form that act opens cannot match this
                // same step again.
                m_steps.Remove(step);
                m_deadline = DateTime.Now.AddSeconds(60);
                // a busy timer does not tick again (Mono): the forms act opens get a timer of their own
                using (var nested = new Timer { Interval = 50 })
                {
                    nested.Tick += Tick;
                    nested.Start();
                    // act may block in a modal form of its own, and the nested timer drives that
                    // form meanwhile. Disposing the nested timer after act returns stops its
                    // ticks.
                    act((T)form);
                }
                return true;
            };
            m_steps.Add(step);
        }

        /// <summary>A modal form whose showing has ended (Mono raises Shown once Load has run).</summary>
        private static bool Shown(Form form)
        {
            // shown_raised is a private field on the Form class. A form that is visible and modal
            // but has not yet passed Shown is left alone.
            return form.Visible && form.Modal && Get<bool>(form, "shown_raised");
        }

        /// <summary>Opens the search screen as fmMain's search button does; act runs on it, then it closes.</summary>
        private void Browse(Action<fmBrowse> act, Func<fmBrowse, bool> ready = null)
        {
            // The step closes the screen after act, which ends SearchDialog's modal loop.
            When<fmBrowse>(f => { act(f); f.Close(); }, ready);
            m_deadline = DateTime.Now.AddSeconds(60);
            // Blocks until the screen closes. All steps and ticks run inside this call.
            fmBrowse.Instance(m_start).SearchDialog(m_start);
            if (m_error != null)
                throw new Exception("step failed", m_error);
            // Every queued step must have run, including the steps for nested forms and message
            // boxes.
            Assert.Empty(m_steps);
        }

        /// <summary>The next message box with this text gets the answer of its menu row.</summary>
        private void Answer(string text, int row)
        {
            When<Renvaren.Controls.MessageBox.PopupMenuForm>(f =>
            {
                m_answered.Add(Title(f));
                // row is passed as the menu row index, so row 0 picks the box's first entry.
                Call(f, "DoClickButtonIndex", (int?)row);
            }, f => Title(f) == text);
        }

        private static string Title(Form box)
        {
            return (string)Get(Get(box, "m_title"), "text");
        }

        /// <summary>
        /// Walks from the runtime type up through its base types and checks for a field and then a
        /// property of that exact name at each level. A private member of a base class is therefore
        /// found, and the first match going up the chain wins.
        /// </summary>
        private static object Get(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, Any | BindingFlags.DeclaredOnly);
                if (field != null)
                    return field.GetValue(o);
                PropertyInfo property = t.GetProperty(name, Any | BindingFlags.DeclaredOnly);
                if (property != null)
                    return property.GetValue(o, null);
            }
            throw new MissingMemberException(o.GetType().Name, name);
        }

        private static T Get<T>(object o, string name)
        {
            return (T)Get(o, name);
        }

        /// <summary>
        /// Matches only on the name, the argument count and the type of the first argument. A null
        /// first argument matches any method of that arity, and the first match found in the walk
        /// is invoked.
        /// </summary>
        private static object Call(object o, string name, params object[] args)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
                foreach (MethodInfo method in t.GetMethods(Any | BindingFlags.DeclaredOnly))
                    if (method.Name == name && method.GetParameters().Length == args.Length
                        && (args.Length == 0 || args[0] == null || method.GetParameters()[0].ParameterType.IsInstanceOfType(args[0])))
                        return method.Invoke(o, args);
            throw new MissingMethodException(o.GetType().Name, name);
        }

        private static string Resource(string name)
        {
            // Reads the app's own resource string through the static property of its resources
            // class. This lets the assertions compare against the same text that the screen shows.
            return (string)typeof(fmBrowse).Assembly.GetType("IrisPda.Properties.Resources").GetProperty(name, Any).GetValue(null, null);
        }

        /// <summary>The status tip as StatusTooltip shows a "caption!body" text.</summary>
        private static string Tip(string text)
        {
            // Only the first '!' splits the text, and only the body is trimmed. For example, "No
            // hits!  Try again" becomes "No hits", a newline, and "Try again". Text with no '!' is
            // returned unchanged.
            int split = text.IndexOf('!');
            return split < 0 ? text : text.Substring(0, split) + Environment.NewLine + text.Substring(split + 1).Trim();
        }

        private static string TipOf(fmBrowse f)
        {
            return Get<Label>(f, "tpStatus").Text;
        }

        /// <summary>A tap on a toolbar item.</summary>
        private static void Tap(fmBrowse f, string item)
        {
            // Finds the toolbar item's field by name and enters it at every index where that same
            // object appears. A field that is not on the toolbar is passed over without error.
            var toolbar = Get<Renvaren.Controls.CommonControls.ToolbarControl>(f, "mainToolbar");
            object ti = Get(f, item);
            for (int i = 0; i < toolbar.Items.Count; i++)
                if (toolbar.Items[i] == ti)
                    Call(toolbar, "EnterItem", i);
        }

        /// <summary>Taps on the lookup tab's number pad (keybSearch), key by key.</summary>
        private static void Type(fmBrowse f, string keys)
        {
            // Matches each character against the key texts of the active layout only. A character
            // that has no key is skipped.
            var pad = Get<Renvaren.Controls.Keyboard.CustomKeyboard>(f, "keybSearch");
            var layout = pad.KeyboardLayouts[pad.ActiveLayoutIndex];
            foreach (char key in keys)
                foreach (Renvaren.Controls.Keyboard.KeyDescriptor kd in layout.KeyDescriptors)
                    if (kd.KeyText == key.ToString())
                    {
                        // Each press is a mouse down and up two pixels inside the key's bounds.
                        var at = new MouseEventArgs(MouseButtons.Left, 1, kd.Bounds.X + 2, kd.Bounds.Y + 2, 0);
                        Call(pad, "OnMouseDown", at);
                        Call(pad, "OnMouseUp", at);
                    }
        }

        private static void SelectTab(fmBrowse f, int tab)
        {
            Get<Renvaren.Controls.CommonControls.TabControl>(f, "rtcMain").SelectedIndex = tab;
        }

        /// <summary>A tap on a result row's open button.</summary>
        private static void TapRow(fmBrowse f, string list, int row)
        {
            var al = Get<AdvancedList>(f, list);
            // Calls the form's own handler named list plus "_ButtonClick" with a cell event for
            // that row and no column.
            Call(f, list + "_ButtonClick", al, new Renvaren.Controls.AdvancedList.CellEventArgs(al.DataRows[row], row, null));
        }

        /// <summary>
        /// Runs one UPDATE per ImageId recorded in the constructor, using the bytes that thumb
        /// returns for that id.
        /// </summary>
        private void SetThumbs(Func<int, byte[]> thumb)
        {
            foreach (int id in m_thumbs.Keys)
                using (var cmd = new SqlCeCommand("UPDATE TaxonImage_CF SET ImageThumb = @t WHERE ImageId = @i", Database.IrisPdaConnection))
                {
                    cmd.Parameters.AddWithValue("@t", thumb(id));
                    cmd.Parameters.AddWithValue("@i", id);
                    cmd.ExecuteNonQuery();
                }
        }

        private static void Sql(string sql)
        {
            using (var cmd = new SqlCeCommand(sql, Database.IrisPdaConnection))
                cmd.ExecuteNonQuery();
        }

        [Fact]
        public void LookupCompletesTheYearFromThePadAndOpensTheAccession()
        {
            string typed = null;
            var planted = new List<object>();
            // the second accession of the visit shows its item on the map tab
            When<fmCultivation>(c =>
            {
                // Tab 3 is selected before the visible markers of the planting layer are read, and
                // the tag of each one is collected.
                Get<Renvaren.Controls.CommonControls.TabControl>(c, "rtcMain").SelectedIndex = 3;
                foreach (GMap.NET.WindowsForms.GMapMarker marker in Get<GMap.NET.WindowsForms.GMapOverlay>(Get(c, "gMap"), "LayerPlanting").Markers)
                    if (marker.IsVisible)
                        planted.Add(marker.Tag);
            }, c => (string)Get(Get(c, "m_BoAccession"), "AccNoFull") == "HBG 2020-5");
            Browse(f =>
            {
                Type(f, "2020-6");
                Tap(f, "tbSearch");
                Tap(f, "tbClear");
                // After a full search and a clear, only "20-5" is typed. The screen completes the
                // year, so the field reads "2020-5".
                Type(f, "20-5");
                typed = Get<Control>(f, "edtAccSearch").Text;
                Tap(f, "tbSearch");
            });
            Assert.Equal("2020-5", typed);
            // The 2020-6 form opened first does not match the step and falls to the default
            // handling. The 2020-5 form is recorded on the tick after its step has run.
            Assert.Equal(new[] { "HBG 2020-6/102", "HBG 2020-5/101" }, m_opened);
            // Only item 101 has coordinates, so only its tag appears as a visible marker.
            Assert.Equal(new object[] { 101 }, planted);
        }

        [Fact]
        public void LookupWithAWildcardListsSeveralHitsAndTipsWhenNothingIsFound()
        {
            string typed = null, several = null, none = null;
            int rows = 0, tab = 0;
            // the items carry their accession's AccIdent, which the fixture gives with the garden code
            Sql("UPDATE Cultivation_CF SET AccIdent = REPLACE(AccIdent, 'HBG ', '')");
            try
            {
                Browse(f =>
                {
                    // "2020*" reads back as "2020-*" because the dash is inserted after the year.
                    Type(f, "2020*");
                    typed = Get<Control>(f, "edtAccSearch").Text;
                    Tap(f, "tbSearch");
                    several = TipOf(f);
                    // Both accessions match, so the result list gets two rows and the screen
                    // switches to tab 1, with a tip that gives the count.
                    rows = Get<AdvancedList>(f, "alSearch").DataRows.Count;
                    tab = Get<Renvaren.Controls.CommonControls.TabControl>(f, "rtcMain").SelectedIndex;

                    SelectTab(f, 0);
                    Tap(f, "tbClear");
                    // "2021-9" matches no accession, so the tip should be the no-records text.
                    Type(f, "2021-9");
                    Tap(f, "tbSearch");
                    none = TipOf(f);
                });
                Assert.Equal("2020-*", typed);
            }
            finally
            {
                Sql("UPDATE Cultivation_CF SET AccIdent = 'HBG ' || AccIdent");
            }
            Assert.Equal(2, rows);
            Assert.Equal(1, tab);
            Assert.Equal(Tip(string.Format(Resource("ManyAccessionsFound"), 2)), several);
            Assert.Equal(Tip(Resource("NoRecordsFound")), none);
            // A lookup with several hits only lists them and opens none.
            Assert.Empty(m_opened);
        }

        [Fact]
        public void AdvancedSearchListsTheGenusAndOpensATappedRowAndTipsWhenTheFilterFindsNone()
        {
            var listed = new List<string>();
            string none = null;
            Browse(f =>
            {
                SelectTab(f, 1);
                var search = Get<Renvaren.Controls.DetailView.DetailView>(f, "dvSearch");
                ((Renvaren.Controls.AdvancedComboBox.AdvancedComboBox)search.Items[3].Control).SelectedValue = 20;
                Tap(f, "tbSearch");
                foreach (Row row in Get<AdvancedList>(f, "alSearch").DataRows)
                    listed.Add(row["ItemAccNoFull"] + " " + row["TaxonName"]);
                // Row 1 is HBG 2020-6, which gives the single entry "HBG 2020-6/102".
                TapRow(f, "alSearch", 1);

                Tap(f, "tbSearch");
                ((Renvaren.Controls.DetailView.ItemComboBox)search.Items[5]).Text = ActiveSearch.NotExisting.ToString();
                Tap(f, "tbSearch");
                none = TipOf(f);
            });
            Assert.Equal(new[] { "HBG 2020-5/1 Rosa canina", "HBG 2020-6/1 Rosa canina" }, listed);
            Assert.Equal(new[] { "HBG 2020-6/102" }, m_opened);
            Assert.Equal(Tip(Resource("NoRecordsFound")), none);
        }

        [Fact]
        public void ExplorerFindsTheGenusByLetterAndTextAndOpensTheItemLeaf()
        {
            // Adds two genera with accessions, one at each end of the alphabet, so the last genus
            // in the tree starts with Z.
            Sql("INSERT INTO Genus_CF (GenusId, Genus, FamilyId, HasAccessions) VALUES (90, 'Acer', 10, 1)");
            Sql("INSERT INTO Genus_CF (GenusId, Genus, FamilyId, HasAccessions) VALUES (91, 'Zelkova', 10, 1)");
            try
            {
                var genera = new List<string>();
                var leaves = new List<string>();
                string typedTo = null;
                char dragged = ' ';
                object leafItem = null;
                Browse(f =>
                {
                    SelectTab(f, 2);
                    var tree = Get<AdvancedTree>(f, "atGenus");
                    foreach (Node genus in tree.Nodes)
                        genera.Add(genus.StringData[1]);

                    // the letter bar follows the scroll bar dragged down to the last genus
                    var bar = Get<Renvaren.Controls.ScrollBar.LetterBar>(f, "ExplorerLetterBar");
                    var scroll = Get<Renvaren.Controls.ScrollBar.VScrollBar>(f, "ExplorerScrollbar");
                    // The value is five sixths of Maximum. IndexToLetter turns the bar's
                    // highlighted index into its letter, which is expected to be 'Z'.
                    scroll.Value = scroll.Maximum * 5 / 6;
                    dragged = bar.IndexToLetter(Get<int>(bar, "highlighted"));

                    // Text typed into the genus search box moves the tree's selection to the
                    // matching genus, which should be Rosa.
                    Get<TextBox>(f, "edtGenusSearch").Text = "Ros";
                    Node rosa = tree.SelectedNode;
                    typedTo = rosa.StringData[1];
                    rosa.Expand();
                    // Expanding the genus and then its first taxon loads the item leaves. Leaf 1
                    // holds CultId 102, which the button handler opens.
                    Node taxon = rosa.Nodes[0];
                    taxon.Expand();
                    foreach (Node leaf in taxon.Nodes)
                        leaves.Add(leaf.StringData[0]);
                    leafItem = taxon.Nodes[1]["CultId"];
                    Call(f, "atGenus_ButtonClick", tree, new Renvaren.Controls.AdvancedTree.CellEventArgs(taxon.Nodes[1]));
                });
                Assert.Contains("Rosa", genera);
                Assert.Equal('Z', dragged);
                Assert.Equal("Rosa", typedTo);
                Assert.Equal(new[] { "HBG 2020-5/1", "HBG 2020-6/1" }, leaves);
                Assert.Equal(102, Convert.ToInt32(leafItem));
                Assert.Equal(new[] { "HBG 2020-6/102" }, m_opened);
            }
            finally
            {
                Sql("DELETE FROM Genus_CF WHERE GenusId IN (90, 91)");
                // Cached code sets are dropped, so the removed genera are not reused by later
                // tests.
                CodeResultSets.DisposeInstances();
            }
        }

        [Fact]
        public void HistoryListsOpenedRecordsOpensOneAndClears()
        {
            int listed = 0, left = -1;
            // Queued before Browse, so the confirmation box raised by ClearActiveTab is answered
            // with its first row.
            Answer(Resource("ConfirmClearHistoryText"), 0);
            Browse(f =>
            {
                // Each of the two lookups opens an accession, and every opened record enters the
                // history.
                Type(f, "2020-5");
                Tap(f, "tbSearch");
                Tap(f, "tbClear");
                Type(f, "2020-6");
                Tap(f, "tbSearch");
                SelectTab(f, 4);
                var history = Get<AdvancedList>(f, "alHistory");
                listed = history.DataRows.Count;
                // Row 0 reopens 2020-6 and row 1 reopens 2020-5, so the most recently opened
                // record is listed first.
                TapRow(f, "alHistory", 0);
                TapRow(f, "alHistory", 1);
                // the history tab hides tbClear; this is what it runs
                Call(f, "ClearActiveTab");
                // Read after the confirmed clear, so the list is expected to be empty.
                left = history.DataRows.Count;
            });
            Assert.Equal(2, listed);
            Assert.Equal(new[] { "HBG 2020-5/101", "HBG 2020-6/102", "HBG 2020-6/102", "HBG 2020-5/101" }, m_opened);
            Assert.Equal(0, left);
        }

        [Fact]
        public void MapShowsTheResultsHighlightsOnTheFirstTapAndOpensOnTheSecond()
        {
            int markers = 0, tab = 0, again = 0, rowAfterScrollDown = -1, rowAfterPrev = -1;
            string warning = null;
            bool highlighted = false;
            int openedAfterFirstTap = -1;
            // Sets the same genus filter as the advanced search, taps the map button and counts
            // the visible planting markers. Item 101 is the only one with coordinates, so the
            // count should be 1.
            Func<fmBrowse, int> showMap = f =>
            {
                SelectTab(f, 1);
                var search = Get<Renvaren.Controls.DetailView.DetailView>(f, "dvSearch");
                ((Renvaren.Controls.AdvancedComboBox.AdvancedComboBox)search.Items[3].Control).SelectedValue = 20;
                Tap(f, "tbOpenmap");
                int shown = 0;
                foreach (GMap.NET.WindowsForms.GMapMarker marker in Get<IrisSearchMapControl>(f, "gMap").LayerPlanting.Markers)
                    if (marker.IsVisible)
                        shown++;
                return shown;
            };
            Browse(f =>
            {
                markers = showMap(f);
                tab = Get<Renvaren.Controls.CommonControls.TabControl>(f, "rtcMain").SelectedIndex;
                warning = TipOf(f);
                // The first tap on a row only highlights item 101's marker, and
                // openedAfterFirstTap confirms that nothing opened. The second tap on the same row
                // opens the item.
                TapRow(f, "alSearchMap", 0);
                highlighted = Get<IrisSearchMapControl>(f, "gMap").IsHighlighted(101);
                openedAfterFirstTap = m_opened.Count;
                TapRow(f, "alSearchMap", 0);
            });
            // the search screen shown again
            Browse(f =>
            {
                // Reuses the screen kept from the first visit and shows the map again. The marker
                // count must still be 1.
                again = showMap(f);
                // with no row chosen yet, Previous steps to the last row and the scroll-down key to the first
                Tap(f, "tbPrev");
                rowAfterPrev = Get<AdvancedList>(f, "alSearchMap").ActiveRowIndex;
                showMap(f);
                // The map is shown again first, so the scroll-down key starts with no active row.
                HardwareKeys.Press(f, CustomKeyOperation.ScrollDown);
                rowAfterScrollDown = Get<AdvancedList>(f, "alSearchMap").ActiveRowIndex;
            });
            Assert.Equal(3, tab);
            Assert.Equal(1, markers);
            Assert.Equal(1, again);
            Assert.Equal(0, rowAfterScrollDown);
            Assert.Equal(1, rowAfterPrev);
            Assert.Equal(Tip(Resource("MapCoordMissing")), warning);
            Assert.True(highlighted);
            Assert.Equal(0, openedAfterFirstTap);
            Assert.Equal(new[] { "HBG 2020-5/101" }, m_opened);
        }

        [Fact]
        public void ScannerOpensItemAndQrCodeAndTipsAnUnknownBarcode()
        {
            string scans = Path.GetTempFileName();
            // Provides three scans for the file named by IRIS_BARCODE_SCANS: an item label, a
            // tab-separated QR code and an EAN13 code that matches no record.
            File.WriteAllLines(scans, new[] { "HBG 2020-5/1", "QRCODE\thttp://garden.example/AccessionInfoCMF.aspx?qr=2", "EAN13\t4006381333931" });
            Environment.SetEnvironmentVariable("IRIS_BARCODE_SCANS", scans);
            // The screen is dropped and the settings are rebuilt with the two flags the
            // constructor sets, so the next screen is created for the device named below.
            fmBrowse.DisposeInstance();
            // an MC55A: the handheld with the scanner, as its system library reports it
            Environment.SetEnvironmentVariable("IRIS_OEM_INFO", "MOTOROLA MC55A");
            Settings.DisposeInstance();
            Settings.Instance.WarningMissingGardenMapInfo = true;
            Settings.Instance.MapSupport = "Supported";
            try
            {
                string tip = Tip(Resource("NoRecordsFoundWithBarcode"));
                // The screen stays open until the unknown-barcode tip shows. By then the earlier
                // scans have opened 101 and then 102 through the default handling.
                Browse(f => { }, f => TipOf(f) == tip);
                Assert.Equal(new[] { "HBG 2020-5/101", "HBG 2020-6/102" }, m_opened);
            }
            finally
            {
                fmBrowse.DisposeInstance();
                Environment.SetEnvironmentVariable("IRIS_BARCODE_SCANS", null);
                Environment.SetEnvironmentVariable("IRIS_OEM_INFO", null);
                Settings.DisposeInstance();
                File.Delete(scans);
            }
        }

        [Fact]
        public void CameraRetriesAFailedDecodeAndOpensTheQrCodeAccession()
        {
            string blank = Path.Combine(Path.GetTempPath(), "iris-blank-" + Guid.NewGuid().ToString("N") + ".png");
            string qr = Path.Combine(Path.GetTempPath(), "iris-qr-" + Guid.NewGuid().ToString("N") + ".png");
            string qr2 = Path.Combine(Path.GetTempPath(), "iris-qr2-" + Guid.NewGuid().ToString("N") + ".png");
            using (var picture = new Bitmap(300, 300))
            {
                using (Graphics g = Graphics.FromImage(picture))
                    g.Clear(Color.White);
                picture.Save(blank, ImageFormat.Png);
            }
            // A blank white picture cannot be decoded, and the two QR pictures carry the numbers 1
            // and 2 in their query.
            var writer = new ZXing.BarcodeWriter { Format = ZXing.BarcodeFormat.QR_CODE, Options = { Width = 300, Height = 300 } };
            using (Bitmap code = writer.Write("http://garden.example/AccessionInfoCMF.aspx?qr=1"))
                code.Save(qr, ImageFormat.Png);
            using (Bitmap code = writer.Write("http://garden.example/AccessionInfoCMF.aspx?qr=2"))
                code.Save(qr2, ImageFormat.Png);
            try
            {
                // Steps are queued in the order the dialogs appear. On the first tap, the blank
                // pick fails and its box is answered with a retry, after which the first code is
                // picked and confirmed. On the second tap, the second code is picked and
                // confirmed.
                When<Form>(d => FileDialogs.Pick(d, blank), FileDialogs.Ready);
                Answer(Resource("QRCodeNotDetected"), 0);
                When<Form>(d => FileDialogs.Pick(d, qr), FileDialogs.Ready);
                Answer(Resource("QRCodeOpenDialog"), 0);
                When<Form>(d => FileDialogs.Pick(d, qr2), FileDialogs.Ready);
                Answer(Resource("QRCodeOpenDialog"), 0);
                Browse(f => { Tap(f, "tbQrCode"); Tap(f, "tbQrCode"); });
                Assert.Equal(new[] { Resource("QRCodeNotDetected"), Resource("QRCodeOpenDialog"), Resource("QRCodeOpenDialog") }, m_answered);
                Assert.Equal(new[] { "HBG 2020-5/101", "HBG 2020-6/102" }, m_opened);
            }
            finally
            {
                File.Delete(blank);
                File.Delete(qr);
                File.Delete(qr2);
            }
        }

        [Fact]
        public void HelpOpensTheSearchSectionOfTheHelpFileInTheHelpViewer()
        {
            // the help viewer Mono runs: a script that notes its folder and argument
            string viewer = Path.Combine(Path.GetTempPath(), "iris-help-" + Guid.NewGuid().ToString("N"));
            // The script writes its working folder and first argument to a .part file and then
            // renames it to .txt, so the result file only appears once it is complete.
            File.WriteAllText(viewer, "#!/bin/sh\nprintf '%s\\n%s\\n' \"$PWD\" \"$1\" > \"$0.part\" && mv \"$0.part\" \"$0.txt\"\n");
            System.Diagnostics.Process.Start("chmod", "+x " + viewer).WaitForExit();
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
            try
            {
                Browse(f => Get<MenuItem>(f, "mnuHelp").PerformClick());
                // The viewer runs as a separate process, so the test polls for up to ten seconds
                // before reading the result.
                for (DateTime end = DateTime.Now.AddSeconds(10); !File.Exists(viewer + ".txt") && DateTime.Now < end; )
                    System.Threading.Thread.Sleep(50);
                string[] opened = File.ReadAllLines(viewer + ".txt");
                // The second line holds the argument, which is the help file name with the search
                // anchor. The file in the folder from the first line must contain that anchor.
                Assert.Equal("IrisPda.htm#search", opened[1]);
                Assert.Contains("<a name=\"search\">", File.ReadAllText(Path.Combine(opened[0], "IrisPda.htm")));
            }
            finally
            {
                Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", null);
                File.Delete(viewer);
                File.Delete(viewer + ".txt");
            }
        }
    }
}
