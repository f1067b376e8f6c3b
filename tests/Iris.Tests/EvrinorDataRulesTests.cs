/*
 * Tests the rules layer: it loads, seeks, validates, stores and deletes a two-table DataSet
 * through a minimal DataSetRules subclass. It also covers static helpers for lookups, XML and JSON
 * packing, multi-language values and signed licence files. AccessionDataSet defines CollObject and
 * CollItem, linked by the relation CollObjectCollItem. AccessionRules registers one
 * PostValidateRules per table and hands out that DataSet as its internal one. Stored results are
 * checked with direct SQL through m_server.Scalar, so the class belongs to the "ServerDatabase"
 * collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Evrinor.Data.Rules;
using Xunit;

namespace Iris.Tests
{
    [Collection("ServerDatabase")]
    public class EvrinorDataRulesTests : IDisposable
    {
        private readonly ServerDatabase m_server = new ServerDatabase();

        public void Dispose()
        {
            m_server.Dispose();
        }

        /// <summary>
        /// The AllowDBNull and MaxLength settings are what validation enforces here: AccNoFull must
        /// be non-null and at most 30 characters, and PropEnvironment is limited to 60.
        /// </summary>
        private sealed class AccessionDataSet : DataSet
        {
            public readonly DataTable CollObject;
            public readonly DataTable CollItem;

            public AccessionDataSet()
            {
                CollObject = Tables.Add("CollObject");
                CollObject.Columns.Add("ObjectID", typeof(int)).AllowDBNull = false;
                CollObject.Columns.Add("CollID", typeof(int)).AllowDBNull = false;
                CollObject.Columns.Add("TaxonID", typeof(int));
                CollObject.Columns.Add("AccYear", typeof(int));
                CollObject.Columns.Add("AccNo", typeof(int));
                DataColumn accNoFull = CollObject.Columns.Add("AccNoFull", typeof(string));
                accNoFull.AllowDBNull = false;
                accNoFull.MaxLength = 30;
                CollObject.PrimaryKey = new[] { CollObject.Columns["ObjectID"] };

                CollItem = Tables.Add("CollItem");
                CollItem.Columns.Add("ItemID", typeof(int)).AllowDBNull = false;
                CollItem.Columns.Add("ObjectID", typeof(int)).AllowDBNull = false;
                CollItem.Columns.Add("ItemNo", typeof(int));
                CollItem.Columns.Add("PropEnvironment", typeof(string)).MaxLength = 60;
                CollItem.Columns.Add("Comment", typeof(string));
                CollItem.Columns.Add("StorageNo", typeof(string));
                CollItem.PrimaryKey = new[] { CollItem.Columns["ItemID"] };
                // Links each CollItem to its CollObject by ObjectID; the seek test expects the
                // items to follow their parent rows, and StoreData on CollObject to validate
                // CollItem as well.
                Relations.Add("CollObjectCollItem", CollObject.Columns["ObjectID"], CollItem.Columns["ObjectID"]);
            }
        }

        /// <summary>
        /// The events drop every subscriber and FormatSeek does nothing, so validation here is
        /// PostValidate run on each row.
        /// </summary>
        private sealed class PostValidateRules : DataTableRules
        {
            public override event TableRulesSyncTableEventHandler SyncTable { add { } remove { } }
            public override event TableRulesSyncRowEventHandler SyncRow { add { } remove { } }
            public override void FormatSeek(DataRow rw) { }
            public override void Validate(DataTable dt) { foreach (DataRow rw in dt.Rows) Validate(rw); }
            public override void Validate(DataRow rw) { PostValidate(rw); }
        }

        /// <summary>
        /// m_rules backs TableRulesCollection and is filled by AddTableRules, keyed by table name;
        /// Typecheck rejects any DataSet that is not an AccessionDataSet with ArgumentException.
        /// </summary>
        private sealed class AccessionRules : DataSetRules
        {
            private readonly Hashtable m_rules = new Hashtable();
            private readonly AccessionDataSet m_ds = new AccessionDataSet();

            public AccessionRules()
            {
                AddTableRules("CollObject", new PostValidateRules());
                AddTableRules("CollItem", new PostValidateRules());
            }

            protected override void OnSyncTable(DataTable sender, EventArgs e) { }
            protected override void OnSyncRow(DataRow sender, EventArgs e) { }
            protected override DataSet SetInternalDataSet() { return m_ds; }
            protected override void Typecheck(DataSet ds) { if (!(ds is AccessionDataSet)) throw new ArgumentException("AccessionDataSet expected"); }
            protected override IDictionary TableRulesCollection { get { return m_rules; } }
        }

        [Fact]
        public void FillSeekStoreAndDeleteThroughDataSetRules()
        {
            var rules = new AccessionRules();
            var ds = (AccessionDataSet)rules.InternalDataSet;

            // The expected counts, 3 objects and 4 items, are the rows the database holds.
            rules.FillData(ds);
            Assert.Equal(3, ds.CollObject.Rows.Count);
            Assert.Equal(4, ds.CollItem.Rows.Count);

            // the accessions of collection 2, with their items
            DataRow find = ds.CollObject.NewRow();
            // Only CollID is set in the find row, with the "=" relation, so the seek keeps
            // collection 2's accessions sorted by AccNo: one object, 1003, and its single item,
            // 2004.
            DataTableRules.SetColRel(ds.CollObject.Columns["CollID"], "=");
            find["CollID"] = 2;
            rules.SeekData(ds, find, "AccNo");
            Assert.Equal(1003, Assert.Single(ds.CollObject.Select())["ObjectID"]);
            Assert.Equal(2004, Assert.Single(ds.CollItem.Select())["ItemID"]);

            // a new accession without its number is refused before the database is touched
            DataRow acc = ds.CollObject.Rows.Add(1004, 2, 102, 2026, 1, "   ");
            Assert.False(rules.StoreData(ds));
            Assert.Equal(DataTableRules.ValueMissingText(), acc.GetColumnError("AccNoFull"));
            Assert.Equal(DataTableRules.DataErrorText(), acc.RowError);
            Assert.Equal(0L, m_server.Scalar("SELECT COUNT(*) FROM CollObject WHERE ObjectID = 1004"));

            // The errors are cleared before storing the corrected number; afterwards
            // HasChanges(ds, false) reports nothing pending and the database holds "2026-0001".
            DataSetRules.ClearErrors(ds);
            acc["AccNoFull"] = "2026-0001";
            Assert.True(rules.StoreData(ds));
            Assert.False(DataSetRules.HasChanges(ds, false));
            Assert.Equal("2026-0001", m_server.Scalar("SELECT AccNoFull FROM CollObject WHERE ObjectID = 1004"));

            // The filter reloads only row 1004, so DeleteData removes exactly that row from the
            // table and from the database.
            rules.SeekData(ds.CollObject, "ObjectID = 1004");
            Assert.True(rules.DeleteData(ds, ds.CollObject));
            Assert.Equal(0, ds.CollObject.Rows.Count);
            Assert.Equal(0L, m_server.Scalar("SELECT COUNT(*) FROM CollObject WHERE ObjectID = 1004"));
        }

        [Fact]
        public void StoreOfATableValidatesItsChildTables()
        {
            var rules = new AccessionRules();
            var ds = (AccessionDataSet)rules.InternalDataSet;
            // With PropEnvironment made non-null, the item's single space counts as missing, so
            // storing only the parent table still fails on the child row and writes no object
            // 1005.
            ds.CollItem.Columns["PropEnvironment"].AllowDBNull = false;
            ds.CollObject.Rows.Add(1005, 1, 101, 2026, 2, "2026-0002");
            DataRow item = ds.CollItem.Rows.Add(2005, 1005, 1, " ", null, null);

            Assert.False(rules.StoreData(ds, ds.CollObject));
            Assert.Equal(DataTableRules.ValueMissingText(), item.GetColumnError("PropEnvironment"));
            Assert.Equal(0L, m_server.Scalar("SELECT COUNT(*) FROM CollObject WHERE ObjectID = 1005"));
        }

        [Fact]
        public void DataSetPackedAsXmlAndAsJsonUnpacksToTheSameValues()
        {
            var ds = new DataSet("Garden");
            DataTable taxa = ds.Tables.Add("Taxon");
            taxa.Columns.Add("TaxonID", typeof(int));
            taxa.Columns.Add("TaxonName", typeof(string));
            taxa.Rows.Add(101, "Rosa canina");
            taxa.Rows.Add(102, "Malus sylvestris \u00e4\u00f6");

            DataSet xml = DataSetRules.DecompressXML(DataSetRules.CompressXML(ds));
            Assert.Equal("Malus sylvestris \u00e4\u00f6", xml.Tables["Taxon"].Rows[1]["TaxonName"]);
            // written without schema: every value comes back as text
            Assert.Equal("101", xml.Tables["Taxon"].Rows[0]["TaxonID"]);

            // Unlike the XML round trip, JSON returns the number as a long (101L), not as text,
            // and keeps the non-ASCII name.
            DataSet json = DataSetRules.DecompressJSON(DataSetRules.CompressJSON(ds));
            Assert.Equal(2, json.Tables["Taxon"].Rows.Count);
            Assert.Equal(101L, json.Tables["Taxon"].Rows[0]["TaxonID"]);
            Assert.Equal("Malus sylvestris \u00e4\u00f6", json.Tables["Taxon"].Rows[1]["TaxonName"]);
        }

        [Fact]
        public void PostValidateTrimsCutsAndNullsValues()
        {
            var ds = new AccessionDataSet();
            ds.EnforceConstraints = false;
            // Constraints are off so the item can reference ObjectID 1001 without a parent row in
            // this DataSet.
            DataRow item = ds.CollItem.Rows.Add(2010, 1001, 1, new string('x', 70), "   ", " B7 ");

            // PostValidate cuts the 70-character value to the column's MaxLength of 60, turns the
            // all-space Comment into DBNull and trims " B7 " to "B7", without setting any errors.
            new PostValidateRules().PostValidate(item);

            Assert.Equal(60, ((string)item["PropEnvironment"]).Length);
            Assert.True(item.IsNull("Comment"));
            Assert.Equal("B7", item["StorageNo"]);
            Assert.False(item.HasErrors);
        }

        [Fact]
        public void LookupsReadMissingRowsFromTheDatabase()
        {
            var ds = new AccessionDataSet();
            DataRow found = ds.CollObject.NewRow();

            // The table is empty, so key 1002 is read from the database into found; key 9999
            // returns false, with null passed as the target row.
            Assert.True(DataTableRules.LookupData(ds.CollObject, (object)1002, found));
            Assert.Equal("2025-0007", found["AccNoFull"]);
            Assert.False(DataTableRules.LookupData(ds.CollObject, (object)9999, null));
            Assert.Equal(1002, DataTableRules.FindRowByField(ds.CollObject, ds.CollObject.Columns["AccNoFull"], "2025-0007")["ObjectID"]);

            DataSet values = DataTableRules.QueryFieldValues("CollItem", "PropEnvironment", "PropEnvironment IS NOT NULL");
            var environments = new List<string>();
            foreach (DataRow rw in values.Tables[0].Rows) environments.Add((string)rw[0]);
            // Sorted first, so the assertion does not depend on the order in which the query
            // returns values.
            environments.Sort();
            Assert.Equal(new[] { "Shade", "Sun" }, environments);
        }

        [Fact]
        public void MultiLanguageValuesKeepOneTextPerLanguage()
        {
            // Given with spaces and upper case, yet "en" and "de" resolve below; the finally block
            // resets the static setting so other tests do not inherit it.
            LangConfig.Languages = "EN | de";
            try
            {
                string value = LangHandler.ListToEditValue(new List<LangItem> { new LangItem("en", "Dog rose"), new LangItem("de", " Hundsrose ") });

                // The display is the English text with "[+ 2]"; the German text comes back
                // trimmed, and "fr", which is not configured, falls back to the English text.
                Assert.Equal("Dog rose [+ 2]", LangHandler.GetDisplayText(value, true));
                Assert.Equal("Hundsrose", LangHandler.GetLanguageText("de", value));
                Assert.Equal("Dog rose", LangHandler.GetDefaultText(value, "fr"));

                // Merging a plain string replaces the English text only, and the German item stays
                // at index 1.
                object merged = LangHandler.MergeEditValues("Wild rose", value);
                Assert.Equal("Wild rose", LangHandler.GetLanguageText("en", merged));
                Assert.Equal("Hundsrose", LangHandler.EditValueToList(merged)[1].Value);
            }
            finally
            {
                LangConfig.Languages = null;
            }
        }

        [Fact]
        public void SignedLicenceVerifiesAndAChangedOneDoesNot()
        {
            // A unique temp folder keeps the key and licence files of separate runs apart.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string key = Path.Combine(folder, "public.xml");
                string licence = Path.Combine(folder, "licence.xml");
                string changed = Path.Combine(folder, "changed.xml");
                var signer = new XmlLicense();
                // The signer's public key is saved, and CreateLicense signs the XML into
                // licence.xml; changed.xml is a copy with PDALimit 3 turned into 9.
                signer.SavePublicKey(key);
                signer.CreateLicense("<License><Owner>Hortus Evrinor</Owner><PDALimit>3</PDALimit></License>", licence);
                File.WriteAllText(changed, File.ReadAllText(licence).Replace("<PDALimit>3<", "<PDALimit>9<"));

                var verifier = new XmlLicense();
                // A separate instance holding only the public key verifies the original and reads
                // PDALimit as "3".
                verifier.LoadPublicKey(key);
                Assert.True(verifier.VerifyLicense(licence));
                Assert.Equal("3", verifier.ReadLicense("PDALimit"));

                var other = new XmlLicense();
                other.LoadPublicKey(key);
                // The altered copy fails verification, and ReadLicense on that instance gives an
                // empty string.
                Assert.False(other.VerifyLicense(changed));
                Assert.Equal(string.Empty, other.ReadLicense("PDALimit"));
            }
            finally
            {
                // Attributes are reset to Normal first, because Directory.Delete fails on
                // read-only files.
                foreach (string file in Directory.GetFiles(folder)) File.SetAttributes(file, FileAttributes.Normal);
                Directory.Delete(folder, true);
            }
        }
    }
}
