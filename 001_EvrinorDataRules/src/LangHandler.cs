/*
 * Converts multi-language text between its stored single-string form and a list with one entry per
 * configured language, and picks the text to display from it. As EditValueToList reads it, the
 * stored form starts with a bare default-language text, followed by an item separator, language
 * code, property separator and text for each other language, with all separators taken from
 * LangConfig. MergeEditValues parses the old value, swaps in the new text and rebuilds it through
 * ListToEditValue. The display and language readers split the string directly, and return null or
 * the input unchanged when multi-language is off or the value holds no item separator.
 */
using System;
using System.Collections.Generic;

namespace Evrinor.Data.Rules
{
	public sealed class LangHandler
	{
		private LangHandler()
		{
		}

		/// <summary>
		/// Starts with one empty item per code in LangConfig.Languages, split on '|', then fills it
		/// from the value. Example, with separators S and P and default code D: "HelloSxPHi" sets D
		/// to "Hello" and x to "Hi". Only the first piece may be bare. Pieces with unknown codes
		/// are dropped, and so are later bare pieces.
		/// </summary>
		public static List<LangItem> EditValueToList(object value)
		{
			string valueOrig = (!LangIsNull(value)) ? value.ToString() : String.Empty;

			List<LangItem> aryLang = new List<LangItem>();
			string[] languages = LangConfig.Languages.Split('|');
			foreach (string lang in languages)
			{
				aryLang.Add(new LangItem(lang, String.Empty));
			}
			//
			string[] langItems = valueOrig.Split(new string[] {LangConfig.LangItemSep}, StringSplitOptions.RemoveEmptyEntries);
			int i = 0;
			foreach (string langItemOrig in langItems)
			{
				string[] langDefn = langItemOrig.Split(new string[] {LangConfig.LangPropSep}, StringSplitOptions.None);
				if (langDefn.Length == 1 && i == 0)
				{
					LangItem lItemDef = GetLangItem(LangConfig.DefaultLanguage, aryLang);
					if (lItemDef != null)
					{
						lItemDef.Value = langDefn[0];
					}
				}
				else if (langDefn.Length >= 1)
				{
					LangItem lItem = GetLangItem(langDefn[0], aryLang);
					if (lItem != null && langDefn.Length > 1)
					{
						lItem.Value = langDefn[1];
					}
				}
				i++;
			}
			return aryLang;
		}

		/// <summary>
		/// Trims each item's Value in place. The default language is written without a code, and
		/// the others as separator-code-separator-text in list order; when every value is blank,
		/// null is returned instead of "".
		/// </summary>
		public static string ListToEditValue(List<LangItem> langItems)
		{
			string langDefault = LangConfig.DefaultLanguage;
			string retValue = String.Empty;
			
			foreach (LangItem item in langItems)
			{
				if (LangIsNull(item.Value))
				{
					continue;
				}
				item.Value = item.Value.Trim();
				if (item.Value.Length == 0)
				{
					continue;
				}
				if (item.Code == langDefault)
				{
					retValue += item.Value;
				}
				else
				{
					retValue += (LangConfig.LangItemSep + item.Code + LangConfig.LangPropSep + item.Value);
				}
			}
			if (retValue.Length > 0)
			{
				return retValue;
			}
			return null;
		}

		/// <summary>
		/// Old values without an item separator, or with multi-language off, are simply replaced. A
		/// new value that already has separators wins as is, and an empty one becomes "?".
		/// Otherwise the new text goes into the first configured language, not necessarily the
		/// default one, and the other languages of the old value are kept.
		/// </summary>
		public static object MergeEditValues(object newValue, object oldValue)
		{
			if (!LangConfig.UseMultiLanguage || LangIsNull(oldValue))
			{
				return newValue;
			}
			else if (!oldValue.ToString().Contains(LangConfig.LangItemSep))
			{
				return newValue;
			}

			string valueNew = LangIsNull(newValue) ? String.Empty : newValue.ToString();
			if (valueNew.Contains(LangConfig.LangItemSep))
			{
				return valueNew;
			}
			else if (String.IsNullOrEmpty(valueNew))
			{
				valueNew = "?";
			}
			List<LangItem> itemsOld = EditValueToList(oldValue);
			itemsOld[0].Value = valueNew;
			return ListToEditValue(itemsOld);
		}

