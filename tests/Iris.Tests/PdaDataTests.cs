extern alias pda;
using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using pda::IrisPda.Data;
using pda::IrisPda.Data.AccessionRSResultSets;
using Xunit;
using Rules = pda::Pellavo.Data.Rules;

namespace Iris.Tests
{
    /// <summary>
    /// The handheld database beside IrisPda.Data.dll (where Database opens it), built from 003's schema
    /// scripts, plus a few rows: a garden, a family/genus/taxon, two beds, item states, code lists (inspection condition and work type too), a user
    /// with all rights, a guest, and two accessions with one item and one photo each.
    /// </summary>
    public class PdaDatabaseFixture
    {
        public const string User = "ABC", Password = "secret";

        public PdaDatabaseFixture()
        {
            Database.Disconnect();
            CodeResultSets.DisposeInstances();
            UserDetails.DisposeInstance();
            string sdf = ProgramFolder.PathOf("IrisPda.sdf");
            File.Delete(sdf);
            string connectionString = DeviceDatabase.Create(sdf);
            using (var con = new SqlCeConnection(connectionString))
            {
                con.Open();
                DateTime d = new DateTime(2020, 1, 1);
                Exec(con, "INSERT INTO Garden_CF (GardenId, GardenCode, GardenName, AccNoType, AccFormat) VALUES (1, 'HBG', 'Garden', 1, @f)", "[{collcode} {accyear}-{accno}]/{itemno}");
                Exec(con, "INSERT INTO Family_CF (FamilyId, Family, HasAccessions) VALUES (10, 'Rosaceae', 1)");
                Exec(con, "INSERT INTO Genus_CF (GenusId, Genus, FamilyId, HasAccessions) VALUES (20, 'Rosa', 10, 1)");
                Exec(con, "INSERT INTO Genus_CF (GenusId, Genus, FamilyId) VALUES (21, 'Malus', 10)");
                Exec(con, "INSERT INTO Taxon_CF (TaxonId, TaxonName, GenusId, FamilyId, HasAccessions) VALUES (30, 'Rosa canina', 20, 10, 1)");
                Exec(con, "INSERT INTO Taxon_CF (TaxonId, TaxonName, GenusId, FamilyId) VALUES (31, 'Malus domestica', 21, 10)");
                Exec(con, "INSERT INTO CultPlace_CF (PlaceId, PlaceCode, PlaceName, PlaceCodeTree, PlaceKindType) VALUES (40, 'B1', 'Bed one', 'B1', 0)");
                Exec(con, "INSERT INTO CultPlace_CF (PlaceId, PlaceCode, PlaceName, PlaceCodeTree, PlaceKindType) VALUES (41, 'B2', 'Bed two', 'B2', 0)");
                Exec(con, "INSERT INTO CultStatus_CF (CultStatusId, CultStatusName, CultActive, StatusCode, StatusContext, SortSeq) VALUES (50, 'Living', 1, 'L', 0, 1)");
                Exec(con, "INSERT INTO CultStatus_CF (CultStatusId, CultStatusName, CultActive, StatusCode, StatusContext, SortSeq) VALUES (51, 'Dead', 0, 'D', 0, 2)");
                Exec(con, "INSERT INTO CultStatus_CF (CultStatusId, CultStatusName, CultActive, StatusCode, StatusContext, SortSeq) VALUES (52, 'Seed', 1, 'S', 1, 3)");
                Exec(con, "INSERT INTO CodeList_CF (CodeID, CodeListTypeID, CodeValue, CodeName) VALUES (60, 14, 'W', 'Wild')");
                Exec(con, "INSERT INTO CodeList_CF (CodeID, CodeListTypeID, CodeValue, CodeName) VALUES (61, 17, 'P', 'Plant')");
                Exec(con, "INSERT INTO CodeList_CF (CodeID, CodeListTypeID, CodeValue, CodeName) VALUES (62, 35, 'R', 'Requested')");
                Exec(con, "INSERT INTO CodeList_CF (CodeID, CodeListTypeID, CodeValue, CodeName) VALUES (63, 22, 'G', 'Good')");
                Exec(con, "INSERT INTO CodeList_CF (CodeID, CodeListTypeID, CodeValue, CodeName) VALUES (64, 26, 'P', 'Pruning')");
                Exec(con, "INSERT INTO LabelType_CF (LabelType, LabelName, LabelDescr, LabelUsage) VALUES (70, 'Std', 'Standard', 1)");
                Exec(con, "INSERT INTO LabelType_CF (LabelType, LabelName, LabelDescr, LabelUsage) VALUES (71, 'Big', 'Big sign', 2)");
                Exec(con, "INSERT INTO UserAccount_CF (UserInit, UserName, UserPwd, RoleId) VALUES (@u, 'Anna Berg', @p, 1)", User, Sha1(Password + User));
                Exec(con, "INSERT INTO UserAccount_CF (UserInit, UserName, RoleId) VALUES ('Guest', 'Guest', 2)");
                Exec(con, "INSERT INTO UserRoleAccess_CF (PersInit, RoleID, ValidFrom, ValidTo, AccLevel, Class) VALUES (@u, 1, @f, @t, 15, '*')", User, d, d.AddYears(80));
                Exec(con, "INSERT INTO UserRoleAccess_CF (PersInit, RoleID, ValidFrom, ValidTo, AccLevel, Class) VALUES ('Guest', 2, @f, @t, 1, 'WinApp.Forms.CollForm')", d, d.AddYears(80));
                Exec(con, "INSERT INTO Personnel_CF (PersInit, FullName) VALUES (@u, 'Anna Berg')", User);
                Exec(con, "INSERT INTO SelfPopList_CF (ColumnName, DropdownValue) VALUES ('PropMedium', 'Peat')");
                Exec(con, "INSERT INTO MapProvider_CF (DbID, ProviderType, ProviderName, Active, SortSeq) VALUES (32, 1, 'OpenStreetMap', 1, 1)");
                Exec(con, "INSERT INTO MapProvider_CF (DbID, ProviderType, ProviderName, Active, SortSeq) VALUES (1, 1, 'GoogleMap', 0, 2)");
                for (int acc = 1; acc <= 2; acc++)
                {
                    Exec(con, "INSERT INTO Accession_CF (AccId, TaxonId, TaxonName, GenusId, FamilyId, AccIdent, AccNoFull, AccYear, AccNo, AccType, ProvenanceID, RegInit, RegDate, ModInit, ModDate) "
                        + "VALUES (@a, 30, 'Rosa canina', 20, 10, @i, @n, @y, @no, 61, 60, 'ABC', @d, 'ABC', @d)", acc, "2020-" + (4 + acc), "HBG 2020-" + (4 + acc), "2020", 4 + acc, d);
                    Exec(con, "INSERT INTO Cultivation_CF (CultId, CultIdRef, AccId, AccIdent, ItemAccNoFull, TaxonId, GenusId, FamilyId, TaxonName, CultNo, PlaceId, CultStatusId, Active, ItemTypeID, RegInit, RegDate, ModInit, ModDate) "
                        + "VALUES (@c, @c, @a, @i, @n, 30, 20, 10, 'Rosa canina', 1, @p, 50, 1, 1, 'ABC', @d, 'ABC', @d)", 100 + acc, acc, "HBG 2020-" + (4 + acc), "HBG 2020-" + (4 + acc) + "/1", 39 + acc, d);
                    Exec(con, "INSERT INTO TaxonImage_CF (ImageId, TaxonId, AccId, CultId, ImageType, StatusType, ImageFull, ImageThumb, ImageSize, ModInit, ModDate) "
                        + "VALUES (@i, 30, @a, @c, 'jpg', 1, @f, @t, 3, 'ABC', @d)", 200 + acc, acc, 100 + acc, new byte[] { 1, 2, (byte)acc }, new byte[] { (byte)acc }, d);
                }
            }
            File.WriteAllText(ProgramFolder.PathOf("IrisPda.exe.config"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings>"
                + "<add key=\"SyncImages\" value=\"1\"/><add key=\"RememberLastUser\" value=\"1\"/><add key=\"LastUser\" value=\"\"/>"
                + "<add key=\"CameraCaptureQuality\" value=\"Normal\"/><add key=\"SearchMode\" value=\"\"/><add key=\"AllowGuestLogin\" value=\"1\"/>"
                + "</appSettings></configuration>");
            File.Delete(ProgramFolder.PathOf("OpenedCultivations.xml"));
            File.Delete(ProgramFolder.PathOf("TextPhrases.txt"));
            Settings.DisposeInstance();
        }

        private static void Exec(SqlCeConnection con, string sql, params object[] values)
        {
            using (var cmd = new SqlCeCommand(sql, con))
            {
                int i = 0;
                foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(sql, @"@\w+"))
                    if (!cmd.Parameters.Contains(m.Value))
                        cmd.Parameters.AddWithValue(m.Value, values[i++]);
                cmd.ExecuteNonQuery();
            }
        }

