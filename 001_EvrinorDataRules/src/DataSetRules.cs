/*
 * Base class for dataset business rules. Derived classes supply the dataset, a Typecheck for
 * incoming datasets, a name-keyed dictionary of per-table DataTableRules and handlers for those
 * rules' sync events. Instance methods first run Typecheck and any table rules (validation, seek
 * formatting), then call the static Direct methods. Each Direct method opens its own DataSetAccess
 * and accepts changes only after the access call returns. Static helpers detect pending changes
 * and row errors, and pack datasets into deflate-compressed XML or JSON byte arrays through
 * temporary files.
 */
using System;
using System.Data;
using System.IO;
using System.IO.Compression;
using Evrinor.Data.Access;

namespace Evrinor.Data.Rules
{
    public abstract class DataSetRules
    {
        protected DataSetRules() { }
        /// <summary>
        /// AddTableRules subscribes this to each registered rules object's SyncTable event;
        /// OnSyncRow is wired the same way for SyncRow.
        /// </summary>
        protected abstract void OnSyncTable(DataTable sender, EventArgs e);
        protected abstract void OnSyncRow(DataRow sender, EventArgs e);
        /// <summary>
        /// Called on every read of InternalDataSet.
        /// </summary>
        protected abstract DataSet SetInternalDataSet();
        /// <summary>
        /// Runs first in most instance methods, before any data access or validation; what it
        /// checks is up to the derived class.
        /// </summary>
        protected abstract void Typecheck(DataSet ds);
        /// <summary>
        /// Keyed by table name; GetTableRules and every rules lookup here read from it.
        /// </summary>
        protected abstract System.Collections.IDictionary TableRulesCollection { get; }

        /// <summary>
        /// add a tablerules for table tablename on dataset;
        /// if existing tablerule for this table, return it;
        /// </summary>
        protected DataTableRules AddTableRules(string tablename, DataTableRules tablerules)
        {
            // Null or empty names are never registered.
            if (String.IsNullOrEmpty(tablename)) return null;

            // An existing entry wins: the passed tablerules is neither stored nor subscribed, so
            // each table keeps one rules object with one set of handlers.
            if (TableRulesCollection.Contains(tablename))
                return (TableRulesCollection[tablename] as DataTableRules);
            else
            {
                // A null tablerules is stored too and reserves the name, so later calls return
                // null for it.
                TableRulesCollection.Add(tablename, tablerules);
                if (tablerules != null)
                {
                    tablerules.SyncTable +=
                        new DataTableRules.TableRulesSyncTableEventHandler(OnSyncTable);
                    tablerules.SyncRow +=
                        new DataTableRules.TableRulesSyncRowEventHandler(OnSyncRow);
                }
                return tablerules;
            }
        }

        /// <summary>
        /// Get TableRules of Table tablename;
        /// </summary>
        /// <param name="tablename">tablename</param>
        /// <returns>DataTableRules</returns>
        public DataTableRules GetTableRules(string tablename)
        {
            // Callers in this class treat a null result as "no rules for this table".
            return (DataTableRules)TableRulesCollection[tablename];
        }

        /// <summary>
        /// Dataset provided by this rule;
        /// </summary>
        public DataSet InternalDataSet
        {
            // Nothing is cached here; each read calls SetInternalDataSet again.
            get { return SetInternalDataSet(); }
        }

        /// <summary>
        /// prepare dataset for data display;
        /// </summary>
        /// <param name="ds">DataSet</param>
        public virtual void PrepareData(DataSet ds, bool clear)
        {
            Typecheck(ds);

            // Clear removes the rows of every table but keeps the schema and relations.
            if (clear) ds.Clear();
        }

        /// <summary>
        /// fill dataset with data from database, as queried;
        /// </summary>
        /// <param name="ds">DataSet</param>
        public virtual void FillData(DataSet ds)
        {
            Typecheck(ds);

            FillDataDirect(ds);
        }

        /// <summary>
        /// fill dataset with data from database, as queried;
        /// </summary>
        /// <param name="ds">DataSet</param>
        public static void FillDataDirect(DataSet ds)
        {
            // A null dataset is ignored and no access object is created.
            if (ds == null) return;
            // Every call opens its own access object and disposes it when the call ends.
            using (var ta = new DataSetAccess())
                ta.FillData(ds);
        }