		/// <summary>
		/// Looks only at the first piece: bare text, or a pair whose code is the default language.
		/// Any other first piece gives "". With inclCount and three pieces whose first is "Hello",
		/// the result is "Hello [+ 3]"; the count includes the first piece.
		/// </summary>
		public static string GetDisplayText(object value, bool inclCount)
		{
			if (!LangConfig.UseMultiLanguage || !LangContainsMultiple(value))
			{
				return null;
			}
			string dispValue = null;
			if (!LangIsNull(value))
			{
				string valueOrig = value.ToString();
				if (valueOrig.Length > 0)
				{
					// try to return the default language
					string langDefault = LangConfig.DefaultLanguage;
					//
					string[] langItems = valueOrig.Split(new string[] {LangConfig.LangItemSep}, StringSplitOptions.RemoveEmptyEntries);
					int itemsCount = langItems.Length;
					dispValue = String.Empty;
					if (langItems.Length > 0)
					{
						string langItemOrig = langItems[0];
						string[] langDefn = langItemOrig.Split(new string[] {LangConfig.LangPropSep}, StringSplitOptions.RemoveEmptyEntries);
						if (langDefn.Length == 1)
						{
							// assume first language is default
							dispValue = langDefn[0];
						}
						else if (langDefn.Length == 2 && langDefn[0] == langDefault)
						{
							// language code is recognized
							dispValue = langDefn[1];
						}
					}
					if (dispValue.Length > 0)
					{
						// found
						if (inclCount && itemsCount > 1)
						{
							dispValue = String.Format("{0} [+ {1}]", dispValue, itemsCount);
						}
					}
				}
			}
			return dispValue;
		}
		public static string GetDisplayText(object value)
		{
			return GetDisplayText(value, false);
		}

		/// <summary>
		/// An empty string from GetDisplayText is not null, so it is returned rather than the
		/// original value.
		/// </summary>
		public static object GetDefaultText(object value)
		{
			if (!LangConfig.UseMultiLanguage || !LangContainsMultiple(value))
			{
				return value;
			}
			string textDef = GetDisplayText(value);
			if (textDef != null)
			{
				return textDef;
			}
			return value;
		}
		public static object GetDefaultText(object value, string langCodePreferred)
		{
			if (!LangConfig.UseMultiLanguage || !LangContainsMultiple(value))
			{
				return value;
			}
			// Falls back to the display text only when the preferred language is absent (""); null
			// means the value is not multi-language, and the value is then returned unchanged.
			string textDef = GetLanguageText(langCodePreferred, value);
			if (textDef != null && textDef.Length == 0)
			{
				textDef = GetDisplayText(value);
			}
			if (textDef != null)
			{
				return textDef;
			}
			return value;
		}

		/// <summary>
		/// Unlike GetDisplayText, this scans every piece and stops at the first match. A bare piece
		/// matches only when langCode is the default language. With no match it returns "", and
		/// null only on the guard above.
		/// </summary>
		public static string GetLanguageText(string langCode, object value)
		{
			if (!LangConfig.UseMultiLanguage || !LangContainsMultiple(value))
			{
				return null;
			}
			string valueOrig = value.ToString();
			if (valueOrig.Length == 0)
			{
				return null;
			}

			string langDefault = LangConfig.DefaultLanguage;
			string[] langItems = valueOrig.Split(new string[] {LangConfig.LangItemSep}, StringSplitOptions.RemoveEmptyEntries);
			string retValue = String.Empty;
			if (langItems.Length > 0)
			{
				foreach (string langItemOrig in langItems)
				{
					string[] langDefn = langItemOrig.Split(new string[] {LangConfig.LangPropSep}, StringSplitOptions.RemoveEmptyEntries);
					if (langDefn.Length == 1 && langCode == langDefault)
					{
						retValue = langDefn[0];
						break;
					}
					else if (langDefn.Length == 2 && langDefn[0] == langCode)
					{
						retValue = langDefn[1];
						break;
					}
				}
			}
			return retValue;
		}

		public static LangItem GetLangItem(string langCode, List<LangItem> langItems)
		{
			// List.Find returns null when no item has this code.
			return langItems.Find(delegate (LangItem lItem)
			{
				if (lItem.Code == langCode)
				{
					return true;
				}
				return false;
			});
		}

		public static bool LangIsNull(object value)
		{
			if (value == null || Convert.IsDBNull(value))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Only strings can be multi-language; any other type, and an empty string, gives false.
		/// </summary>
		public static bool LangContainsMultiple(object value)
		{
			if (value == null || Convert.IsDBNull(value))
			{
				return false;
			}
			if (value is string)
			{
				string valueOrig = value.ToString();
				return (valueOrig.Length > 0 && valueOrig.Contains(LangConfig.LangItemSep));
			}
			return false;
		}
	}
}
