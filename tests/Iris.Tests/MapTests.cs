/*
 * Builds IrisMobileSync's main window without showing it and gives it a per-test desktop map cache
 * folder and a device folder through IRIS_DEVICE_DIR. The Maps tab is then driven by calling its
 * private handlers and fields through reflection. While a handler's dialog pumps messages, a
 * Windows Forms timer answers or closes the forms that appear and records their texts in m_shown,
 * which the tests assert on. MobileTiles and SavedMaps read what a transfer left behind: the SQL
 * Server Compact map cache and the XML list of saved maps. The MapSettings singleton is disposed
 * around each use, so the next reader loads the file from disk.
 */
extern alias MobileSync;
extern alias pda;
extern alias pdaui;

using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GMap.NET;
using GMap.NET.MapProviders;
using GMap.NET.WindowsForms;
using Iris.SyncProvider.SyncServices;
using MobileSync::IrisMobileSync;
using Xunit;

namespace Iris.Tests
{
    /// <summary>
    /// The Maps tab of IrisMobileSync's main window and the handheld map reading a
    /// prepared map. The program stops at its licence check without a licence, so the window is
    /// built here and given what its Load gives the map after that check.
    /// </summary>
    [Collection("ServerDatabase")]
    public class MapTests : IDisposable
    {
        /// <summary>
        /// The collection the window works on; the mobile cache file, its folder and the saved-map
        /// list all take their location from this id.
        /// </summary>
        private const int CollectionId = 16;
        /// <summary>
        /// A fresh folder for each test instance, so runs never share desktop cache files; Dispose
        /// deletes it.
        /// </summary>
        private readonly string m_work = Path.Combine(Path.GetTempPath(), "IrisMaps-" + Guid.NewGuid().ToString("N"));
        private readonly string m_device;
        private readonly string m_program;
        private readonly mainForm m_form;
        private readonly GMapControl m_map;
        /// <summary>
        /// Holds one entry per form that Answer closed, in the order they were closed.
        /// </summary>
        private readonly List<string> m_shown = new List<string>();
        private readonly System.Windows.Forms.Timer m_answer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Fixed when the test object is built, so the transfer dialog is waited on for at most
        /// five minutes from the start of the test.
        /// </summary>
        private readonly DateTime m_end = DateTime.Now.AddMinutes(5);

        public MapTests()
        {
            // BackgroundWorker and other code that captures SynchronizationContext.Current then
            // post their completions to this thread, where the dialogs pump messages.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            m_device = Path.Combine(m_work, "device");
            m_program = Path.Combine(m_device, "Program Files", "IrisMobile");
            Directory.CreateDirectory(m_program);
            // The device's program folder gets an empty IrisPda.exe; the transfer tests look in
            // this same folder for GMap.NET\Data.sdf and IrisPda.Map.Config.
            File.WriteAllText(Path.Combine(m_program, "IrisPda.exe"), string.Empty);
            Environment.SetEnvironmentVariable("IRIS_DEVICE_DIR", m_device);
            // Clears map folders left by an earlier run, so tile counts and the saved-map list
            // start empty.
            DeleteMapFolders();

            m_form = new mainForm();
            // Set before LoadMaps, which runs below and reads the collection this field holds.
            Set("m_Collectionid", CollectionId);
            m_map = Get<GMapControl>("MainMap");
            // GMapCacheSync gets the same folder, so its tile counts look at the tiles the control
            // writes.
            m_map.CacheLocation = Path.Combine(m_work, "desktop") + Path.DirectorySeparatorChar;
            GMapCacheSync.DesktopCacheLocation = m_map.CacheLocation;
            // ServerAndCache lets tiles be fetched from the provider and stored in the cache;
            // MapUsesTheCacheOnly switches this mode and back.
            m_map.Manager.Mode = AccessMode.ServerAndCache;
            m_map.MinZoom = 2;
            // Together with updateMapInfoList, this fills lvMaps from the saved-map list, as the
            // window's Load does.
            Call("LoadMaps", true);
            Call("updateMapInfoList");
            // The view's centre; Prepare transfers the area around this point.
            m_map.Position = new PointLatLng(59.91, 10.75);
            // the list raises its selection events once it has a window
            Assert.NotEqual(IntPtr.Zero, Get<ListView>("lvMaps").Handle);

            // The timer ticks only while this thread pumps messages, which happens inside the
            // dialogs that the handlers open.
            m_answer.Interval = 50;
            m_answer.Tick += Answer;
            m_answer.Start();
        }

