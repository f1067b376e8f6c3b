/*
 * Exercises the desktop logon sequence and collection switching against a shared server database,
 * with results read both from the rules' return values and static state (UserCredDataSetRules,
 * StaticDataSet) and from direct SQL on the Personnel table via m_server.Scalar. The constructor
 * sets up the connection through DbConfig.InitDbConn, and Dispose releases this instance's
 * ServerDatabase. Membership in the "ServerDatabase" xUnit collection keeps these tests from
 * running in parallel with other classes in that collection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Pellavo.Data.Common;
using Pellavo.Data.Rules;
using Xunit;

namespace Iris.Tests
{
    /// <summary>
    /// IrisMobileSync's logon (the steps after the licence check) and change of collection
    /// on the server database stand-in.
    /// </summary>
    [Collection("ServerDatabase")]
    public class DesktopLogonTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance per test, so each test gets its own ServerDatabase
        /// object and disposes it in Dispose.
        /// </summary>
        private readonly ServerDatabase m_server = new ServerDatabase();
        private readonly UserCredDataSetRules m_credRules = new UserCredDataSetRules();

        public DesktopLogonTests()
        {
            DbConfig.InitDbConn();
        }

        public void Dispose()
        {
            m_server.Dispose();
        }

        /// <summary>
        /// Collects CollName from every row in row order, so the assertions check both the names
        /// and their order; the cast throws if a CollName is DBNull.
        /// </summary>
        private static List<string> Names(UserRole02View collections)
        {
            var names = new List<string>();
            foreach (DataRow rw in collections.Rows) names.Add((string)rw["CollName"]);
            return names;
        }

        [Fact]
        public void LogonStepsAfterTheLicenceCheck()
        {
            Assert.Equal(string.Empty, DbConfig.LDAPConfig);
            Assert.False(DbConfig.DbUpgradePending());

            // single sign-on is off: the Windows user is not logged on, though known
            Assert.False(m_credRules.Logon("ada", string.Empty, false));
            // After the refused logon, UserInitFail holds the name that was tried, here the
            // account name.
            Assert.Equal("ada", UserCredDataSetRules.UserInitFail);

            Assert.False(m_credRules.Logon("ADM", "wrong"));
            // LogonError is passed the initials of the failed attempt; the Personnel row then
            // shows LogonErrors = 1.
            m_credRules.LogonError(UserCredDataSetRules.UserInitFail);
            Assert.Equal(1L, m_server.Scalar("SELECT LogonErrors FROM Personnel WHERE PersInit = 'ADM'"));

            Assert.True(m_credRules.Logon("ADM", "admin1"));
            // After LogonOk, the error count from the previous step goes from 1 back to 0 and
            // LastLogon is set.
            m_credRules.LogonOk(UserCredDataSetRules.UserInit);
            Assert.Equal("ADM", UserCredDataSetRules.UserInit);
            Assert.Equal(0L, m_server.Scalar("SELECT LogonErrors FROM Personnel WHERE PersInit = 'ADM'"));
            Assert.NotNull(m_server.Scalar("SELECT LastLogon FROM Personnel WHERE PersInit = 'ADM'"));

            Assert.Equal(new[] { "Herbarium", "Living collection" }, Names(m_credRules.GetAuthCollections()));
        }

        [Fact]
        public void SingleSignOnLogsOnTheUserOfTheWindowsAccount()
        {
            // With the third argument true no password is given, and UserInit becomes the initials
            // belonging to that account, not the name passed in.
            Assert.True(m_credRules.Logon("gus", string.Empty, true));
            Assert.Equal("GAR", UserCredDataSetRules.UserInit);
            Assert.Equal(new[] { "Living collection" }, Names(m_credRules.GetAuthCollections()));
        }

        [Fact]
        public void ChangedPasswordIsTheOneThatLogsOn()
        {
            Assert.True(m_credRules.Logon("GAR", "garden2"));
            Assert.True(m_credRules.ChangePassword("GAR", "hedge5"));

            // Once ChangePassword has succeeded, the old password is refused and only the new one
            // logs on.
            Assert.False(m_credRules.Logon("GAR", "garden2"));
            Assert.True(m_credRules.Logon("GAR", "hedge5"));
        }

        [Fact]
        public void ChangingCollectionChangesTheUsersRights()
        {
            Assert.True(m_credRules.Logon("ADM", "admin1"));
            // SetCollID chooses the collection whose rights IsUserInRole checks: this user has
            // Update on collection 1 and Admin on collection 2.
            m_credRules.SetCollID(1);
            Assert.True(UserCredDataSetRules.IsUserInRole(StaticDataSet.UserCred, "WinApp.Forms.CollForm", AccessLevel.Update));

            m_credRules.SetCollID(2);
            DbConfig.ChangeCollection();
            Assert.Equal(2, StaticDataSet.UserCred.CollID);
            Assert.True(UserCredDataSetRules.IsUserInRole(StaticDataSet.UserCred, "WinApp.Forms.CollForm", AccessLevel.Admin));

            // a visitor of the herbarium may view it only, and has no other collection
            Assert.True(m_credRules.Logon("VIS", "visit3"));
            m_credRules.SetCollID(2);
            Assert.False(UserCredDataSetRules.IsUserInRole(StaticDataSet.UserCred, "WinApp.Forms.CollForm", AccessLevel.Update));
            // Choosing a collection the user has no rights in throws UnauthorizedAccessException
            // and leaves CollID at 2.
            Assert.Throws<UnauthorizedAccessException>(() => m_credRules.SetCollID(1));
            Assert.Equal(2, StaticDataSet.UserCred.CollID);
        }
    }
}
