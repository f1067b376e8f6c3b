// Stand-in for the Renvaren mobile control toolkit: shared data access of the data-bound controls
// (AdvancedList, DetailView, AdvancedComboBox, SmartGrid). Not a toolkit type; internal.
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace Renvaren.Controls
{
	internal static class DataAccess
	{
		/// <summary>
		/// The rows behind a data source: a BindingSource or list as it is, the list of an
		/// IListSource (result sets), any other enumerable copied; null gives no rows.
		/// </summary>
		public static IList GetList(object dataSource)
		{
			if (dataSource == null)
				return new object[0];
			object list = ListBindingHelper.GetList(dataSource);
			IList result = list as IList;
			if (result != null)
				return result;
			ArrayList copy = new ArrayList();
			IEnumerable items = list as IEnumerable;
			if (items != null)
				foreach (object item in items)
					copy.Add(item);
			return copy;
		}

		public static PropertyDescriptorCollection GetProperties(object dataSource)
		{
			if (dataSource == null)
				return PropertyDescriptorCollection.Empty;
			return ListBindingHelper.GetListItemProperties(dataSource);
		}

		/// <summary>
		/// Value of the named column of a row object (property, column of a DataRowView or field of
		/// a data record); names are matched without regard to case. Null when there is no such column.
		/// </summary>
		public static object GetValue(object item, string name)
		{
			if (item == null || string.IsNullOrEmpty(name))
				return null;
			PropertyDescriptor property = TypeDescriptor.GetProperties(item).Find(name, true);
			if (property != null)
				return property.GetValue(item);
			IDataRecord record = item as IDataRecord;
			if (record != null)
				for (int i = 0; i < record.FieldCount; i++)
					if (string.Equals(record.GetName(i), name, StringComparison.OrdinalIgnoreCase))
						return record.GetValue(i);
			return null;
		}

		/// <summary>
		/// Writes a value to the named property of a row object, converted to the property's type;
		/// a missing or read-only property is left alone.
		/// </summary>
		public static void SetValue(object item, string name, object value)
		{
			if (item == null || string.IsNullOrEmpty(name))
				return;
			PropertyDescriptor property = TypeDescriptor.GetProperties(item).Find(name, true);
			if (property == null || property.IsReadOnly)
				return;
			property.SetValue(item, ConvertTo(value, property.PropertyType));
		}

		/// <summary>
		/// Converts an editor value to a property type: null or empty text gives null (or the
		/// default of a value type), nullable types take their underlying type.
		/// </summary>
		public static object ConvertTo(object value, Type type)
		{
			if (value == DBNull.Value)
				value = null;
			if (type == typeof(object))
				return value;
			if (type == typeof(string))
				return value == null ? null : Convert.ToString(value, CultureInfo.CurrentCulture);
			Type underlying = Nullable.GetUnderlyingType(type);
			if (value == null || (value is string && ((string)value).Trim().Length == 0))
				return (underlying != null || !type.IsValueType) ? null : Activator.CreateInstance(type);
			Type target = underlying ?? type;
			if (target.IsInstanceOfType(value))
				return value;
			if (target.IsEnum)
				return value is string ? Enum.Parse(target, (string)value, true) : Enum.ToObject(target, value);
			return Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Text shown for a value: null and DBNull give an empty string.
		/// </summary>
		public static string Format(object value)
		{
			if (value == null || value == DBNull.Value)
				return string.Empty;
			return Convert.ToString(value, CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Equality of a stored value and a list value, also across number types and text
		/// (e.g. a short column against an int code).
		/// </summary>
		public static bool ValueEquals(object a, object b)
		{
			if (a == DBNull.Value)
				a = null;
			if (b == DBNull.Value)
				b = null;
			if (a == null || b == null)
				return a == null && b == null;
			if (a.Equals(b))
				return true;
			return string.Equals(Convert.ToString(a, CultureInfo.InvariantCulture), Convert.ToString(b, CultureInfo.InvariantCulture));
		}
	}

	/// <summary>
	/// One entry of a drop-down list: the text shown and the value it stands for.
	/// </summary>
	internal class ListEntry
	{
		public ListEntry(string text, object value, object item)
		{
			Text = text;
			Value = value;
			Item = item;
		}

		public string Text { get; private set; }

		public object Value { get; private set; }

		public object Item { get; private set; }

		public override string ToString()
		{
			return Text;
		}

		/// <summary>
		/// Entries of a data source, shown by DisplayMember and valued by ValueMember (the row
		/// itself when no ValueMember is given).
		/// </summary>
		public static ListEntry[] FromDataSource(object dataSource, string displayMember, string valueMember)
		{
			IList list = DataAccess.GetList(dataSource);
			ListEntry[] entries = new ListEntry[list.Count];
			for (int i = 0; i < list.Count; i++)
			{
				object item = list[i];
				string text = string.IsNullOrEmpty(displayMember) ? DataAccess.Format(item) : DataAccess.Format(DataAccess.GetValue(item, displayMember));
				object value = string.IsNullOrEmpty(valueMember) ? item : DataAccess.GetValue(item, valueMember);
				entries[i] = new ListEntry(text, value, item);
			}
			return entries;
		}
	}
}