        public void Dispose()
        {
            // The timer is disposed before the form, so no tick runs against a form that is being
            // torn down.
            m_answer.Dispose();
            m_form.Dispose();
            Environment.SetEnvironmentVariable("IRIS_DEVICE_DIR", null);
            DeleteMapFolders();
            // Files still held open are left behind rather than failing the test.
            try { Directory.Delete(m_work, true); } catch (IOException) { }
        }

        private static void DeleteMapFolders()
        {
            // Instance is created before FullFileName is read, so the path refers to this
            // collection. DisposeInstance afterwards makes a later Instance call load from disk
            // again.
            MobileSync::IrisPda.Data.MapSettings.Instance(CollectionId);
            foreach (string folder in new[] { GMapCacheSync.MobileMapCacheLocation(CollectionId), Path.GetDirectoryName(MobileSync::IrisPda.Data.MapSettings.FullFileName) })
            {
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
            MobileSync::IrisPda.Data.MapSettings.DisposeInstance();
        }

        #region Window access

        private T Get<T>(string name)
        {
            // Reads a private field of mainForm by name. A misspelt name makes GetField return
            // null, and the call then fails with NullReferenceException.
            return (T)typeof(mainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(m_form);
        }

        private void Set(string name, object value)
        {
            typeof(mainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(m_form, value);
        }

        private object Call(string method, params object[] args)
        {
            try
            {
                // Unwraps TargetInvocationException, so an assertion or handler error surfaces as
                // its own exception type.
                return typeof(mainForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(m_form, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        private void On(string handler)
        {
            // Handlers take (sender, EventArgs); the window itself is passed as the sender.
            Call(handler, m_form, EventArgs.Empty);
        }

        /// <summary>
        /// Walks up the base types because GetField does not return private fields declared on a
        /// base class. It returns null when no type in the chain has the field.
        /// </summary>
        private static object Member(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return field.GetValue(o);
            }
            return null;
        }

        /// <summary>
        /// Answers message boxes with Yes or OK (their caption and text kept in m_shown), closes
        /// the map transfer dialog once its job has ended or five minutes after the test began (its log
        /// kept in m_shown) and any other form at once.
        /// </summary>
        private void Answer(object sender, EventArgs e)
        {
            // OpenForms is copied first because closing a form changes the collection while it is
            // being enumerated.
            var open = new List<Form>();
            foreach (Form form in Application.OpenForms)
                open.Add(form);
            foreach (Form form in open)
            {
                // a form is taken once shown (Mono raises Shown after Load)
                if (form == m_form || !form.Visible || form.InvokeRequired || !(bool)Member(form, "shown_raised"))
                    continue;
                // Mono shows message boxes as a form of this type; the box's text and buttons are
                // read from its private fields.
                if (form.GetType().Name == "MessageBoxForm")
                {
                    m_shown.Add(form.Text + ": " + Member(form, "msgbox_text"));
                    var buttons = (MessageBoxButtons)Member(form, "msgbox_buttons");
                    // OK and OKCancel boxes get OK and every other kind gets Yes; for example, a
                    // YesNo box is answered Yes.
                    form.DialogResult = buttons == MessageBoxButtons.OK || buttons == MessageBoxButtons.OKCancel ? DialogResult.OK : DialogResult.Yes;
                    form.Close();
                }
                else if (form is GMapFileTransfer)
                {
                    // A null manager means the job has not started yet. The dialog is left open
                    // until the job is no longer busy or the deadline has passed.
                    var manager = (GMapFileTransferManager)Member(form, "m_Manager");
                    if ((manager == null || manager.IsBusy) && DateTime.Now < m_end)
                        continue;
                    // The dialog's log label and progress label are both recorded, so Prepare can
                    // find the completion text.
                    m_shown.Add(form.Text + ": " + ((Label)Member(form, "lblLogg")).Text + " / " + ((Label)Member(form, "lblProgressStatus")).Text);
                    form.Close();
                }
                else
                {
                    // Any other form is recorded by its caption only and closed.
                    m_shown.Add(form.Text);
                    form.Close();
                }
            }
        }

        #endregion

        #region Maps

        private void ChooseProvider(GMapProvider provider)
        {
            // Selecting the provider in the combo box must switch the map control to that same
            // provider object.
            Get<ComboBox>("cboMaptype").SelectedItem = provider;
            Assert.Same(provider, m_map.MapProvider);
        }

        /// <summary>
        /// Prepares a map of the current view for zoom levels 10 and 11 with the Transfer button.
        /// </summary>
        private void Prepare(GMapProvider provider)
        {
            // Sets up an area of size 10 over zoom levels 10 to 11. After the trackbars are set,
            // the map itself must stand at zoom 10.
            ChooseProvider(provider);
            Get<RadioButton>("rbMapArea").Checked = true;
            Get<TrackBar>("tbMapArea").Value = 10;
            Get<TrackBar>("tbZoomTo").Value = 11;
            Get<TrackBar>("tbZoomFrom").Value = 10;
            Assert.Equal(10, m_map.Zoom);
            On("btnMapTransfer_Click");
            // The click returns only after the transfer dialog has closed, and Answer has recorded
            // its log by then; either of these two texts counts as success.
            Assert.Contains(m_shown, s => s.Contains("Transfer complete") || s.Contains("Map transfer completed"));
        }

        /// <summary>
        /// Counts the rows of GMapNETcache in this collection's mobile cache file that belong to
        /// the given provider id.
        /// </summary>
        private static long MobileTiles(int providerId)
        {
            using (var con = new System.Data.SqlServerCe.SqlCeConnection("Data Source=" + GMapCacheSync.MobileCacheFileName(CollectionId)))
            using (var cmd = con.CreateCommand())
            {
                con.Open();
                cmd.CommandText = "SELECT COUNT(*) FROM GMapNETcache WHERE Type = @type";
                cmd.Parameters.AddWithValue("@type", providerId);
                return Convert.ToInt64(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// Deserializes the saved-map file directly, bypassing the MapSettings singleton, so the
        /// test sees what was written to disk.
        /// </summary>
        private static List<MobileSync::IrisPda.Data.MapSetting> SavedMaps()
        {
            using (var file = File.OpenRead(MobileSync::IrisPda.Data.MapSettings.FullFileName))
                return (List<MobileSync::IrisPda.Data.MapSetting>)new System.Xml.Serialization.XmlSerializer(typeof(List<MobileSync::IrisPda.Data.MapSetting>)).Deserialize(file);
        }

        private void SelectMap(int index)
        {
            // Selecting a row raises lvMaps' selection event, which works only because the
            // constructor created the list's handle.
            Get<ListView>("lvMaps").Items[index].Selected = true;
        }

        [Fact]
        public void MapIsPreparedAndTransferredToTheDevice()
        {
            Prepare(GMapProviders.OpenStreetMap);

            int id = GMapProviders.OpenStreetMap.DbId;
            // Each desktop tile of zoom 10 to 11 must also be in the mobile cache. The desktop
            // count is a ulong, so it is cast before the comparison.
            ulong desktop = GMapCacheSync.CacheTileCount(id, 10, 11);
            Assert.True(desktop > 0);
            Assert.Equal((long)desktop, MobileTiles(id));
            // Exactly one saved map must exist; Assert.Single returns it for the checks that
            // follow.
            MobileSync::IrisPda.Data.MapSetting saved = Assert.Single(SavedMaps());
            Assert.Equal(id, saved.ProviderId);
            Assert.Equal(10, saved.MinZoom);
            Assert.Equal(11, saved.MaxZoom);
            // The cache copied to the device must match the local mobile cache byte for byte.
            Assert.Equal(File.ReadAllBytes(GMapCacheSync.MobileCacheFileName(CollectionId)), File.ReadAllBytes(Path.Combine(m_program, "GMap.NET", "Data.sdf")));
            Assert.True(File.Exists(Path.Combine(m_program, "IrisPda.Map.Config")));
            Assert.Single(Get<ListView>("lvMaps").Items);
        }

        [Fact]
        public void PreparedMapIsRemoved()
        {
            // With this menu item checked, the map is prepared locally but not copied to the
            // device, so the GMap.NET folder is absent while the mobile cache still fills.
            Get<ToolStripMenuItem>("mnuDonotTransferMapToDevice").Checked = true;
            Prepare(GMapProviders.OpenStreetMap);
            Assert.False(Directory.Exists(Path.Combine(m_program, "GMap.NET")));
            Assert.True(MobileTiles(GMapProviders.OpenStreetMap.DbId) > 0);

            SelectMap(0);
            // Removing the selected map clears its tiles, its saved entry and its row in the list.
            On("btnMapRemove_Click");

            Assert.Equal(0L, MobileTiles(GMapProviders.OpenStreetMap.DbId));
            Assert.Empty(SavedMaps());
            Assert.Empty(Get<ListView>("lvMaps").Items);
        }

        [Fact]
        public void MapIsBrowsedAndMadeTheDefault()
        {
            // Writes two saved maps straight to the settings file, with zoom range 5 to 7 and map
            // zoom 6. Disposing the singleton makes LoadMaps read them back from disk.
            var settings = MobileSync::IrisPda.Data.MapSettings.Instance(CollectionId);
            foreach (GMapProvider provider in new[] { GMapProviders.OpenStreetMap, GMapProviders.BingMap })
                settings.Items.Add(new MobileSync::IrisPda.Data.MapSetting { ProviderId = provider.DbId, ProviderName = provider.Name, MinZoom = 5, MaxZoom = 7, MapZoom = 6 });
            settings.Save();
            MobileSync::IrisPda.Data.MapSettings.DisposeInstance();
            Call("LoadMaps", true);
            Call("updateMapInfoList");

            // the window is not shown, so the controls' own visibility is read
            Get<CheckBox>("lblMapAdvanced").Checked = false;
            // Unchecking first means the Checked change to true always raises the event, whatever
            // state the box was in.
            Get<CheckBox>("lblMapAdvanced").Checked = true;
            Assert.True((bool)Member(Get<ListView>("lvMaps"), "is_visible"));
            Assert.False((bool)Member(Get<Label>("lblMapsPreparedInfo"), "is_visible"));
            // The second row is the Bing map, so selecting it loads that provider and its zooms 5,
            // 7 and 6 into the map and the trackbars.
            SelectMap(1);
            Assert.Same(GMapProviders.BingMap, m_map.MapProvider);
            Assert.Equal(new[] { 5, 7, 6 }, new[] { Get<TrackBar>("tbZoomFrom").Value, Get<TrackBar>("tbZoomTo").Value, Get<TrackBar>("tbMapArea").Value });
            Assert.True(Get<Button>("btnMapToTop").Enabled);

            // Moves the selected map to the top, so both the saved file and the list then start
            // with Bing, followed by OpenStreetMap.
            On("btnMapToTop_Click");

            Assert.Equal(new[] { GMapProviders.BingMap.DbId, GMapProviders.OpenStreetMap.DbId }, SavedMaps().ConvertAll(m => m.ProviderId).ToArray());
            Assert.Equal(GMapProviders.BingMap.Name, Get<ListView>("lvMaps").Items[0].Text);
        }

        [Fact]
        public void DesktopMapCacheIsCleared()
        {
            Get<ToolStripMenuItem>("mnuDonotTransferMapToDevice").Checked = true;
            Prepare(GMapProviders.OpenStreetMap);
            Assert.True(GMapCacheSync.CacheTileCount() > 0);

            // The count with no arguments covers the whole desktop cache, which must be empty
            // after clearing.
            On("btnClearMapCache_Click");

            Assert.Equal(0UL, GMapCacheSync.CacheTileCount());
        }

        [Fact]
        public void WhiteSpaceTilesAreRemovedFromTheDesktopCache()
        {
            int id = GMapProviders.BingMap.DbId;
            // Two blank tiles of 100 and 400 zero bytes are stored at zoom 3.
            m_map.Manager.PrimaryCache.PutImageToCache(new byte[100], id, new GPoint(1, 1), 3);
            m_map.Manager.PrimaryCache.PutImageToCache(new byte[400], id, new GPoint(1, 2), 3);

            // The handler removes the 100-byte tile and keeps the 400-byte one, which leaves a
            // count of 1, and then reports its work in a message box.
            On("mnuGMapWhiteSpaceRemove_Click");

            Assert.Equal(1UL, GMapCacheSync.CacheTileCount(id, 3, 3));
            Assert.Null(m_map.Manager.PrimaryCache.GetImageFromCache(id, new GPoint(1, 1), 3));
            Assert.Contains(m_shown, s => s.StartsWith("Remove Map Cache 'White Space'"));
        }

        [Fact]
        public void MapUsesTheCacheOnly()
        {
            GMapProvider bing = GMapProviders.BingMap;
            Exception error;
            // The handler toggles the mode. Under CacheOnly an uncached tile yields null; after
            // the second call the tile is fetched and stored, which makes a count of 1.
            On("mnuUseMapCacheOnly_Click");
            Assert.Equal(AccessMode.CacheOnly, m_map.Manager.Mode);
            Assert.Null(m_map.Manager.GetImageFrom(bing, new GPoint(5, 5), 3, out error));

            On("mnuUseMapCacheOnly_Click");
            Assert.Equal(AccessMode.ServerAndCache, m_map.Manager.Mode);
            Assert.NotNull(m_map.Manager.GetImageFrom(bing, new GPoint(5, 5), 3, out error));
            Assert.Equal(1UL, GMapCacheSync.CacheTileCount(bing.DbId, 3, 3));
        }

        /// <summary>
        /// The handheld (program folder = the test's folder) is given the files the desktop put on
        /// the device; its map control starts with the prepared map and shows its tiles.
        /// </summary>
        [Fact]
        public void HandheldMapReadsThePreparedMap()
        {
            Prepare(GMapProviders.OpenStreetMap);

            // ProgramFolder.PathOf resolves names in the handheld's program folder, which here is
            // the test's own folder.
            string mapFolder = pda::IrisPda.Data.ProgramFolder.PathOf("GMap.NET");
            string mapList = pda::IrisPda.Data.ProgramFolder.PathOf("IrisPda.Map.Config");
            string config = pda::IrisPda.Data.ProgramFolder.PathOf("IrisPda.exe.config");
            if (!File.Exists(pda::IrisPda.Data.ProgramFolder.PathOf("IrisPda.sdf")))
                new PdaDatabaseFixture(); // the handheld reads its map providers from its database
            // Only a config file that this test wrote is deleted in the finally block; an existing
            // one is kept.
            bool ownConfig = !File.Exists(config);
            Directory.CreateDirectory(mapFolder);
            File.Copy(Path.Combine(m_program, "GMap.NET", "Data.sdf"), Path.Combine(mapFolder, "Data.sdf"), true);
            File.Copy(Path.Combine(m_program, "IrisPda.Map.Config"), mapList, true);
            if (ownConfig)
                File.WriteAllText(config, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings></appSettings></configuration>");
            // Dropping both singletons makes the handheld reread its settings and the copied map
            // list.
            pda::IrisPda.Data.Settings.DisposeInstance();
            pda::IrisPda.Data.MapSettings.DisposeInstance();
            try
            {
                using (var control = new pdaui::IrisPda.UI.IrisMapControl())
                {
                    control.InitControl("map", 0, 59.91, 10.75);
                    Assert.Equal(GMapProviders.OpenStreetMap.DbId, control.MapProvider.DbId);
                    Assert.Equal(10, control.Zoom);
                    Assert.Equal(AccessMode.CacheOnly, control.Manager.Mode);
                    // Takes the tile that contains the point at zoom 10, the first one listed for
                    // a zero-size rectangle.
                    GPoint tile = control.MapProvider.Projection.GetAreaTileList(new RectLatLng(59.91, 10.75, 0, 0), 10, 0)[0];
                    Exception error;
                    PureImage image = control.Manager.GetImageFrom(control.MapProvider, tile, 10, out error);
                    Assert.Null(error);
                    Assert.NotNull(image);
                }
            }
            finally
            {
                Directory.Delete(mapFolder, true);
                File.Delete(mapList);
                if (ownConfig)
                    File.Delete(config);
                pda::IrisPda.Data.Settings.DisposeInstance();
                pda::IrisPda.Data.MapSettings.DisposeInstance();
                // GMap.NET keeps one cache location for the whole process, so after the handheld
                // control it is pointed back at the desktop folder for the tests that follow.
                m_map.CacheLocation = GMapCacheSync.DesktopCacheLocation;
            }
        }

        #endregion
    }
}
