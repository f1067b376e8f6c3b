/*
 * Builds a handheld SQL Server CE database from a fresh SQLite server database and then tests the
 * handheld data layer against it, using the `pda` alias to keep the handheld assembly's types
 * apart from the server-side types of the same namespaces. PdaDatabaseFixture adds the rows, runs
 * the synchronizer's install, writes the program's config file and removes the history and phrase
 * files. Its static Install, AddRows and Exec are also used by a test that installs another
 * collection and then rebuilds the fixture in a finally block. Every test instance logs on as User
 * in its constructor. The tests share one database, so any test that changes stored rows or cached
 * singletons puts them back in a finally block.
 */
extern alias pda;
using System;
using System.Configuration;
using System.Data.SQLite;
using System.Data.SqlServerCe;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using pda::IrisPda.Data;
using pda::IrisPda.Data.AccessionRSResultSets;
using Evrinor.Data.Access;
using Iris.SyncProvider;
using Pellavo.Data.Rules;
using Xunit;
using Rules = pda::Pellavo.Data.Rules;

namespace Iris.Tests
{
    /// <summary>
    /// The handheld database beside IrisPda.Data.dll (where Database opens it), made as IrisMobileSync's install
    /// makes it (IrisSynchronizer.InstallDatabase to a folder) from the server database stand-in, to which a
    /// collection "HBG" is added: a family/genus/taxon, two beds, item states, code lists (inspection condition and
    /// work type too), a user with all rights, a guest, and two accessions with one item and one photo each.
    /// </summary>
    public class PdaDatabaseFixture
    {
        /// <summary>
        /// User and Password are used by AddRows to store the hashed password and by Logon to check
        /// it, so the two must stay in step.
        /// </summary>
        public const string User = "ABC", Password = "secret";
        /// <summary>
        /// Must match the CollID that AddRows inserts (3), because that is the collection Install
        /// asks the synchronizer for.
        /// </summary>
        public const int Collection = 3;

