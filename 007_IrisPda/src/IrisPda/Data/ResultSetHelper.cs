/*
 * Adds extension methods to SqlCeResultSet that read columns with a fixed substitute for DBNull,
 * and that write columns under rules deciding when a zero, empty or null value becomes DBNull.
 * Each name-based overload resolves the ordinal with GetOrdinal and hands off to the index-based
 * overload, so both behave alike. Booleans travel as a three-state short (0 false, 1 true, 2 null)
 * between SafelyGetBoolAsShort and SafeSetValueBoolAsInt16. BLOB columns are streamed to and from
 * files in fixed-size chunks, for SqlCeUpdatableRecord as well.
 */
using System;
using System.Data.SqlServerCe;
using System.IO;

namespace IrisPda.Data
{
    static public class ResultSetHelper
    {
        /// <summary>
        /// DBNull and a stored empty string both come back as string.Empty, so callers cannot tell
        /// them apart.
        /// </summary>
        static public string SafelyGetString(this SqlCeResultSet obj, int column)
        {
            if (obj.IsDBNull(column))
                return string.Empty;
            return obj.GetString(column);
        }
        static public string SafelyGetString(this SqlCeResultSet obj, string name)
        {
            return obj.SafelyGetString(obj.GetOrdinal(name));
        }


        /// <summary>
        /// Returns 0 for DBNull. Use GetNullableShort where a null must stay distinct from a stored
        /// 0.
        /// </summary>
        static public short SafelyGetShort(this SqlCeResultSet obj, int column)
        {
            if (obj.IsDBNull(column))
                return 0;
            return obj.GetInt16(column);
        }
        static public short SafelyGetShort(this SqlCeResultSet obj, string name)
        {
            return obj.SafelyGetShort(obj.GetOrdinal(name));
        }
        static public Nullable<short> GetNullableShort(this SqlCeResultSet obj, int column)
        {
            if (obj.IsDBNull(column))
                return null;
            return obj.GetInt16(column);
        }
        static public Nullable<short> GetNullableShort(this SqlCeResultSet obj, string name)
        {
            return obj.GetNullableShort(obj.GetOrdinal(name));
        }
        static private short BoolAsShort(bool value)
        {
            if (value)
                return 1;
            return 0;
        }
        /// <summary>
        /// Encodes a nullable bit as a short: DBNull gives 2, true gives 1 and false gives 0.
        /// SafeSetValueBoolAsInt16 decodes the same values.
        /// </summary>
        static public short SafelyGetBoolAsShort(this SqlCeResultSet obj, int column)
        {
            if (obj.IsDBNull(column))
                return 2; //Null Value
            return ResultSetHelper.BoolAsShort(obj.GetBoolean(column));
        }
        static public short SafelyGetBoolAsShort(this SqlCeResultSet obj, string name)
        {
            return obj.SafelyGetBoolAsShort(obj.GetOrdinal(name));
        }

        /// <summary>
        /// DBNull maps to DateTime.MinValue, the same result GetDateTimeMin gives.
        /// </summary>
        static public DateTime SafelyGetDateTime(this SqlCeResultSet obj, int column)
        {
            if (obj.IsDBNull(column))
                return DateTime.MinValue;
            return obj.GetDateTime(column);
        }
        static public DateTime SafelyGetDateTime(this SqlCeResultSet obj, string name)
        {
            return obj.SafelyGetDateTime(obj.GetOrdinal(name));
        }

        /// <summary>
        /// Returns 0 for DBNull. SafeSetValueInt32 relies on this when deciding whether a 0 needs
        /// writing.
        /// </summary>
        static public int SafelyGetInt(this SqlCeResultSet obj, int column)
        {
            if (obj.IsDBNull(column))
                return 0;
            return obj.GetInt32(column);
        }
        static public int SafelyGetInt(this SqlCeResultSet obj, string name)
        {
            return obj.SafelyGetInt(obj.GetOrdinal(name));
        }
        static public Nullable<int> GetNullableInt(this SqlCeResultSet obj, int column)
        {
            if (obj.IsDBNull(column))
                return null;
            return obj.GetInt32(column);
        }
        static public Nullable<int> GetNullableInt(this SqlCeResultSet obj, string name)
        {
            return obj.GetNullableInt(obj.GetOrdinal(name));
        }

