/*
 * Models rows of CollectionBasket_CF and moves them between memory and the database.
 * CollectionBasket holds one row: a collection id, a status and initials and dates for the last
 * change and for registration. CollectionBaskets is a list of these with id lookup, status checks
 * and comma-joined id text. SqlCollectionBasketHelper reads rows whose status is 0, writes back
 * status changes for baskets whose status is above Unhandled, and inserts whole lists. Every query
 * runs on the connection the caller passes in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Iris.SyncProvider.SyncServices
{
    public class CollectionBasket
    {
        public int     Collectionid { get; set; }
        public short   BasketStatus { get; set; }
        public string  ModInit      { get; set; }
        public DateTime ModDate      { get; set; }
        public string  RegInit      { get; set; }
        public DateTime RegDate      { get; set; }          
    }

    public class CollectionBaskets : List<CollectionBasket>
    {
        /// <summary>
        /// Linear search that returns the position of the first basket with the given id, or -1
        /// when none matches; with duplicate ids only the first is found.
        /// </summary>
        public int IndexOfCollectionId(int _collectionId)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Collectionid == _collectionId)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// True as soon as one basket still has the Unhandled status; an empty list gives false.
        /// </summary>
        public bool HasUnhandledBaskets
        {
            get
            {
                for (int i = 0; i < Count; i++)
                {
                    if (this[i].BasketStatus == (short)BasketStatus.Unhandled)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// True if any basket's status differs from Unhandled, so a mixed list reports true here
        /// and in HasUnhandledBaskets.
        /// </summary>
        public bool HasHandledBaskets
        {
            get
            {
                for (int i = 0; i < Count; i++)
                {
                    if (this[i].BasketStatus != (short)BasketStatus.Unhandled)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Joins ids in list order with commas and no spaces, e.g. ids 4, 17 and 9 give "4,17,9";
        /// an empty list gives an empty string.
        /// </summary>
        public string CollectionIdCommatext
        {
            get
            {
                if (Count == 0)
                    return String.Empty;

                string[] collIds = new string[Count];
                for (int i = 0; i < Count; i++)
                {
                    collIds[i] = this[i].Collectionid.ToString();
                }
                return String.Join(",", collIds);
            }
        }
    }

    public static class SqlCollectionBasketHelper
    {
        /// <summary>
        /// Only Collectionid and BasketStatus are filled; the initials stay null and the dates stay
        /// DateTime.MinValue until the caller sets them.
        /// </summary>
        public static CollectionBaskets GetUnhandledBaskets(DbConnection conn)
        {
            string query = "SELECT CollectionId,BasketStatus FROM CollectionBasket_CF WHERE BasketStatus = 0";

            CollectionBaskets baskets = new CollectionBaskets();
            using (DbCommand sqlCmd = SqlDbHelper.CreateCommand(conn, query))
            {
                using (DbDataReader dr = sqlCmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        CollectionBasket basket = new CollectionBasket();
                        // Columns are read by position, so they must stay in the order of the
                        // SELECT list.
                        basket.Collectionid = Convert.ToInt32(dr[0]);
                        basket.BasketStatus = Convert.ToInt16(dr[1]);
                        baskets.Add(basket);
                    }
                }
            }
            return baskets;
        }

        /// <summary>
        /// One command is built, and its parameter values are reassigned for each basket, giving
        /// one UPDATE per posted basket. Returns true if at least one UPDATE ran; an empty list
        /// returns false without building a command.
        /// </summary>
        public static bool UpdateHandledBaskets(DbConnection conn, CollectionBaskets baskets)
        {
            bool hasPostedBaskets = false;
            if (baskets.Count > 0)
            {
                string query =
                    "UPDATE CollectionBasket_CF SET BasketStatus = @BasketStatus, ModInit = @ModInit, ModDate = @ModDate WHERE CollectionId = @CollectionId";
                using (DbCommand cmd = SqlDbHelper.CreateCommand(conn, query))
                {
                    DbParameter paramBasketStatus = SqlDbHelper.AddParamDef(cmd, "@BasketStatus", SqlDbType.SmallInt);
                    DbParameter paramCollectionId = SqlDbHelper.AddParamDef(cmd, "@CollectionId", SqlDbType.Int);
                    DbParameter paramModInit = SqlDbHelper.AddParamDef(cmd, "@ModInit", SqlDbType.NChar);
                    DbParameter paramModDate = SqlDbHelper.AddParamDef(cmd, "@ModDate", SqlDbType.DateTime);

                    foreach (CollectionBasket basket in baskets)
                    {
                        // Statuses at or below Unhandled are skipped, so a basket that is still
                        // unhandled is never written back.
                        if (basket.BasketStatus > (short)BasketStatus.Unhandled)
                        {
                            paramCollectionId.Value = basket.Collectionid;
                            paramBasketStatus.Value = basket.BasketStatus;
                            paramModInit.Value = basket.ModInit;
                            paramModDate.Value = basket.ModDate;
                            // The affected row count is ignored, so a basket with no matching
                            // CollectionId row still counts as posted.
                            cmd.ExecuteNonQuery();

                            hasPostedBaskets = true;
                        }
                    }
                }
            }

            return hasPostedBaskets;
        }

        /// <summary>
        /// Inserts every basket with all six fields, whatever its status, and returns the list
        /// count rather than counting rows actually written. No transaction is opened here.
        /// </summary>
        public static int InsertBaskets(DbConnection conn, CollectionBaskets baskets)
        {
            int cnt = baskets.Count;
            if (cnt > 0)
            {
                string query =
                    "INSERT INTO CollectionBasket_CF (CollectionId, BasketStatus,ModInit,ModDate,RegInit,RegDate) values (@CollectionId, @BasketStatus, @ModInit, @ModDate, @RegInit, @RegDate)";
                using (DbCommand cmd = SqlDbHelper.CreateCommand(conn, query))
                {
                    DbParameter paramBasketStatus = SqlDbHelper.AddParamDef(cmd, "@BasketStatus", SqlDbType.SmallInt);
                    DbParameter paramCollectionId = SqlDbHelper.AddParamDef(cmd, "@CollectionId", SqlDbType.Int);
                    DbParameter paramModInit = SqlDbHelper.AddParamDef(cmd, "@ModInit", SqlDbType.NChar);
                    DbParameter paramModDate = SqlDbHelper.AddParamDef(cmd, "@ModDate", SqlDbType.DateTime);
                    DbParameter paramRegInit = SqlDbHelper.AddParamDef(cmd, "@RegInit", SqlDbType.NChar);
                    DbParameter paramRegDate = SqlDbHelper.AddParamDef(cmd, "@RegDate", SqlDbType.DateTime);

                    foreach (CollectionBasket basket in baskets)
                    {
                        paramCollectionId.Value = basket.Collectionid;
                        paramBasketStatus.Value = basket.BasketStatus;
                        paramModInit.Value = basket.ModInit;
                        paramModDate.Value = basket.ModDate;
                        paramRegInit.Value = basket.RegInit;
                        paramRegDate.Value = basket.RegDate;
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            return cnt;
        }
    }
}