        public PdaDatabaseFixture()
        {
            // The install runs first and the config is written afterwards. The config turns on
            // image sync and guest login and leaves LastUser and SearchMode empty; the settings
            // test expects AllowGuestLogin to be true.
            Install(Collection, AddRows);
            File.WriteAllText(ProgramFolder.PathOf("IrisPda.exe.config"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings>"
                + "<add key=\"SyncImages\" value=\"1\"/><add key=\"RememberLastUser\" value=\"1\"/><add key=\"LastUser\" value=\"\"/>"
                + "<add key=\"CameraCaptureQuality\" value=\"Normal\"/><add key=\"SearchMode\" value=\"\"/><add key=\"AllowGuestLogin\" value=\"1\"/>"
                + "</appSettings></configuration>");
            // Removes saved opened-accession history and text phrases from earlier runs so those
            // lists start empty. File.Delete does not throw when the file is absent.
            File.Delete(ProgramFolder.PathOf("OpenedCultivations.xml"));
            File.Delete(ProgramFolder.PathOf("TextPhrases.txt"));
        }

        /// <summary>The server rows of the collection HBG (3) the handheld tests use.</summary>
        internal static void AddRows(SQLiteConnection con)
        {
            // Fixed date used for every registration and modification date and as the start of the
            // users' role validity; the end is this date plus 80 years, which is 2100-01-01.
            DateTime d = new DateTime(2020, 1, 1);
            // @f is bound to the number format, so accession 1 gets the number "HBG 2020-5" and
            // its item gets "HBG 2020-5/1".
            Exec(con, "INSERT INTO Collection (CollID, CollCode, CollName, AccNoType, AccNoFormat) VALUES (3, 'HBG', 'Garden', 1, @f)", "[{collcode} {accyear}-{accno}]/{itemno}");
            // Genera 20 (Rosa) and 21 (Malus) both name 10 (Rosaceae) as their parent; the browse
            // tree and FamilyName assertions depend on this chain.
            Exec(con, "INSERT INTO TaxGroup VALUES (10, 'Rosaceae', NULL, 2), (20, 'Rosa', 10, 1), (21, 'Malus', 10, 1)");
            // Taxon 30 belongs to genus 20 and taxon 31 to genus 21; both fixture accessions use
            // 30, and SaveNewAccession uses 31.
            Exec(con, "INSERT INTO Taxon VALUES (30, 'Rosa canina', 20), (31, 'Malus domestica', 21)");
            // Two beds of collection 3, which the handheld shows as code plus name, for example
            // "B2 Bed two".
            Exec(con, "INSERT INTO Place (PlaceID, PlaceCode, PlaceName, PlaceCodeTree, PlaceKindType, CollID) VALUES (40, 'B1', 'Bed one', 'B1', 0, 3), (41, 'B2', 'Bed two', 'B2', 0, 3)");
            // Per the code-list test, 50 and 52 count as active, 51 as not existing, and only 52
            // as a propagation status.
            Exec(con, "INSERT INTO ItemStatus VALUES (50, 'Living', 1, 1, 'L', 0, 1), (51, 'Dead', 0, 2, 'D', 0, 1), (52, 'Seed', 1, 3, 'S', 1, 1)");
            // Each code sits in a different list type; the tests look up 60 as provenance, 61 as
            // accession type and 62 as label status.
            Exec(con, "INSERT INTO CodeList (CodeID, CodeListTypeID, CodeValue, CodeName) VALUES (60, 14, 'W', 'Wild'), (61, 17, 'P', 'Plant'), (62, 35, 'R', 'Requested'), (63, 22, 'G', 'Good'), (64, 26, 'P', 'Pruning')");
            Exec(con, "INSERT INTO LabelType VALUES (70, 'Std', 'Standard', 1, 1, 1), (71, 'Big', 'Big sign', 2, 1, 1)");
            // The password is stored as Base64 SHA-1 of the password followed by the initials, so
            // Logon's plain "secret" must match. The guest row has no password.
            Exec(con, "INSERT INTO Personnel (PersInit, FullName, Password, AccLevelMax) VALUES (@u, 'Anna Berg', @p, 1), ('Guest', 'Guest', NULL, 2)", User, Sha1(Password + User));
            Exec(con, "INSERT INTO Role VALUES (4, 'Field work', 1), (5, 'Guest', 1)");
            // Role 4 holds a wildcard authorization and role 5 only one form. The tests expect
            // full accession rights for User, and read-only accession rights with no task rights
            // for the guest.
            Exec(con, "INSERT INTO RoleAuth VALUES (4, 4, '*', 15), (5, 5, 'WinApp.Forms.CollForm', 1)");
            // Exec binds @u, @f and @t once each, in order of first appearance, so both dated rows
            // share the same validity range. ADM gets role 1 in collection 3 with no dates.
            Exec(con, "INSERT INTO UserRole VALUES (5, @u, 4, 3, @f, @t), (6, 'Guest', 5, 3, @f, @t), (7, 'ADM', 1, 3, NULL, NULL)", User, d, d.AddYears(80));
            // The only provider added here is inactive, and the tests expect ActiveProviders to
            // return OpenStreetMap alone.
            Exec(con, "INSERT INTO MapProvider (DbID, ProviderType, ProviderName, Active, SortSeq) VALUES (1, 1, 'GoogleMap', 0, 2)");
            // Makes two accessions. For acc = 2 the trace is: accession number 6, "HBG 2020-6",
            // item 102 "HBG 2020-6/1" in bed 41, and image 202 with full bytes {1,2,2} and
            // thumbnail {2}.
            for (int acc = 1; acc <= 2; acc++)
            {
                // The values follow the first appearance of @a, @no, @n and @d; @d is used twice
                // but bound once.
                Exec(con, "INSERT INTO CollObject (ObjectID, CollID, TaxonID, AccTypeID, AccYear, AccNo, AccNoFull, ProvenanceID, RegInit, RegDate, ModInit, ModDate) "
                    + "VALUES (@a, 3, 30, 61, 2020, @no, @n, 60, 'ABC', @d, 'ABC', @d)", acc, 4 + acc, "HBG 2020-" + (4 + acc), d);
                Exec(con, "INSERT INTO CollItem (ItemID, ObjectID, ItemAccNoFull, ItemNo, PlaceID, StatusID, IsCurrent, ItemTypeID, RegInit, RegDate, ModInit, ModDate) "
                    + "VALUES (@c, @a, @n, 1, @p, 50, 1, 1, 'ABC', @d, 'ABC', @d)", 100 + acc, acc, "HBG 2020-" + (4 + acc) + "/1", 39 + acc, d);
                // Here @f and @t carry the full image and the thumbnail. ImageSizeByte 3 is the
                // length of the full image array.
                Exec(con, "INSERT INTO Image (ImageID, TaxonID, ObjectID, ItemID, ImageType, StatusType, ImageFull, ImageThumb, ImageSizeByte, ModInit, ModDate) "
                    + "VALUES (@i, 30, @a, @c, 'jpg', 1, @f, @t, 3, 'ABC', @d)", 200 + acc, acc, 100 + acc, new byte[] { 1, 2, (byte)acc }, new byte[] { (byte)acc }, d);
            }
        }

        /// <summary>
        /// Installs the handheld database of the collection beside the program as IrisMobileSync does (as ADM, with
        /// images), from a fresh server database stand-in to which addRows has added its rows.
        /// </summary>
        internal static void Install(int collection, Action<SQLiteConnection> addRows)
        {
            // Closes the handheld connection and drops the cached code lists and user, so after
            // the install they are rebuilt from the new file rather than from one installed
            // earlier.
            Database.Disconnect();
            CodeResultSets.DisposeInstances();
            UserDetails.DisposeInstance();
            // Saved before the server database is set up and put back after the install.
            ConnectionStringSettings serverConnection = DataSetAccess.Connection;
            using (var server = new ServerDatabase())
            {
                using (var con = new SQLiteConnection("Data Source=" + server.FileName))
                {
                    con.Open();
                    // The rows must be in place before InitDbConn and the ADM logon, because the
                    // install copies what the server database holds at that moment.
                    addRows(con);
                }
                DbConfig.InitDbConn();
                // A failed logon or install fails the fixture and, with it, every test in the
                // collection.
                Assert.True(new UserCredDataSetRules().Logon("ADM", "admin1"));
                // Installs with images, uploading to a Windows folder, into IrisPda.sdf beside the
                // program, which is where the handheld's Database opens it.
                Assert.Equal(SyncResult.Ok, new IrisSynchronizer().InstallDatabase("ADM", collection, 0, Iris.SyncProvider.ImageSyncMode.Yes, UploadMode.WindowsFolder, ProgramFolder.PathOf("IrisPda.sdf")));
            }
            DataSetAccess.Connection = serverConnection;
            // Dropped so the next use of Settings reads the newly installed database and config.
            Settings.DisposeInstance();
        }

        internal static void Exec(SQLiteConnection con, string sql, params object[] values)
        {
            using (var cmd = new SQLiteCommand(sql, con))
            {
                // Gives each distinct @name the next value, taking names in the order they first
                // appear and skipping names that are already bound. For example, "@u, @f, @t, @u,
                // @f, @t" uses exactly three values. There must be at least as many values as
                // distinct names.
                int i = 0;
                foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(sql, @"@\w+"))
                    if (!cmd.Parameters.Contains(m.Value))
                        cmd.Parameters.AddWithValue(m.Value, values[i++]);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Base64 of the SHA-1 hash of the text's UTF-8 bytes. This is the form AddRows stores in
        /// Personnel.Password.
        /// </summary>
        public static string Sha1(string text)
        {
            using (var sha = SHA1.Create())
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(text)));
        }