        /// <summary>
        /// DBNull reads as 0, and SafeSetValueDouble(double) writes a 0.0 back as DBNull.
        /// </summary>
        static public double SafelyGetDouble(this SqlCeResultSet obj, int column)
        {
            if (obj.IsDBNull(column))
                return 0;
            return obj.GetDouble(column);
        }
        static public double SafelyGetDouble(this SqlCeResultSet obj, string name)
        {
            return obj.SafelyGetDouble(obj.GetOrdinal(name));
        }
        static public Nullable<double> GetNullableDouble(this SqlCeResultSet obj, int column)
        {
            if (obj.IsDBNull(column))
                return null;
            return obj.GetDouble(column);
        }
        static public Nullable<double> GetNullableDouble(this SqlCeResultSet obj, string name)
        {
            return obj.GetNullableDouble(obj.GetOrdinal(name));
        }

        /// <summary>
        /// DBNull reads as 0, and SafeSetValueDecimal(decimal) writes a 0 back as DBNull.
        /// </summary>
        static public decimal SafelyGetDecimal(this SqlCeResultSet obj, int column)
        {
            if (obj.IsDBNull(column))
                return 0;
            return obj.GetDecimal(column);
        }
        static public decimal SafelyGetDecimal(this SqlCeResultSet obj, string name)
        {
            return obj.SafelyGetDecimal(obj.GetOrdinal(name));
        }
        static public Nullable<decimal> GetNullableDecimal(this SqlCeResultSet obj, int column)
        {
            if (obj.IsDBNull(column))
                return null;
            return obj.GetDecimal(column);
        }
        static public Nullable<decimal> GetNullableDecimal(this SqlCeResultSet obj, string name)
        {
            return obj.GetNullableDecimal(obj.GetOrdinal(name));
        }

