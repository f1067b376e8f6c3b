/*
 * Logon of a user against the server's Personnel table and the rights of the user's roles
 * (UserRole01), kept in StaticDataSet.UserCred. Passwords are checked as the handheld checks them:
 * base64 SHA1 of password + initials, or of the password alone, or of the lowercased password.
 */
using System;
using System.Collections;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using Evrinor.Data.Rules;
using Pellavo.Data.Common;

namespace Pellavo.Data.Rules
{
	public class UserCredDataSetRules : DataSetRules
	{
		private readonly Hashtable m_TableRules = new Hashtable();
		private readonly DbSettings m_DbSettings;
		private readonly LookupDataSet m_LookupData;

		/// <summary>
		/// Initials of the logged-on user.
		/// </summary>
		public static string UserInit { get; private set; }

		/// <summary>
		/// User name of the last logon that failed.
		/// </summary>
		public static string UserInitFail { get; private set; }

		public UserCredDataSetRules() : this(DbConfig.DbSettings, StaticDataSet.LookupData)
		{
		}

		public UserCredDataSetRules(DbSettings dbSettings, LookupDataSet lookupData)
		{
			m_DbSettings = dbSettings;
			m_LookupData = lookupData;
		}

		protected override void OnSyncTable(DataTable sender, EventArgs e) { }
		protected override void OnSyncRow(DataRow sender, EventArgs e) { }
		protected override DataSet SetInternalDataSet() { return StaticDataSet.UserCred; }
		protected override IDictionary TableRulesCollection { get { return m_TableRules; } }

		protected override void Typecheck(DataSet ds)
		{
			if (!(ds is UserCredDataSet)) throw new ArgumentException("UserCredDataSet expected", "ds");
		}

		/// <summary>
		/// Single sign-on: only when singleSignOn is on, the active user whose LoginName is
		/// userName is logged on without password.
		/// </summary>
		public bool Logon(string userName, string password, bool singleSignOn)
		{
			if (singleSignOn && LoadUser("LoginName", userName))
				return true;
			UserInitFail = userName;
			return false;
		}

		public bool Logon(string userId, string password)
		{
			if (LoadUser("PersInit", userId) && PasswordMatches(StaticDataSet.UserCred.Personnel.Rows[0], password ?? string.Empty))
				return true;
			StaticDataSet.UserCred.Clear();
			UserInit = null;
			UserInitFail = userId;
			return false;
		}

		public void LogonOk(string userId)
		{
			DataRow user = FindUser(userId);
			if (user == null) return;
			user["LastLogon"] = DateTime.Now;
			user["LogonErrors"] = 0;
			StoreData(StaticDataSet.UserCred, StaticDataSet.UserCred.Personnel);
		}

		public void LogonError(string userId)
		{
			DataRow user = FindUser(userId);
			if (user == null) return;
			user["LogonErrors"] = (user.IsNull("LogonErrors") ? 0 : (int)user["LogonErrors"]) + 1;
			StoreData(StaticDataSet.UserCred, StaticDataSet.UserCred.Personnel);
			StaticDataSet.UserCred.Personnel.Clear();
		}

		public bool ChangePassword(string userId, string password)
		{
			DataRow user = FindUser(userId);
			if (user == null) return false;
			user["Password"] = Hash(password + user["PersInit"]);
			return StoreData(StaticDataSet.UserCred, StaticDataSet.UserCred.Personnel);
		}

		/// <summary>
		/// The collections the logged-on user holds a role in, by name.
		/// </summary>
		public UserRole02View GetAuthCollections()
		{
			var view = new UserRole02View();
			DataTableRules.SetColRel(view.Columns["PersInit"], "=");
			DataRow find = view.NewRow();
			find["PersInit"] = (object)UserInit ?? DBNull.Value;
			if (UserInit != null) SeekDataDirect(view, find, "CollName");
			return view;
		}

		public void SetCollID(int collId)
		{
			SetCollID(StaticDataSet.UserCred, collId);
		}

		/// <summary>
		/// Makes collId the user's current collection; a collection the user holds no role in is
		/// refused.
		/// </summary>
		public void SetCollID(UserCredDataSet userCred, int collId)
		{
			foreach (DataRow role in ValidRoles(userCred))
			{
				if ((int)role["CollID"] == collId)
				{
					userCred.CollID = collId;
					return;
				}
			}
			throw new UnauthorizedAccessException("No role in collection " + collId);
		}

		/// <summary>
		/// true if a role of the user in the current collection grants form at least level.
		/// </summary>
		public static bool IsUserInRole(UserCredDataSet userCred, string form, AccessLevel level)
		{
			foreach (DataRow role in ValidRoles(userCred))
			{
				if ((int)role["CollID"] == userCred.CollID && (string)role["Class"] == form
					&& ((int)role["AccLevel"] & (int)level) == (int)level)
					return true;
			}
			return false;
		}

		private static IEnumerable ValidRoles(UserCredDataSet userCred)
		{
			DateTime now = DateTime.Now;
			foreach (DataRow role in userCred.UserRole01.Rows)
			{
				if (!role.IsNull("ValidFrom") && (DateTime)role["ValidFrom"] > now) continue;
				if (!role.IsNull("ValidTo") && (DateTime)role["ValidTo"] < now) continue;
				yield return role;
			}
		}

		/// <summary>
		/// Reads the active user whose column equals value, with the rights of the user's roles;
		/// a user without any role is not logged on.
		/// </summary>
		private bool LoadUser(string column, string value)
		{
			UserCredDataSet cred = StaticDataSet.UserCred;
			cred.Clear();
			cred.CollID = -1;
			UserInit = null;
			if (String.IsNullOrEmpty(value)) return false;

			Seek(cred.Personnel, column, value.Trim());
			if (cred.Personnel.Rows.Count != 1 || !(bool)cred.Personnel.Rows[0]["Active"])
			{
				cred.Clear();
				return false;
			}
			string persInit = (string)cred.Personnel.Rows[0]["PersInit"];
			Seek(cred.UserRole01, "PersInit", persInit);
			if (!ValidRoles(cred).GetEnumerator().MoveNext())
			{
				cred.Clear();
				return false;
			}
			UserInit = persInit;
			return true;
		}

		/// <summary>
		/// The user's Personnel row in StaticDataSet.UserCred, read again from the server.
		/// </summary>
		private DataRow FindUser(string userId)
		{
			if (String.IsNullOrEmpty(userId)) return null;
			DataTable personnel = StaticDataSet.UserCred.Personnel;
			Seek(personnel, "PersInit", userId.Trim());
			return (personnel.Rows.Count == 1) ? personnel.Rows[0] : null;
		}

		private void Seek(DataTable dt, string column, string value)
		{
			DataColumn dc = dt.Columns[column];
			DataTableRules.SetColRel(dc, "=");
			try
			{
				DataRow find = dt.NewRow();
				find[dc] = value;
				SeekData(dt, find, null);
			}
			finally
			{
				DataTableRules.ClearColProps(dc);
			}
		}

		private static bool PasswordMatches(DataRow user, string password)
		{
			string stored = user.IsNull("Password") ? null : (string)user["Password"];
			return stored == Hash(password + user["PersInit"]) || stored == Hash(password) || stored == Hash(password.ToLower());
		}

		private static string Hash(string text)
		{
			using (SHA1 sha = SHA1.Create())
				return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(text)));
		}
	}
}
