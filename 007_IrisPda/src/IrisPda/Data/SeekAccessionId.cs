using System.Data.SqlServerCe;
using System;
using System.Text;
using System.Text.RegularExpressions;

namespace IrisPda.Data
{
    /// <summary>
    /// Tries to look up an accession (just the id, not yet displaying anything)
    /// based on an "AccNoFull" or an "ItemAccNoFull" code.
    /// 
    /// If the ItemAccNoFull code is successfully looked up, it then still needs to
    /// check that is is assigned to a cultivation and is thus in the database.
    /// If this is not the case it must be handled as for a accession.
    /// </summary>
    public class SeekAccessionId
    {
        public static int LookupBarcode(string barcode, SqlCeConnection connection, out int _itemID)
        {
            int ret = 0;
            _itemID = 0;
            if (!Regex.IsMatch(barcode, "^[a-zA-Z0-9]+$"))
            {
                ret = LookupBarcodeByItemAccNoFull(barcode, connection, out _itemID);
                if (ret != 0)
                    return ret;
            }

            // try looking up as AccNoFull
            ret = LookupBarcodeByAccNoFull(barcode, connection);
            if (ret != 0)
                return ret;

            // not found: try other supported lengths
            return LookupBarcodeByEncoding(barcode, connection);
        }

        /// <summary>
        /// Looks up the barcode as the ItemAccNoFull of a cultivation.
        /// Returns the accession id and gives the cultivation id in <paramref name="_itemID"/>.
        /// </summary>
        /// <param name="barcode"></param>
        /// <param name="connection"></param>
        /// <returns></returns>
        private static int LookupBarcodeByItemAccNoFull(string barcode, SqlCeConnection connection, out int _itemID)
        {
            int ret = 0;
            _itemID = 0; // not yet used because the cultivation must exist

            if (barcode.Length == 0)
                return ret;

            CultivationSeekOptions options = new CultivationSeekOptions();
            SqlCeCommand command;
            string sq1 = "SELECT AccId,CultId FROM Cultivation_CF WHERE ItemAccNoFull = @ItemAccNoFull";
            command = new SqlCeCommand(sq1, connection);
            command.Parameters.Add("@ItemAccNoFull", barcode);
            command.Parameters.Add("@AccNoFull", barcode);

            SqlCeResultSet rs = command.ExecuteResultSet(ResultSetOptions.Sensitive);
            if (rs.Read())
            {
                ret = rs.GetInt32(rs.GetOrdinal("AccId"));
                _itemID = rs.GetInt32(rs.GetOrdinal("CultId"));
            }

            command.Dispose();
            rs.Dispose();

            return ret;
        }

        /// <summary>
        /// Looks up the barcode as the AccNoFull of an accession.
        /// </summary>
        /// <param name="barcode"></param>
        /// <param name="connection"></param>
        /// <returns></returns>
        private static int LookupBarcodeByAccNoFull(string barcode, SqlCeConnection connection)
        {
            int ret = 0;

            if (barcode.Length == 0)
                return ret;

            CultivationSeekOptions options = new CultivationSeekOptions();
            SqlCeCommand command;
            string sq1 = "SELECT AccId FROM Accession_CF WHERE AccNoFull = @AccNoFull";
            command = new SqlCeCommand(sq1, connection);
            command.Parameters.Add("@AccNoFull", barcode);

            SqlCeResultSet rs = command.ExecuteResultSet(ResultSetOptions.Sensitive);
            if (rs.Read())
            {
                ret = rs.GetInt32(rs.GetOrdinal("AccId"));
            }

            command.Dispose();
            rs.Dispose();

            return ret;
        }

        /// <summary>
        /// Decodes the barcode into a year and a number and looks it up with the option
        /// <see cref="IrisPda.Data.AccessionNumberingStyle">AccessionNumberingStyle.YearNumber</see>.
        /// </summary>
        /// <param name="barcode"></param>
        /// <param name="connection"></param>
        /// <returns></returns>
        private static int LookupBarcodeByEncoding(string barcode, SqlCeConnection connection)
        {
            int ret = 0;

            if (barcode.Length == 0)
                return ret;

            int numZeroes = 0;
            bool bHasBegun = false;

            StringBuilder snum = new StringBuilder();
            foreach (char c in barcode)
            {
                if (Char.IsNumber(c))
                {
                    if (numZeroes <= 1)
                    {
                        // has not had more than one separator between number strings
                        if (snum.Length == 4)
                        {
                            // The first four numbers
                            snum.Append('-');
                            bHasBegun = true;
                        }
                        if (bHasBegun)
                        {

                            // Skip leading zeros, then add number
                            if (c != '0')
                            {
                                bHasBegun = false;
                                snum.Append(c);
                            }
                        }
                        else
                        {
                            // The first four numbers
                            snum.Append(c);
                        }
                    }
                    else
                    {
                        // Too many separators, illegal!
                        break;
                    }
                }
                else
                {
                    if (snum.Length < 4)
                    {
                        string year = DayMonthOrYear.DeduceYear(snum.ToString());
                        snum = new StringBuilder(year);
                    }
                    bHasBegun = true;
                    numZeroes++;
                }
            }

            if (snum.Length == 0)
                return ret;

            return Lookup(snum.ToString(), AccessionNumberingStyle.YearNumber, connection);
        }

        public static int Lookup(string searchExpr, AccessionNumberingStyle NumberingStyle, SqlCeConnection connection)
        {
            int ret = 0;
            SqlCeCommand command;
            SqlCeResultSet rs;
            CultivationSeekOptions options = new CultivationSeekOptions();

            string sq1;
            if (NumberingStyle == AccessionNumberingStyle.NumberOnly)
            {
                // Lookup AccNo
                if (searchExpr.Length == 0)
                    return ret;

                sq1 = "SELECT AccId FROM Accession_CF WHERE AccNo = @AccNo";
                command = new SqlCeCommand(sq1, connection);
                command.Parameters.Add("@AccNo", searchExpr);
                rs = command.ExecuteResultSet(ResultSetOptions.Sensitive);
            }
            else
            {
                // Lookup AccIdent
                options.SetAccIdent(searchExpr, NumberingStyle);

                if (options.IsEmpty)
                    return ret;

                sq1 = "SELECT AccId FROM Accession_CF WHERE AccIdent = @AccIdent";
                command = new SqlCeCommand(sq1, connection);
                command.Parameters.Add("@AccIdent", options.AccIdent);
                rs = command.ExecuteResultSet(ResultSetOptions.Insensitive);
            }

            if (rs.Read())
            {
                ret = rs.GetInt32(rs.GetOrdinal("AccId"));
            }

            command.Dispose();
            rs.Dispose();

            return ret;
        }
    }
}