        public static string Sha1(string text)
        {
            using (var sha = SHA1.Create())
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(text)));
        }

        /// <summary>Logs on as fmMain.DoLogin does.</summary>
        public void Logon(string user = User)
        {
            UserDetails.DisposeInstance();
            using (var results = new UserResultSets())
            {
                Assert.True(user == "Guest" ? results.LogonGuest() : results.LogonUser(user, Password));
                UserDetails.InitInstance(results.UserAccount.UserInit, results.UserAccount.UserName, results.UserRoleAccess);
            }
        }
    }

    [CollectionDefinition("IrisPda database")]
    public class PdaDatabaseCollection : ICollectionFixture<PdaDatabaseFixture> { }

    [Collection("IrisPda database")]
    public class PdaDataTests
    {
        private readonly PdaDatabaseFixture db;

        public PdaDataTests(PdaDatabaseFixture fixture)
        {
            db = fixture;
            db.Logon();
        }

        [Fact]
        public void LogonChecksThePasswordAndGivesTheRightsOfTheRoles()
        {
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
            Assert.Throws<System.Security.SecurityException>(() => Accession.NewAccession());
        }

        [Fact]
        public void DatabaseVersionIsChecked()
        {
            Assert.True(Database.IsValidDatabaseVersion());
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
            Assert.Equal(2, SeekAccessionId.Lookup("2020-006", Settings.Instance.NumberingStyle, Database.IrisPdaConnection));
            Assert.Equal(0, SeekAccessionId.Lookup("2020-9", Settings.Instance.NumberingStyle, Database.IrisPdaConnection));

            int itemId;
            Assert.Equal(1, SeekAccessionId.LookupBarcode("HBG 2020-5/1", Database.IrisPdaConnection, out itemId));
            Assert.Equal(101, itemId);
            Assert.Equal(2, SeekAccessionId.LookupBarcode("HBG 2020-6", Database.IrisPdaConnection, out itemId));
        }

        [Fact]
        public void ItemSearchAppliesItsFilters()
        {
            var options = new CultivationSeekOptions { TaxonName = "Rosa*" };
            Assert.Equal(new[] { 1, 2 }, SearchAccIds(options));
            options.PlaceId = 41;
            Assert.Equal(new[] { 2 }, SearchAccIds(options));
            options = new CultivationSeekOptions { GenusId = 20, SearchFor = ActiveSearch.NotExisting };
            Assert.Empty(SearchAccIds(options));
            options = new CultivationSeekOptions { AccNo = "HBG 2020-5" };
            Assert.Equal(new[] { 1 }, SearchAccIds(options));
        }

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
            for (bool ok = genera.ReadFirst(); ok; ok = genera.Read())
            {
                object[] values = new object[genera.FieldCount];
                genera.GetValues(values);
                names[values[0]] = values[1];
            }
            Assert.Equal("Rosa", names[20]);

            using (var taxa = new Taxon_Resultset(20, Database.IrisPdaConnection))
            {
                Assert.True(taxa.Read());
                Assert.Equal("Rosa canina", taxa.GetString(taxa.GetOrdinal("TaxonName")));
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
            Assert.Equal(new byte[] { 1 }, photo.ImageThumb);
            Assert.True(photo.LoadImageFull());
            Assert.Equal(new byte[] { 1, 2, 1 }, File.ReadAllBytes(TaxonImage.ImageFileName));

            Assert.Throws<InvalidOperationException>(() => Accession.GetAccession(0));
        }

        /// <summary>A new Malus accession with one item in bed two and one photo, saved.</summary>
        private static Accession SaveNewAccession()
        {
            Accession acc = Accession.NewAccession();
            acc.AssignTaxonDetails(new TaxonDetails(31, 21, 10, "Malus domestica"));
            acc.ProvenanceID = 60;
            acc.AccType = 61;
            Cultivation item = acc.Cultivations.AddNewCultivation(acc);
            item.PlaceId = 41;
            item.CultStatusId = 50;
            item.PropMedium = "Compost";
            TaxonImage photo = acc.Taxonimages.AddNew();
            photo.ImageType = "jpg";
            photo.AssignTempImageId();
            photo.ImageThumb = new byte[] { 9 };
            photo.ImageSize = 2;
            photo.CultId = item.CultId;
            File.WriteAllBytes(TaxonImage.ImageFileName, new byte[] { 7, 8 });
            acc.Save();
            return acc;
        }

        [Fact]
        public void NewAccessionWithItemAndPhotoIsSavedAndReloaded()
        {
            Accession acc = SaveNewAccession();
            Assert.True(acc.AccId < 0);
            Assert.Equal(DateTime.Today.Year.ToString(), acc.AccYear);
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
            File.Delete(TaxonImage.ImageFileName);
            Assert.True(photo.LoadImageFull());
            Assert.Equal(new byte[] { 7, 8 }, File.ReadAllBytes(TaxonImage.ImageFileName));

            again.Comment = "edited";
            again.Cultivations[0].LabelCount = 2;
            again.Save();
            Accession third = Accession.GetAccession(acc.AccId);
            Assert.Equal("edited", third.Comment);
            Assert.Equal((short?)2, third.Cultivations[0].LabelCount);
            Assert.Single(third.Taxonimages);
        }

        [Fact]
        public void InvalidAccessionIsNotSavedAndNamesItsBrokenRules()
        {
            Accession acc = Accession.NewAccession();
            string missing;
            Assert.True(acc.RequiredFieldsAreMissing(out missing));
            Assert.Equal("'Provenance' and 'Taxon Name'", missing);
            acc.ProvenanceID = 60;
            acc.ProvenanceID = null;
            Assert.False(acc.IsValid);
            Assert.Throws<CslaCE.Validation.ValidationException>(() => acc.Save());
            var summary = new StringBuilder();
            Assert.True(acc.BrokenRulesSummery(CslaCE.Validation.RuleSeverity.Error, summary));
            Assert.Contains("ProvenanceID", summary.ToString());
            Assert.Equal(0, SeekAccessionId.Lookup(acc.AccIdent, AccessionNumberingStyle.YearNumber, Database.IrisPdaConnection));
        }

        [Fact]
        public void BulkUpdatesChangeStatusLabelsAndPlaceOfTheTaskItems()
        {
            Accession acc = SaveNewAccession();
            CollEvent task = CollEvent.NewEvent(Rules.EventKind.Task);
            task.EventEntries.AddNewAccessionItem(acc, acc.Cultivations[0]);
            var cn = Database.IrisPdaConnection;

            Cultivation.UpdateStatus(cn, task.EventEntries, 51, new DateTime(2024, 5, 6));
            Cultivation.UpdateLabelDetails(cn, task.EventEntries, LabelTypeIndex.Label2, 71, 62, 3);
            Cultivation.UpdateLocation(cn, task.EventEntries, 40);

            Cultivation item = Accession.GetAccession(acc.AccId).Cultivations[0];
            Assert.Equal(51, item.CultStatusId);
            Assert.Equal("20240506", item.CultStatusDate);
            Assert.Equal(71, item.LabelTypeID2);
            Assert.Equal((short?)3, item.LabelCount2);
            Assert.Equal("B1 Bed one", item.PlaceName);
            Assert.Null(item.LabelType);
        }

        [Fact]
        public void TaskAndInspectionKeepTheirEntries()
        {
            Accession acc = Accession.GetAccession(2);
            CollEvent task = CollEvent.NewEvent(Rules.EventKind.Task);
            task.EventName = "Prune";
            Assert.NotNull(task.EventEntries.AddNewAccession(acc));
            Assert.Null(task.EventEntries.AddNewAccession(acc));
            task.EventEntries.AddNewTaxon(31, "Malus domestica");
            task.EventEntries.AddNewLocation(41, "B2", "Bed two");
            task.Save();

            CollEvent loaded = CollEvent.GetEvent(task.EventID);
            Assert.Equal("Prune", loaded.EventName);
            Assert.Equal(3, loaded.EventEntries.Count);
            CollEventEntry first = loaded.EventEntries[0];
            Assert.Equal((int)Rules.EventEntryStatus.Open, first.EntryStatus);
            first.ToggleEntryStatus();
            CollEventEntry last = loaded.EventEntries[2];
            Assert.True(last.CanBeDeleted);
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
            Assert.Equal(102, inspection.ItemID);
            inspection.ToggleEntryStatus();
            round.Save();
            Assert.Equal(0, Assert.Single(CollEvent.GetEvent(round.EventID).Inspections).EntryStatus);
        }

        [Fact]
        public void CodeListsAndSelfPopulatedListsComeFromTheDatabase()
        {
            Assert.Equal("Wild", CodeResultSets.ProvenanceType.LookupString(60, "CodeName"));
            Assert.Equal("Plant", CodeResultSets.AccType.LookupString(61, "CodeName"));
            Assert.Equal("Requested", CodeResultSets.LabelStatusType.LookupString(62, "CodeName"));
            Assert.Equal("Bed two", CodeResultSets.CultPlace.LookupString(41, "PlaceName"));
            Assert.Equal("50,52", CodeResultSets.ActiveItemStatusCommatext);
            Assert.Equal("51", CodeResultSets.NotExistingItemStatusCommatext);
            Assert.True(CodeResultSets.ItemStatusIsPropagationContext(52));
            Assert.False(CodeResultSets.ItemStatusIsPropagationContext(50));
            Assert.True(CodeResultSets.LabelType.ReadFirst());
            Assert.Equal(70, CodeResultSets.LabelType.GetInt32(0));
            Assert.False(CodeResultSets.LabelType.Read());

            Assert.Equal(new[] { GMap.NET.MapProviders.GMapProviders.OpenStreetMap }, GMapProviderTypes.ActiveProviders());

            Assert.Contains("Peat", SelfPopulatedLists.PropMedium.Values);
            Assert.True(SelfPopulatedLists.PropTreatment.CheckNewValue("Pruned"));
            Assert.False(SelfPopulatedLists.PropTreatment.CheckNewValue("Pruned"));
            Assert.Contains("Pruned", new SelfPopulatedList("PropTreatment").Values);
        }

        [Fact]
        public void SettingsHistoryTextPhrasesAndMapSettingsAreKeptBesideTheProgram()
        {
            Settings.Instance.LastUser = PdaDatabaseFixture.User;
            Settings.Instance.Update();
            Settings.DisposeInstance();
            Assert.Equal(PdaDatabaseFixture.User, Settings.Instance.LastUser);
            Assert.True(Settings.Instance.AllowGuestLogin);
            Assert.Equal(string.Empty, Settings.Instance.MapFolder);
            Assert.NotEqual(OemDeviceType.Unknown, Settings.Instance.DeviceType);

            OpenedCultivations.Instance.AddItem(new OpenedCultivation { AccId = 1, AccIdent = "2020-5", TaxonName = "Rosa canina", OpenedDate = DateTime.Today });
            OpenedCultivations.Instance.AddItem(new OpenedCultivation { AccId = 2, AccIdent = "2020-6" });
            OpenedCultivations.Instance.AddItem(new OpenedCultivation { AccId = 1, AccIdent = "2020-5" });
            OpenedCultivations.Save();
            OpenedCultivations.Instance.Clear();
            OpenedCultivations.Load();
            Assert.Equal(new[] { 1, 2 }, System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(OpenedCultivations.Instance, o => o.AccId)));

            Assert.True(TextPhrases.Instance.AddIfNew("Needs water"));
            Assert.False(TextPhrases.Instance.AddIfNew("Needs water"));
            TextPhrases.Save();
            Assert.Contains("Needs water", File.ReadAllLines(ProgramFolder.PathOf("TextPhrases.txt")));

            using (var file = File.Create(ProgramFolder.PathOf(MapSettings.DefaultFileName)))
                new System.Xml.Serialization.XmlSerializer(typeof(System.Collections.Generic.List<MapSetting>)).Serialize(file,
                    new System.Collections.Generic.List<MapSetting> { new MapSetting(32, "OpenStreetMap", DateTime.Today, 12, 17, 14) });
            MapSettings.DisposeInstance();
            Assert.Equal(12, MapSettings.Instance.SettingByProviderId(32).MinZoom);
            Assert.Null(MapSettings.Instance.SettingByProviderId(1));
        }
    }
}