        /// <summary>Logs on as fmMain.DoLogin does.</summary>
        public void Logon(string user = User)
        {
            // Clears the previous user first so the new logon's rights replace them rather than
            // remaining from an earlier test.
            UserDetails.DisposeInstance();
            using (var results = new UserResultSets())
            {
                // The guest logs on without a password; any other user is checked against
                // Password.
                Assert.True(user == "Guest" ? results.LogonGuest() : results.LogonUser(user, Password));
                UserDetails.InitInstance(results.UserAccount.UserInit, results.UserAccount.UserName, results.UserRoleAccess);
            }
        }
    }

    /// <summary>
    /// xUnit creates one PdaDatabaseFixture for every class in this collection and runs those tests
    /// one after another, which the shared database and static singletons depend on.
    /// </summary>
    [CollectionDefinition("IrisPda database")]
    public class PdaDatabaseCollection : ICollectionFixture<PdaDatabaseFixture> { }

    [Collection("IrisPda database")]
    public class PdaDataTests
    {
        private readonly PdaDatabaseFixture db;

        public PdaDataTests(PdaDatabaseFixture fixture)
        {
            db = fixture;
            // Each test gets a new class instance, so each starts as User with full rights even
            // after a test has logged on as the guest.
            db.Logon();
        }

        [Fact]
        public void LogonChecksThePasswordAndGivesTheRightsOfTheRoles()
        {
            // The failed logons do not replace UserDetails, so the assertions that follow still
            // see the user the constructor logged on.
            using (var results = new UserResultSets())
                Assert.False(results.LogonUser(PdaDatabaseFixture.User, "wrong"));
            using (var results = new UserResultSets())
                Assert.False(results.LogonUser("XYZ", PdaDatabaseFixture.Password));

            Assert.Equal("Anna Berg", UserDetails.Instance.UserName);
            Assert.True(UserDetails.Instance.HasAccessionPermission(RoleAccess.Admin));
            Assert.True(UserDetails.Instance.HasInspectionPermission(RoleAccess.Write));

            db.Logon("Guest");
            Assert.True(UserDetails.Instance.IsGuest);
            Assert.True(UserDetails.Instance.HasAccessionPermission(RoleAccess.Read));
            Assert.False(UserDetails.Instance.HasAccessionPermission(RoleAccess.Write));
            Assert.False(UserDetails.Instance.HasTaskPermission(RoleAccess.Read));
            // The guest has no write right on accessions, so even creating one is refused.
            Assert.Throws<System.Security.SecurityException>(() => Accession.NewAccession());
        }