        /// <summary>
        /// Fill Ordered DataSet;
        /// </summary>
        public virtual void FillData(DataSet ds, DataTable dt, string order)
        {
            Typecheck(ds);

            FillDataDirect(ds, dt, order);
        }

        public static void FillDataDirect(DataSet ds, DataTable dt, string order)
        {
            if (ds == null || dt == null) return;
            using (var ta = new DataSetAccess())
                ta.FillData(ds, dt, order);
        }

        /// <summary>
        /// seek dataset with data from database, using key match of datarow rw;
        /// </summary>
        /// <param name="ds">DataSet</param>
        /// <param name="rw">DataRow</param>
        /// <param name="order">string</param>
        public virtual void SeekData(DataSet ds, DataRow rw, string order)
        {
            Typecheck(ds);
            if (rw == null) return;

            DataTableRules tblRules = this.GetTableRules(rw.Table.TableName);
            // The rules receive the key row before the seek, so any change FormatSeek makes to it
            // is what the access layer sees.
            if (tblRules != null) tblRules.FormatSeek(rw);

            SeekDataDirect(ds, rw, order);
        }

        /// <summary>
        /// seek dataset with data from database, using key match of datarow rw;
        /// </summary>
        /// <param name="ds">DataSet</param>
        /// <param name="rw">DataRow</param>
        /// <param name="order">string</param>
        public static void SeekDataDirect(DataSet ds, DataRow rw, string order)
        {
            if (ds == null || rw == null) return;
            using (var ta = new DataSetAccess())
                ta.SeekData(ds, rw, order);
        }

        /// <summary>
        /// seek a datatable (table) with data from database;
        /// </summary>
        /// <param name="dt">DataTable</param>
        /// <param name="rw">DataRow</param>
        /// <param name="order">string</param>
        public virtual void SeekData(DataTable dt, DataRow rw, string order)
        {
            // dt must not be null, because its DataSet is read before any check.
            Typecheck(dt.DataSet);
            if (rw == null) return;

            DataTableRules tblRules = this.GetTableRules(dt.TableName);
            if (tblRules != null) tblRules.FormatSeek(rw);

            SeekDataDirect(dt, rw, order);
        }

        /// <summary>
        /// seek a datatable (table) with data from database;
        /// </summary>
        /// <param name="dt">DataTable</param>
        /// <param name="rw">DataRow</param>
        /// <param name="order">string</param>
        public static void SeekDataDirect(DataTable dt, DataRow rw, string order)
        {
            if (dt == null || rw == null) return;
            using (var ta = new DataSetAccess())
                ta.SeekData(dt, rw, order);
        }

        /// <summary>
        /// seek a datatable (table) with data from database;
        /// </summary>
        /// <param name="dt">DataTable</param>
        /// <param name="where">string</param>
        public virtual void SeekData(DataTable dt, string where)
        {
            Typecheck(dt.DataSet);

            // The where text goes to the access layer as given; no table rules are applied.
            SeekDataDirect(dt, where);
        }

        /// <summary>
        /// seek a datatable (table) with data from database;
        /// </summary>
        /// <param name="dt">DataTable</param>
        /// <param name="where">string</param>
        public static void SeekDataDirect(DataTable dt, string where)
        {
            if (dt == null) return;
            using (var ta = new DataSetAccess())
                ta.SeekData(dt, where);
        }

        /// <summary>
        /// seek a datatable (table) with data from database;
        /// </summary>
        /// <param name="dt">DataTable</param>
        /// <param name="whereCommand">IDbCommand</param>
        /// <param name="order">string</param>
        public virtual void SeekData(DataTable dt, IDbCommand whereCommand, string order)
        {
            Typecheck(dt.DataSet);

            // Unlike the row-based overloads, no FormatSeek runs here.
            SeekDataDirect(dt, whereCommand, order);
        }

        /// <summary>
        /// seek a datatable (table) with data from database;
        /// </summary>
        /// <param name="dt">DataTable</param>
        /// <param name="whereCommand">IDbCommand</param>
        /// <param name="order">string</param>
        public static void SeekDataDirect(DataTable dt, IDbCommand whereCommand, string order)
        {
            if (dt == null) return;
            using (var ta = new DataSetAccess())
                ta.SeekData(dt, whereCommand, order);
        }

