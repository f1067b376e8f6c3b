/*
 * Owns the two result sets used at logon, each opened on Database.IrisPdaConnection the first time
 * its property is read. LogonUser checks the stored hash for the user and then requires at least
 * one role-access row. LogonGuest does the same for the Guest account without checking a password.
 * Disconnect closes and disposes both and clears the fields, so later property reads open fresh
 * result sets.
 */
using System;
using System.Data.SqlServerCe;

namespace IrisPda.Data
{
    public class UserResultSets : IDisposable
    {
        public void Disconnect()
        {
            if (m_UserAccount != null)
            {
                m_UserAccount.Close();
                m_UserAccount.Dispose();
                m_UserAccount = null;
            }
            if (m_UserRole != null)
            {
                m_UserRole.Close();
                m_UserRole.Dispose();
                m_UserRole = null;
            }
        }

        public void Dispose()
        {
            Disconnect();
        }
        //---------------------------------------------------------------
        public UserAccount_Resultset UserAccount
        {
            get
            {
                if (m_UserAccount == null)
                    m_UserAccount = new UserAccount_Resultset(Database.IrisPdaConnection);
                return m_UserAccount;
            }
        }
        //---------------------------------------------------------------
        public UserRoleAccess_Resultset UserRoleAccess
        {
            get
            {
                if (m_UserRole == null)
                    m_UserRole = new UserRoleAccess_Resultset(Database.IrisPdaConnection);
                return m_UserRole;
            }
        }

        /// <summary>
        /// Accepts the first of three SHA1 forms that matches the stored value: password plus
        /// initials, then the bare password, then the lower-cased password. A correct password with
        /// no role-access rows throws SecurityException instead of returning false. Only the final
        /// mismatch disconnects; an unknown user returns false with the result sets left open.
        /// </summary>
        public bool LogonUser(String _userInit, String _userPwd)
        {
            if (!UserAccount.LookupUser(_userInit))
            {
                return false;
            }
            //"pwd" + salt = SHA1
            string userPwdCrypted = Encryption64.CreateSHA1Hash(_userPwd + _userInit);
            if (userPwdCrypted != UserAccount.UserPwd)
            {
                //"pwd" = SHA1
                userPwdCrypted = Encryption64.CreateSHA1Hash(_userPwd);
                if (userPwdCrypted != UserAccount.UserPwd)
                {
                    // "pwd".toLower() =SHA1
                    string userPwdCrypted2 = Encryption64.CreateSHA1Hash(_userPwd.ToLower());
                    if (userPwdCrypted2 != UserAccount.UserPwd)
                    {
                        this.Disconnect();
                        return false;
                    }
                }
            }
            if (!UserRoleAccess.LookupFirstRoleAccess(_userInit))
            {
                throw new System.Security.SecurityException(String.Format(Resources.UserHasNoAccess, _userInit));
            }

            return true;
        }

        public bool LogonGuest()
        {
            if (!UserAccount.LookupUser("Guest"))
            {
                return false;
            }

            if (!UserRoleAccess.LookupFirstRoleAccess("Guest"))
            {
                throw new System.Security.SecurityException(String.Format(Resources.UserHasNoAccess, "Guest"));
            }
            return true;
        }

        private UserAccount_Resultset m_UserAccount = null;
        private UserRoleAccess_Resultset m_UserRole = null;

    }
}
