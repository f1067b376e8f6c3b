/*
 * Builds the columns of the typed server tables from a compact list "Name:t Name:t ...", where t is
 * i (int), d (double), s (string), t (DateTime), b (bool) or x (byte[]), and sets their primary key.
 */
using System;
using System.Data;

namespace Pellavo.Data.Common
{
	internal static class Schema
	{
		public static T Define<T>(T table, string columns, params string[] key) where T : DataTable
		{
			foreach (string column in columns.Split(new[] { ' ', '\n', '\r', '\t' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] part = column.Split(':');
				table.Columns.Add(part[0], TypeOf(part[1]));
			}
			if (key.Length > 0)
			{
				var pk = new DataColumn[key.Length];
				for (int i = 0; i < key.Length; i++) pk[i] = table.Columns[key[i]];
				table.PrimaryKey = pk;
			}
			return table;
		}

		public static DataTable Add(DataSet ds, string name, string columns, params string[] key)
		{
			DataTable table = Define(new DataTable(name), columns, key);
			ds.Tables.Add(table);
			return table;
		}

		private static Type TypeOf(string code)
		{
			switch (code)
			{
				case "i": return typeof(int);
				case "d": return typeof(double);
				case "s": return typeof(string);
				case "t": return typeof(DateTime);
				case "b": return typeof(bool);
				case "x": return typeof(byte[]);
				default: throw new ArgumentOutOfRangeException("code", code);
			}
		}
	}
}