        /// <summary>
        /// get dataset (one record) from database, using key match of datarow Row;
        /// </summary>
        /// <param name="ds">dataset</param>
        /// <param name="rw">datarow</param>
        public virtual void GetData(DataSet ds, DataRow rw)
        {
            Typecheck(ds);

            // Only Typecheck runs first; ds and rw go to the access layer without a null check.
            using (var ta = new DataSetAccess())
                ta.GetData(ds, rw);

            // This repeats Typecheck but keeps the loaded rows, since clear is false.
            PrepareData(ds, false);
        }

        /// <summary>
        /// Store data in corresponding target Tables;
        /// </summary>
        /// <returns> bool </returns>
        public virtual bool StoreData(DataSet ds)
        {
            // The table rules attach errors to rows. Any error makes ds.HasErrors true and stops
            // the save before the database is touched.
            Validate(ds);
            if (ds.HasErrors) return false;

            StoreDataDirect(ds);

            PrepareData(ds, false);

            return true;
        }

        /// <summary>
        /// Store data in corresponding target Tables;
        /// </summary>
        /// <returns> void </returns>
        public static void StoreDataDirect(DataSet ds)
        {
            if (ds == null) return;
            // After this returns, the AcceptChanges call below marks added and modified rows
            // Unchanged and removes deleted ones, so HasChanges reports false afterwards.
            using (var ta = new DataSetAccess())
                ta.StoreData(ds);
            // Accept Changes only When Store is Successful;
            ds.AcceptChanges();
        }

        /// <summary>
        /// Store data in corresponding target Table;
        /// </summary>
        /// <returns> bool </returns>
        public virtual bool StoreData(DataSet ds, DataTable dt)
        {
            // Only dt and the child tables reached through its constrained relations are
            // validated. A view reports no errors and goes on to be stored.
            bool HasErrors = ValidateRelatedTables(ds, dt);
            if (HasErrors) return false;

            StoreDataDirect(ds, dt);

            PrepareData(ds, false);

            return true;
        }

        /// <summary>
        /// Store data in corresponding target Table;
        /// </summary>
        /// <returns> void </returns>
        public static void StoreDataDirect(DataSet ds, DataTable dt)
        {
            if (ds == null || dt == null) return;
            // Only dt's changes are accepted; other tables keep their pending rows.
            using (var ta = new DataSetAccess())
                ta.StoreData(ds, dt);
            // Accept Changes only When Store is Successful;
            dt.AcceptChanges();
        }

        /// <summary>
        /// Delete data in corresponding target Tables;
        /// </summary>
        /// <returns> bool </returns>
        public virtual bool DeleteData(DataSet ds, DataTable dt)
        {
            // No validation runs, and true is returned whenever the access layer does not throw.
            DeleteDataDirect(ds, dt);

            // clear is true, so every row is removed from the dataset after the delete.
            PrepareData(ds, true);

            return true;
        }

        /// <summary>
        /// Delete data in corresponding target Table;
        /// </summary>
        /// <returns> void </returns>
        public static void DeleteDataDirect(DataSet ds, DataTable dt)
        {
            if (ds == null || dt == null) return;
            // Changes are accepted on the whole dataset, not only on dt.
            using (var ta = new DataSetAccess())
                ta.DeleteData(ds, dt);
            // Accept Changes only When Delete is Successful;
            ds.AcceptChanges();
        }

        /// <summary>
        /// rules for inner data validate, will attache all errors to dataset;
        /// </summary>
        /// <param name="ds">DataSet</param>
        public virtual void Validate(DataSet ds)
        {
            Typecheck(ds);

            // Tables without registered rules are skipped.
            foreach (DataTable dt in ds.Tables)
            {
                DataTableRules dtr = this.GetTableRules(dt.TableName);
                if (dtr != null) dtr.Validate(dt);
            }
        }

        /// <summary>
        /// rules for inner datatable validate, will attache all errors to datatable;
        /// </summary>
        /// <param name="dt">DataTable</param>
        public virtual void Validate(DataTable dt)
        {
            if (dt == null) return;
            DataTableRules dtr = this.GetTableRules(dt.TableName);
            if (dtr != null) dtr.Validate(dt);
        }