        /// <summary>
        /// A null column reads as DateTime.MaxValue, so it compares later than any stored date.
        /// GetDateTimeMin gives the opposite.
        /// </summary>
        static public DateTime GetDateTimeMax(this SqlCeResultSet obj, int column)
        {
            if (obj.IsDBNull(column))
                return DateTime.MaxValue;
            return obj.GetDateTime(column);
        }
        static public DateTime GetDateTimeMax(this SqlCeResultSet obj, string name)
        {
            return obj.GetDateTimeMax(obj.GetOrdinal(name));
        }
        static public DateTime GetDateTimeMin(this SqlCeResultSet obj, int column)
        {
            if (obj.IsDBNull(column))
                return DateTime.MinValue;
            return obj.GetDateTime(column);
        }
        static public DateTime GetDateTimeMin(this SqlCeResultSet obj, string name)
        {
            return obj.GetDateTimeMin(obj.GetOrdinal(name));
        }
        /// <summary>
        /// Returns null rather than an empty array for DBNull. Otherwise it casts the boxed column
        /// value to byte[].
        /// </summary>
        static public byte[] SafelyGetBytes(this SqlCeResultSet obj, int column)
        {
            if (obj.IsDBNull(column))
                return null;
            return (byte[])obj[column];
        }
        static public byte[] SafelyGetBytes(this SqlCeResultSet obj, string name)
        {
            return obj.SafelyGetBytes(obj.GetOrdinal(name));
        }
        /// <summary>
        /// With a null or empty value, the column is written only when it currently holds text, so
        /// an existing DBNull or empty string is left alone. allownull then chooses between DBNull
        /// and string.Empty. For example, current "abc", value "" and allownull false stores an
        /// empty string.
        /// </summary>
        static public void SafeSetValueString(this SqlCeResultSet obj, string name, string value, bool allownull)
        {
            int column = obj.GetOrdinal(name);
            if (value == null || value.Length == 0)
            {
                if (obj.SafelyGetString(column).Length > 0)
                {
                    if (allownull)
                        obj.SetValue(column, DBNull.Value);
                    else
                        obj.SetString(column, string.Empty);
                }
            }
            else
                obj.SetString(column, value);
        }
        /// <summary>
        /// Defaults allownull to true, so clearing a non-empty column writes DBNull.
        /// </summary>
        static public void SafeSetValueString(this SqlCeResultSet obj, string name, string value)
        {
            obj.SafeSetValueString(name, value, true);
        }
        /// <summary>
        /// A 0 is written only when SafelyGetInt sees a non-zero current value. Because DBNull
        /// reads as 0, a null column stays null when 0 is assigned, while a column holding 5
        /// becomes 0.
        /// </summary>
        static public void SafeSetValueInt32(this SqlCeResultSet obj, string name, int value)
        {
            int column = obj.GetOrdinal(name);
            if (value == 0)
            {
                if (obj.SafelyGetInt(column) != 0)
                    obj.SetInt32(column, value);
            }
            else
                obj.SetInt32(column, value);
        }
        /// <summary>
        /// Null maps to DBNull, so unlike the int overload this one keeps a stored 0 distinct from
        /// no value.
        /// </summary>
        static public void SafeSetValueInt32(this SqlCeResultSet obj, string name, Nullable<int> value)
        {
            int column = obj.GetOrdinal(name);
            if (value == null)
            {
                obj.SetValue(column, DBNull.Value);
            }
            else
                obj.SetInt32(column, value.Value);
        }
        /// <summary>
        /// Follows the same rule as SafeSetValueInt32: a 0 overwrites only a non-zero current value
        /// and leaves DBNull in place.
        /// </summary>
        static public void SafeSetValueInt16(this SqlCeResultSet obj, string name, short value)
        {
            int column = obj.GetOrdinal(name);
            if (value == 0)
            {
                if (obj.SafelyGetShort(column) != 0)
                    obj.SetInt16(column, value);
            }
            else
                obj.SetInt16(column, value);
        }
        static public void SafeSetValueInt16(this SqlCeResultSet obj, string name, Nullable<short> value)
        {
            int column = obj.GetOrdinal(name);
            if (value == null)
            {
                obj.SetValue(column, DBNull.Value);
            }
            else
                obj.SetInt16(column, value.Value);
        }
        /// <summary>
        /// 2 stores DBNull and 1 stores true. Any other short, including 0 and values outside 0..2,
        /// stores false.
        /// </summary>
        static public void SafeSetValueBoolAsInt16(this SqlCeResultSet obj, string name, short value)
        {
            int column = obj.GetOrdinal(name);
            if (value == 2)
            {
                obj.SetValue(column, DBNull.Value);
            }
            else
                obj.SetBoolean(column, value == 1);
        }
        static public void SafeSetValueDouble(this SqlCeResultSet obj, string name, Nullable<double> value)
        {
            int column = obj.GetOrdinal(name);
            if (value == null)
            {
                obj.SetValue(column, DBNull.Value);
            }
            else
                obj.SetDouble(column, value.Value);
        }
        /// <summary>
        /// Zero is stored as DBNull, not 0.0. A later SafelyGetDouble then returns 0, and
        /// GetNullableDouble returns null.
        /// </summary>
        static public void SafeSetValueDouble(this SqlCeResultSet obj, string name, double value)
        {
            int column = obj.GetOrdinal(name);
            if (value == 0.0)
            {
                obj.SetValue(column, DBNull.Value);
            }
            else
                obj.SetDouble(column, value);
        }

        /// <summary>
        /// Zero is stored as DBNull. The Nullable&lt;decimal&gt; overload below keeps 0 as a value
        /// and uses null for DBNull.
        /// </summary>
        static public void SafeSetValueDecimal(this SqlCeResultSet obj, string name, decimal value)
        {
            int column = obj.GetOrdinal(name);
            if (value == 0)
            {
                obj.SetValue(column, DBNull.Value);
            }
            else
                obj.SetDecimal(column, value);
        }