        [Fact]
        public void DatabaseVersionIsChecked()
        {
            Assert.True(Database.IsValidDatabaseVersion());
            // Writes a version the handheld does not accept. The finally block writes
            // CurrentPdaDbVer back so the shared database stays valid for later tests.
            using (var cmd = new SqlCeCommand("UPDATE SysConfig_CF SET SysValue = '3.0' WHERE SysKey = 'PDADBVER'", Database.IrisPdaConnection))
                cmd.ExecuteNonQuery();
            try
            {
                Assert.False(Database.IsValidDatabaseVersion());
            }
            finally
            {
                using (var cmd = new SqlCeCommand("UPDATE SysConfig_CF SET SysValue = @v WHERE SysKey = 'PDADBVER'", Database.IrisPdaConnection))
                {
                    cmd.Parameters.AddWithValue("@v", Database.CurrentPdaDbVer);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        [Fact]
        public void AccessionIsFoundByNumberAndByBarcode()
        {
            Assert.Equal(AccessionNumberingStyle.YearNumber, Settings.Instance.NumberingStyle);
            // "2020-006" finds accession 2 (stored number 6), so leading zeros in the number do
            // not matter; an unknown number gives 0.
            Assert.Equal(2, SeekAccessionId.Lookup("2020-006", Settings.Instance.NumberingStyle, Database.IrisPdaConnection));
            Assert.Equal(0, SeekAccessionId.Lookup("2020-9", Settings.Instance.NumberingStyle, Database.IrisPdaConnection));

            int itemId;
            // A barcode with an item suffix gives the accession and, through itemId, the item
            // (101). Without the suffix only the accession is asserted.
            Assert.Equal(1, SeekAccessionId.LookupBarcode("HBG 2020-5/1", Database.IrisPdaConnection, out itemId));
            Assert.Equal(101, itemId);
            Assert.Equal(2, SeekAccessionId.LookupBarcode("HBG 2020-6", Database.IrisPdaConnection, out itemId));
        }

        /// <summary>
        /// The server stand-in's collection 1 with an accession of one's own (two items as a user adds them, without a
        /// main item, one with a status date) is installed; the handheld finds it by number with the year completed, by
        /// an item's barcode and in the item search, opens it with its items' status dates and opens the open tasks.
        /// </summary>
        [Fact]
        public void InstalledAccessionIsFoundAndOpensWithItsStatusDates()
        {
            try
            {
                // the item states are the server's, so those of the fixture's collection come along (the handheld keeps them)
                PdaDatabaseFixture.Install(1, con =>
                {
                    PdaDatabaseFixture.AddRows(con);
                    // The first item stores its status date as the text '20230310'; the second has
                    // none.
                    PdaDatabaseFixture.Exec(con, "INSERT INTO CollObject (ObjectID, CollID, TaxonID, AccYear, AccNo, AccNoFull, RegInit, RegDate, ModInit, ModDate) VALUES (7001, 1, 102, 2023, 15, '2023-0015', 'GAR', @d, 'GAR', @d);"
                        + "INSERT INTO CollItem (ItemID, ObjectID, ItemAccNoFull, ItemNo, PlaceID, StatusID, StatusDate, RegInit, RegDate, ModInit, ModDate) VALUES "
                        + "(7101, 7001, '2023-0015*1', 1, 2, 1, '20230310', 'GAR', @d, 'GAR', @d), (7102, 7001, '2023-0015*2', 2, 2, 1, NULL, 'GAR', @d, 'GAR', @d)", DateTime.Now);
                });
                using (var results = new UserResultSets())
                {
                    Assert.True(results.LogonUser("GAR", "garden2"));
                    UserDetails.InitInstance(results.UserAccount.UserInit, results.UserAccount.UserName, results.UserRoleAccess);
                }
                var cn = Database.IrisPdaConnection;
                // DeduceYear turns the typed two-digit year into the full year before the lookup.
                Assert.Equal(7001, SeekAccessionId.Lookup(DayMonthOrYear.DeduceYear("23") + "-15", Settings.Instance.NumberingStyle, cn)); // as the pad completes "23-"
                int itemId;
                // The '*' separator of collection 1's item numbers must still resolve to item 7102
                // and its accession.
                Assert.Equal(7001, SeekAccessionId.LookupBarcode("2023-0015*2", cn, out itemId));
                Assert.Equal(7102, itemId);
                // One result row per item, so accession 7001 appears twice.
                Assert.Equal(new[] { 7001, 7001 }, SearchAccIds(new CultivationSeekOptions { AccNo = "2023-0015" }));

                Accession acc = Accession.GetAccession(7001);
                Assert.Equal("Malus sylvestris", acc.TaxonName);
                Cultivation first = acc.Cultivations.ItemByCultNo(1);
                Assert.Equal(7101, first.CultIdRef);
                Assert.Equal(new DateTime(2023, 3, 10), first.CultStatusDateTime);
                // A missing status date loads as an empty string.
                Assert.Equal(string.Empty, acc.Cultivations.ItemByCultNo(2).CultStatusDate);
                Assert.Equal(new DateTime(2024, 4, 2), Accession.GetAccession(1001).Cultivations.ItemByCultNo(2).CultStatusDateTime);

                Assert.Equal("Prune the roses", CollEvent.GetEvent(4001).EventName);
                Assert.Equal(new DateTime(2026, 3, 2), Assert.Single(CollEvent.GetEvent(4002).Inspections).InspDateTime);
                Assert.Equal(Rules.GeoDatumType.WGS84, CodeResultSets.GardenMap.GeoDatumEnum);
                Assert.Equal(new[] { GMap.NET.MapProviders.GMapProviders.OpenStreetMap }, GMapProviderTypes.ActiveProviders());
            }
            finally
            {
                // Constructing the fixture again reinstalls collection 3, rewrites the config and
                // removes the history files. Logon then restores the User session that the other
                // tests expect.
                new PdaDatabaseFixture();
                db.Logon();
            }
        }

        [Fact]
        public void ItemSearchAppliesItsFilters()
        {
            var options = new CultivationSeekOptions { TaxonName = "Rosa*" };
            // Both fixture accessions are Rosa canina, so the "Rosa*" pattern matches both; adding
            // bed 41 leaves only accession 2.
            Assert.Equal(new[] { 1, 2 }, SearchAccIds(options));
            options.PlaceId = 41;
            Assert.Equal(new[] { 2 }, SearchAccIds(options));
            // Every item in genus 20 has the Living status (50), which is active, so a search for
            // items that no longer exist finds nothing.
            options = new CultivationSeekOptions { GenusId = 20, SearchFor = ActiveSearch.NotExisting };
            Assert.Empty(SearchAccIds(options));
            options = new CultivationSeekOptions { AccNo = "HBG 2020-5" };
            Assert.Equal(new[] { 1 }, SearchAccIds(options));
        }

        /// <summary>
        /// Reads AccId from each row and sorts the ids, so the assertions do not depend on the
        /// order of the search; duplicates are kept.
        /// </summary>
        private static int[] SearchAccIds(CultivationSeekOptions options)
        {
            var ids = new System.Collections.Generic.List<int>();
            using (var rs = new SeekCultivation_Resultset(options, Database.IrisPdaConnection))
                while (rs.Read())
                    ids.Add(rs.GetInt32(rs.GetOrdinal("AccId")));
            ids.Sort();
            return ids.ToArray();
        }

        [Fact]
        public void BrowseTreeListsGeneraWithAccessionsAndTheirTaxa()
        {
            var genera = CodeResultSets.GenusWithAccessions;
            var names = new System.Collections.Generic.Dictionary<object, object>();
            // ReadFirst is used because the genus list is a cached shared result set and may
            // already have been read.
            for (bool ok = genera.ReadFirst(); ok; ok = genera.Read())
            {
                object[] values = new object[genera.FieldCount];
                genera.GetValues(values);
                // The first column is used as the genus id and the second as its name.
                names[values[0]] = values[1];
            }
            Assert.Equal("Rosa", names[20]);

            using (var taxa = new Taxon_Resultset(20, Database.IrisPdaConnection))
            {
                Assert.True(taxa.Read());
                Assert.Equal("Rosa canina", taxa.GetString(taxa.GetOrdinal("TaxonName")));
                // Genus 20 holds only Rosa canina, so there must be no second row.
                Assert.False(taxa.Read());
            }
        }
            [Fact]
        public void AccessionLoadsWithItsOwnItemsAndPhotos()
        {
            Accession acc = Accession.GetAccession(1);
            Assert.Equal("HBG 2020-5", acc.AccNoFull);
            Assert.Equal("Rosaceae", acc.FamilyName);
            Cultivation item = Assert.Single(acc.Cultivations);
            Assert.Equal("B1 Bed one", item.PlaceName);
            Assert.Equal("Living", item.CultStatusName);
            TaxonImage photo = Assert.Single(acc.Taxonimages);
            // Accession 1's thumbnail is {1}, as inserted in AddRows.
            Assert.Equal(new byte[] { 1 }, photo.ImageThumb);
            Assert.False(photo.LoadImageFull()); // the install brings the thumbnails only

            // Id 0 matches no accession, and loading it throws rather than returning null.
            Assert.Throws<InvalidOperationException>(() => Accession.GetAccession(0));
        }

        /// <summary>A new Malus accession with one item in bed two and one photo, saved.</summary>
        private static Accession SaveNewAccession()
        {
            Accession acc = Accession.NewAccession();
            // Taxon 31, genus 21 and family 10 must agree with the taxonomy rows in AddRows.
            acc.AssignTaxonDetails(new TaxonDetails(31, 21, 10, "Malus domestica"));
            acc.ProvenanceID = 60;
            acc.AccType = 61;
            Cultivation item = acc.Cultivations.AddNewCultivation(acc);
            item.PlaceId = 41;
            item.CultStatusId = 50;
            item.PropMedium = "Compost";
            TaxonImage photo = acc.Taxonimages.AddNew();
            photo.ImageType = "jpg";
            // Gives the unsaved photo an id before its data and item link are filled in.
            photo.AssignTempImageId();
            photo.ImageThumb = new byte[] { 9 };
            photo.ImageSize = 2;
            // Links the photo to the new item; the reload test checks that this link survives the
            // save.
            photo.CultId = item.CultId;
            // The full image is taken from this file; the reload test expects exactly these bytes
            // back.
            File.WriteAllBytes(TaxonImage.ImageFileName, new byte[] { 7, 8 });
            acc.Save();
            return acc;
        }

        [Fact]
        public void NewAccessionWithItemAndPhotoIsSavedAndReloaded()
        {
            Accession acc = SaveNewAccession();
            // Accessions made on the handheld are expected to get negative ids.
            Assert.True(acc.AccId < 0);
            Assert.Equal(DateTime.Today.Year.ToString(), acc.AccYear);
            // An accession made on the handheld gets a number of this year ending in an opening
            // parenthesis rather than a plain number.
            Assert.StartsWith("HBG " + acc.AccYear + "-(", acc.AccNoFull);
            Assert.False(acc.AccessionNumberAlreadyInUse());

            Accession again = Accession.GetAccession(acc.AccId);
            Assert.Equal("Malus domestica", again.TaxonName);
            Assert.Equal(60, again.ProvenanceID);
            Assert.Equal(PdaDatabaseFixture.User, again.ModInit);
            Cultivation item = Assert.Single(again.Cultivations);
            Assert.Equal("B2 Bed two", item.PlaceName);
            Assert.Equal("Compost", item.PropMedium);
            Assert.Equal(acc.AccNoFull + "/1", item.ItemAccNoFull);
            TaxonImage photo = Assert.Single(again.Taxonimages);
            Assert.Equal(item.CultId, photo.CultId);
            // The file is deleted so that LoadImageFull must write the stored bytes back.
            File.Delete(TaxonImage.ImageFileName);
            Assert.True(photo.LoadImageFull());
            Assert.Equal(new byte[] { 7, 8 }, File.ReadAllBytes(TaxonImage.ImageFileName));

            again.Comment = "edited";
            again.Cultivations[0].LabelCount = 2;
            again.Save();
            Accession third = Accession.GetAccession(acc.AccId);
            Assert.Equal("edited", third.Comment);
            Assert.Equal((short?)2, third.Cultivations[0].LabelCount);
            // A second save of the reloaded accession must not duplicate its photo.
            Assert.Single(third.Taxonimages);
        }

        [Fact]
        public void AccessionNumberFollowsTypeAndProvenanceInTheGardensFormat()
        {
            // a garden whose numbers carry the accession type and provenance codes
            using (var cmd = new SqlCeCommand("UPDATE Garden_CF SET AccFormat = '[{collcode} {accyear}-{accno}{acctype}{prov}]/{itemno}'", Database.IrisPdaConnection))
                cmd.ExecuteNonQuery();
            // Dropped so the cached garden settings are reread with the new format; the finally
            // block does the same after restoring the format.
            CodeResultSets.DisposeInstances();
            try
            {
                Accession acc = Accession.GetAccession(1);
                acc.AccType = null;
                // Accession 1 has type 61 and provenance 60. With the type cleared, only the
                // provenance code 'W' is appended; with both cleared nothing is appended; with
                // type 61 set again, 'P' is appended.
                Assert.Equal("HBG 2020-5W", acc.AccNoFull);
                acc.ProvenanceID = null;
                Assert.Equal("HBG 2020-5", acc.AccNoFull);
                acc.AccType = 61;
                Assert.Equal("HBG 2020-5P", acc.AccNoFull);
            }
            finally
            {
                using (var cmd = new SqlCeCommand("UPDATE Garden_CF SET AccFormat = '[{collcode} {accyear}-{accno}]/{itemno}'", Database.IrisPdaConnection))
                    cmd.ExecuteNonQuery();
                CodeResultSets.DisposeInstances();
            }
        }

        [Fact]
        public void InvalidAccessionIsNotSavedAndNamesItsBrokenRules()
        {
            Accession acc = Accession.NewAccession();
            string missing;
            Assert.True(acc.RequiredFieldsAreMissing(out missing));
            // Both required fields are missing from a new accession, and the names come back in
            // this quoted form.
            Assert.Equal("'Provenance' and 'Taxon Name'", missing);
            acc.ProvenanceID = 60;
            // After the provenance has been set and cleared, the test expects the accession to be
            // invalid, Save to throw and the broken rule to name ProvenanceID.
            acc.ProvenanceID = null;
            Assert.False(acc.IsValid);
            Assert.Throws<CslaCE.Validation.ValidationException>(() => acc.Save());
            var summary = new StringBuilder();
            Assert.True(acc.BrokenRulesSummery(CslaCE.Validation.RuleSeverity.Error, summary));
            Assert.Contains("ProvenanceID", summary.ToString());
            // The invalid accession was not saved, so its ident matches nothing.
            Assert.Equal(0, SeekAccessionId.Lookup(acc.AccIdent, AccessionNumberingStyle.YearNumber, Database.IrisPdaConnection));
        }

        [Fact]
        public void BulkUpdatesChangeStatusLabelsAndPlaceOfTheTaskItems()
        {
            Accession acc = SaveNewAccession();
            CollEvent task = CollEvent.NewEvent(Rules.EventKind.Task);
            task.EventEntries.AddNewAccessionItem(acc, acc.Cultivations[0]);
            var cn = Database.IrisPdaConnection;

            // Each bulk update works on the items of the task's entries directly through the
            // connection; the reload below reads the results back.
            Cultivation.UpdateStatus(cn, task.EventEntries, 51, new DateTime(2024, 5, 6));
            Cultivation.UpdateLabelDetails(cn, task.EventEntries, LabelTypeIndex.Label2, 71, 62, 3);
            Cultivation.UpdateLocation(cn, task.EventEntries, 40);

            Cultivation item = Accession.GetAccession(acc.AccId).Cultivations[0];
            Assert.Equal(51, item.CultStatusId);
            // The status date is stored as yyyyMMdd text.
            Assert.Equal("20240506", item.CultStatusDate);
            Assert.Equal(71, item.LabelTypeID2);
            Assert.Equal((short?)3, item.LabelCount2);
            Assert.Equal("B1 Bed one", item.PlaceName);
            // Only the second label was changed, so the first label type stays empty.
            Assert.Null(item.LabelType);
        }

        [Fact]
        public void TaskAndInspectionKeepTheirEntries()
        {
            Accession acc = Accession.GetAccession(2);
            CollEvent task = CollEvent.NewEvent(Rules.EventKind.Task);
            task.EventName = "Prune";
            Assert.NotNull(task.EventEntries.AddNewAccession(acc));
            // Adding the same accession a second time gives null and no new entry, so the task
            // ends with three entries.
            Assert.Null(task.EventEntries.AddNewAccession(acc));
            task.EventEntries.AddNewTaxon(31, "Malus domestica");
            task.EventEntries.AddNewLocation(41, "B2", "Bed two");
            task.Save();

            CollEvent loaded = CollEvent.GetEvent(task.EventID);
            Assert.Equal("Prune", loaded.EventName);
            Assert.Equal(3, loaded.EventEntries.Count);
            CollEventEntry first = loaded.EventEntries[0];
            Assert.Equal((int)Rules.EventEntryStatus.Open, first.EntryStatus);
            // Toggling turns an open entry into a registered one; the reload below checks that
            // this was saved.
            first.ToggleEntryStatus();
            CollEventEntry last = loaded.EventEntries[2];
            Assert.True(last.CanBeDeleted);
            // The entry is both marked deleted and removed from the list before the save, and
            // after the reload two entries remain.
            last.Delete();
            loaded.EventEntries.Remove(last);
            loaded.Save();

            loaded = CollEvent.GetEvent(task.EventID);
            Assert.Equal(2, loaded.EventEntries.Count);
            Assert.Equal((int)Rules.EventEntryStatus.Registered, loaded.EventEntries[0].EntryStatus);

            CollEvent round = CollEvent.NewEvent(Rules.EventKind.Inspection);
            round.EventName = "Trees";
            Assert.NotNull(round.Inspections.AddNewAccessionItem(acc, acc.Cultivations[0]));
            round.Save();
            round = CollEvent.GetEvent(round.EventID);
            CollInspection inspection = Assert.Single(round.Inspections);
            // 102 is the item of accession 2 from AddRows.
            Assert.Equal(102, inspection.ItemID);
            inspection.ToggleEntryStatus();
            round.Save();
            // A second toggle and save leave the inspection's status at 0.
            Assert.Equal(0, Assert.Single(CollEvent.GetEvent(round.EventID).Inspections).EntryStatus);
        }

        [Fact]
        public void CodeListsAndSelfPopulatedListsComeFromTheDatabase()
        {
            Assert.Equal("Wild", CodeResultSets.ProvenanceType.LookupString(60, "CodeName"));
            Assert.Equal("Plant", CodeResultSets.AccType.LookupString(61, "CodeName"));
            Assert.Equal("Requested", CodeResultSets.LabelStatusType.LookupString(62, "CodeName"));
            Assert.Equal("Bed two", CodeResultSets.CultPlace.LookupString(41, "PlaceName"));
            // The status ids come back as comma-separated text, in the order shown.
            Assert.Equal("1,50,52", CodeResultSets.ActiveItemStatusCommatext);
            Assert.Equal("2,51", CodeResultSets.NotExistingItemStatusCommatext);
            Assert.True(CodeResultSets.ItemStatusIsPropagationContext(52));
            Assert.False(CodeResultSets.ItemStatusIsPropagationContext(50));
            var labels = new System.Collections.Generic.List<int>();
            for (bool ok = CodeResultSets.LabelType.ReadFirst(); ok; ok = CodeResultSets.LabelType.Read())
                labels.Add(CodeResultSets.LabelType.GetInt32(0));
            // The expected order of the first column across all label type rows.
            Assert.Equal(new[] { 2, 1, 70 }, labels);

            Assert.Equal(new[] { GMap.NET.MapProviders.GMapProviders.OpenStreetMap }, GMapProviderTypes.ActiveProviders());

            Assert.Contains("Loam", SelfPopulatedLists.PropMedium.Values);
            // The first check of a new value returns true and the second returns false; a new list
            // for the same name then contains the value, so it was stored.
            Assert.True(SelfPopulatedLists.PropTreatment.CheckNewValue("Pruned"));
            Assert.False(SelfPopulatedLists.PropTreatment.CheckNewValue("Pruned"));
            Assert.Contains("Pruned", new SelfPopulatedList("PropTreatment").Values);
        }

        [Fact]
        public void SettingsHistoryTextPhrasesAndMapSettingsAreKeptBesideTheProgram()
        {
            Settings.Instance.LastUser = PdaDatabaseFixture.User;
            Settings.Instance.Update();
            // Dropping the instance forces a reread from the config file, which proves LastUser
            // was written there.
            Settings.DisposeInstance();
            Assert.Equal(PdaDatabaseFixture.User, Settings.Instance.LastUser);
            Assert.True(Settings.Instance.AllowGuestLogin);
            Assert.Equal(string.Empty, Settings.Instance.MapFolder);
            Assert.NotEqual(OemDeviceType.Unknown, Settings.Instance.DeviceType);

            OpenedCultivations.Instance.AddItem(new OpenedCultivation { AccId = 1, AccIdent = "2020-5", TaxonName = "Rosa canina", OpenedDate = DateTime.Today });
            OpenedCultivations.Instance.AddItem(new OpenedCultivation { AccId = 2, AccIdent = "2020-6" });
            // Adding accession 1 again does not give a third entry; after save, clear and load,
            // one entry per accession remains.
            OpenedCultivations.Instance.AddItem(new OpenedCultivation { AccId = 1, AccIdent = "2020-5" });
            OpenedCultivations.Save();
            OpenedCultivations.Instance.Clear();
            OpenedCultivations.Load();
            Assert.Equal(new[] { 1, 2 }, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(OpenedCultivations.Instance, o => o.AccId)));

            Assert.True(TextPhrases.Instance.AddIfNew("Needs water"));
            Assert.False(TextPhrases.Instance.AddIfNew("Needs water"));
            TextPhrases.Save();
            Assert.Contains("Needs water", File.ReadAllLines(ProgramFolder.PathOf("TextPhrases.txt")));

            // Writes the map settings file directly as an XML list, then drops the cached instance
            // so it is read from this file.
            using (var file = File.Create(ProgramFolder.PathOf(MapSettings.DefaultFileName)))
                new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Generic.List<MapSetting>)).Serialize(file,
                    new System.Collections.Generic.List<MapSetting> { new MapSetting(32, "OpenStreetMap", DateTime.Today, 12, 17, 14) });
            MapSettings.DisposeInstance();
            Assert.Equal(12, MapSettings.Instance.SettingByProviderId(32).MinZoom);
            // A provider id with no saved setting gives null.
            Assert.Null(MapSettings.Instance.SettingByProviderId(1));
        }
    }
}