        /// <summary>
        /// rules for inner datarow validate, will attache all errors to its own columns;
        /// </summary>
        /// <param name="rw">DataRow</param>
        public virtual void Validate(DataRow rw)
        {
            if (rw == null) return;
            DataTableRules dtr = this.GetTableRules(rw.Table.TableName);
            if (dtr != null) dtr.Validate(rw);
        }

        public virtual bool ValidateRelatedTables(DataSet ds, DataTable dt)
        {
            // Views are neither validated nor followed and count as error-free.
            if (SqlBuilder.IsView(dt)) return false;

            this.Validate(dt);
            // Read right after this table is validated; results from child tables are OR-ed into
            // it below.
            bool HasErrors = dt.HasErrors;

            foreach (DataRelation dr in dt.ChildRelations)
            {
                // Only relations carrying a foreign-key constraint are followed. Each child table
                // is looked up by name in ds, and the recursion continues through its own child
                // relations.
                if (dr.ChildKeyConstraint != null)
                {
                    DataTable Dt = ds.Tables[dr.ChildTable.TableName];
                    bool HasDetailErrors = ValidateRelatedTables(ds, Dt);
                    if (HasDetailErrors) HasErrors = true;
                }
            }
            return HasErrors;
        }

        /// <summary>
        /// Clear errors;
        /// </summary>
        /// <param name="ds">DataSet</param>
        public static void ClearErrors(DataSet ds)
        {
            foreach (DataTable dt in ds.Tables)
            {
                // Clearing is delegated to DataTableRules one table at a time.
                DataTableRules.ClearErrors(dt);
            }
        }

        public static bool HasChanges(DataRow dr, bool ignorenullrow)
        {
            // Deleted and Modified are flag bits, so a row in either state counts as changed at
            // once.
            if ((dr.RowState & (DataRowState.Deleted | DataRowState.Modified)) != 0) return true;
            bool Result = false;
            // Added rows count unless ignorenullrow is set. In that case a row whose every column
            // is null, such as an untouched new row, is not a change. Unchanged and Detached rows
            // always give false.
            if ((dr.RowState == DataRowState.Added))
            {
                if (ignorenullrow)
                {
                    foreach (DataColumn dc in dr.Table.Columns)
                        if (!dr.IsNull(dc))
                        {
                            Result = true;
                            break;
                        }
                }
                else Result = true;
            }
            return Result;
        }

        public static bool HasChanges(DataTable dt, bool ignorenullrow)
        {
            bool Result = false;

            // Stops at the first changed row.
            foreach (DataRow dr in dt.Rows)
            {
                if (HasChanges(dr, ignorenullrow))
                {
                    Result = true;
                    break;
                }
            }
            return Result;
        }

        public static bool HasChanges(DataSet ds, bool ignorenullrow)
        {
            bool Result = false;

            foreach (DataTable dt in ds.Tables)
            {
                // Views are skipped, so pending edits in them never make the dataset report
                // changes.
                if (!SqlBuilder.IsView(dt) && HasChanges(dt, ignorenullrow))
                {
                    Result = true;
                    break;
                }
            }
            return Result;
        }

        public static bool HasErrors(DataView dv)
        {
            bool HasErrors = false;

            // When the table reports no errors, no row is visited.
            if (!dv.Table.HasErrors) return HasErrors;

            // Only rows visible through the view count, so an error in a filtered-out row still
            // gives false.
            foreach (DataRowView dvr in dv)
            {
                if (dvr.Row.HasErrors)
                {
                    HasErrors = true;
                    break;
                }
            }
            return HasErrors;
        }

        /// <summary>
        /// XML Compress;
        /// </summary>
        /// <param name="ds">dataset</param>
        /// <returns>byte[] zip</returns>
        public static byte[] CompressXML(DataSet ds)
        {
            // The XML is written to a temporary file, read back whole, then deflated into a second
            // temporary file.
            using (TempFile tmp = new TempFile())
            {
                // WriteXml
                ds.WriteXml(tmp.Path);

                byte[] bsrc = File.ReadAllBytes(tmp.Path);

                using (TempFile tmp1 = new TempFile())
                {
                    using (FileStream zip = new FileStream(tmp1.Path, FileMode.Create, FileAccess.ReadWrite))
                    {
                        // Because leaveOpen is true, disposing the deflate stream writes its final
                        // block without closing the file. The outer using then closes the file
                        // before it is read back.
                        using (DeflateStream deflate = new DeflateStream(zip, CompressionMode.Compress, true))
                        {
                            deflate.Write(bsrc, 0, bsrc.Length);
                        }
                    }
                    // The result is raw deflate data with no zip or gzip header. Only the data is
                    // written, without a schema; DecompressXML reads it back.
                    return File.ReadAllBytes(tmp1.Path);
                }
            }
        }