        static public void SafeSetValueDecimal(this SqlCeResultSet obj, string name, Nullable<decimal> value)
        {
            int column = obj.GetOrdinal(name);
            if (value == null)
            {
                obj.SetValue(column, DBNull.Value);
            }
            else
                obj.SetDecimal(column, value.Value);
        }
        /// <summary>
        /// Streams the file with a 64 KB buffer.
        /// </summary>
        static public void SetBytesFromFile(this SqlCeResultSet obj, string name, string filename)
        {
            obj.SetBytesFromFile(name, filename, 64 * 1024);
        }
        /// <summary>
        /// The SetBytesFromFile will break up the information inte bufwrites no bigger than the passed in value.  
        /// If you are having problems maybe lowering the value to 32K will help
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="name"></param>
        /// <param name="filename"></param>
        /// <param name="buffersize"></param>
        static public void SetBytesFromFile(this SqlCeResultSet obj, string name, string filename, int buffersize)
        {
            int column = obj.GetOrdinal(name);
            byte[] buffer = new byte[buffersize];
            int read;

            int currentPos = 0;
            // Each chunk is written at a column offset equal to the bytes already copied. A
            // 153,600-byte file with a 65,536-byte buffer therefore goes in as 65,536 bytes at 0,
            // 65,536 at 65,536 and 22,528 at 131,072, and the loop ends when Read returns 0.
            // FileMode.Open requires the file to exist.
            using (FileStream fs = new FileStream(filename, FileMode.Open))
            {
                read = fs.Read(buffer, currentPos, buffersize);

                while (read > 0)
                {
                    obj.SetBytes(column, currentPos, buffer, 0, read);

                    currentPos += read;
                    read = fs.Read(buffer, 0, buffersize);
                }
            }

        }
        /// <summary>
        /// Sizes the array to the file's length and fills it with a single Read call starting at
        /// offset 0.
        /// </summary>
        static public byte[] GetFileAsBytes(string filename)
        {
            byte[] result;
            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                result = new byte[fs.Length];
                fs.Read(result, 0, Convert.ToInt32(fs.Length));
            }
            return result;
        }
        static public void SetBytesFromFile(this SqlCeUpdatableRecord obj, string name, string filename)
        {
            obj.SetBytesFromFile(name, filename, 64 * 1024);
        }
        /// <summary>
        /// The SetBytesFromFile will break up the information inte bufwrites no bigger than the passed in value.  
        /// If you are having problems maybe lowering the value to 32K will help
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="name"></param>
        /// <param name="filename"></param>
        /// <param name="buffersize"></param>
        static public void SetBytesFromFile(this SqlCeUpdatableRecord obj, string name, string filename, int buffersize)
        {
            int column = obj.GetOrdinal(name);

            byte[] buffer = new byte[buffersize];
            int read;

            // Copies in the same chunked way as the SqlCeResultSet overload, but this one keeps
            // the column offset in a long rather than an int.
            long currentPos = 0;
            using (FileStream fs = new FileStream(filename, FileMode.Open))
            {
                read = fs.Read(buffer, 0, buffersize);

                while (read > 0)
                {
                    obj.SetBytes(column, currentPos, buffer, 0, read);

                    currentPos += read;
                    read = fs.Read(buffer, 0, buffersize);
                }
            }

        }
        // This code is used to export an image or other BLOB from a database field
        static public long GetBytesToFile(this SqlCeResultSet obj, string name, string filename)
        {
            return obj.GetBytesToFile(name, filename, 64 * 1024);
        }
        /// <summary>
        /// The GetBytesToFile will break up the information inte bufwrites no bigger than the passed in value.  
        /// If you are having problems maybe lowering the value to 32K will help
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="name"></param>
        /// <param name="filename"></param>
        /// <param name="buffersize"></param>
        static public long GetBytesToFile(this SqlCeResultSet obj, string name, string filename, int buffersize)
        {
            int column = obj.GetOrdinal(name);

            byte[] buffer = new byte[buffersize];
            long read;
            int totalbytes = 0;
            // FileMode.Create replaces any existing file. GetBytes is called from the running
            // total each time, and the loop stops when it returns 0. For example, a 70,000-byte
            // BLOB with 65,536-byte chunks reads 65,536, then 4,464, then 0, and 70,000 is
            // returned.
            using (FileStream fs = new FileStream(filename, FileMode.Create))
            {
                read = obj.GetBytes(column, (long)totalbytes, buffer, 0, buffersize);

                while (read > 0)
                {
                    fs.Write(buffer, 0, (int)read);
                    totalbytes += (int)read;
                    read = obj.GetBytes(column, (long)totalbytes, buffer, 0, buffersize);
                }
            }
            return totalbytes;
        }
    }
}