        /// <summary>
        /// XML Decompress;
        /// </summary>
        /// <param name="byteDs">byte[] zip</param>
        /// <returns>dataset</returns>
        public static DataSet DecompressXML(byte[] byteDs)
        {
            // A fresh untyped dataset, whose schema ReadXml infers from the XML.
            DataSet ds = new DataSet();
            using (TempFile tmp = new TempFile())
            {
                using (FileStream zip = new FileStream(tmp.Path, FileMode.Create, FileAccess.ReadWrite))
                {
                    zip.Write(byteDs, 0, byteDs.Length);
                    // Rewinds so the inflate stream starts at the bytes just written.
                    zip.Position = 0;
                    using (DeflateStream inflate = new DeflateStream(zip, CompressionMode.Decompress, true))
                    {
                        ds.ReadXml(inflate);
                    }
                }
            }
            return ds;
        }

        /// <summary>
        /// JSON Compress;
        /// </summary>
        /// <param name="ds">dataset</param>
        /// <returns>byte[] zip</returns>
        public static byte[] CompressJSON(DataSet ds)
        {
            fastJSON.JSONParameters jsonParameters = new fastJSON.JSONParameters();
            jsonParameters.UseEscapedUnicode = false;

            using (TempFile tmp = new TempFile())
            {
                using (FileStream fs = new FileStream(tmp.Path, FileMode.Create, FileAccess.ReadWrite))
                {
                    // The writer closes the file stream when disposed, so the JSON is fully on
                    // disk before it is read back.
                    using (StreamWriter sw = new StreamWriter(fs))
                    {
                        sw.Write(fastJSON.JSON.ToJSON(ds, jsonParameters));
                    }
                }

                byte[] bsrc = File.ReadAllBytes(tmp.Path);

                using (TempFile tmp1 = new TempFile())
                {
                    using (FileStream zip = new FileStream(tmp1.Path, FileMode.Create, FileAccess.ReadWrite))
                    {
                        using (DeflateStream deflate = new DeflateStream(zip, CompressionMode.Compress, true))
                        {
                            deflate.Write(bsrc, 0, bsrc.Length);
                        }
                    }
                    // The output uses the same raw deflate format as CompressXML.
                    return File.ReadAllBytes(tmp1.Path);
                }
            }
        }

        /// <summary>
        /// JSON Decompress;
        /// </summary>
        /// <param name="byteJson">byte[] zip</param>
        /// <returns>dataset</returns>
        public static DataSet DecompressJSON(byte[] byteJson)
        {
            fastJSON.JSONParameters jsonParameters = new fastJSON.JSONParameters();
            jsonParameters.UseEscapedUnicode = false;

            using (TempFile tmp = new TempFile())
            {
                using (FileStream zip = new FileStream(tmp.Path, FileMode.Create, FileAccess.ReadWrite))
                {
                    zip.Write(byteJson, 0, byteJson.Length);
                    // Rewinds so the inflate stream starts at the bytes just written.
                    zip.Position = 0;
                    using (DeflateStream inflate = new DeflateStream(zip, CompressionMode.Decompress, true))
                    using (StreamReader sr = new StreamReader(inflate))
                    {
                        // The whole inflated text is read into one string before fastJSON turns it
                        // back into a DataSet.
                        return fastJSON.JSON.ToObject<DataSet>(sr.ReadToEnd(), jsonParameters);
                    }
                }
            }
        }

        private static byte[] ReadFullStream(Stream stream)
        {
            byte[] buffer = new byte[4096];
            using (MemoryStream memoryStream = new MemoryStream())
            {
                while (true)
                {
                    // Reads in 4096-byte chunks until Read returns 0 at the end of the stream,
                    // then returns everything gathered.
                    int read = stream.Read(buffer, 0, buffer.Length);
                    if (read > 0) { memoryStream.Write(buffer, 0, read); }
                    else { return memoryStream.ToArray(); }
                }
            }
        }
    }
}
