/*
 * Tests user and configuration operations, logging in as admin again before each test: adding
 * users and logging in with them, changing rights and passwords, deleting, refusing inactive
 * users, wrong passwords and names that differ only in case, protecting the last administrator,
 * recording user changes for KeepAlive, and saving the dashboard configuration. UserParam builds
 * the user record the service expects, with the permission group chosen by Group.
 * LanguagePresetBackEnd writes a DefaultLanguage.xml into the folder, which the service takes as
 * its default language and then removes.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using static DashboardServer.Tests.BackEnd;

namespace DashboardServer.Tests
{
    /// <summary>Logging in, users and the dashboard configuration.</summary>
    public class UserTests : IClassFixture<BackEnd>
    {
        readonly BackEnd _backEnd;

        public UserTests(BackEnd backEnd)
        {
            _backEnd = backEnd;
            Assert.True(_backEnd.LoginAdmin());
        }

        /// <summary>
        /// Group Id 0 with IsAdministrator true for admins, Id 1 otherwise; the service names a
        /// non-admin's group ReadOnly.
        /// </summary>
        static XElement Group(bool admin) => D("Per", new object[] { D("Id", admin ? 0 : 1), D("IsAdministrator", admin) });

        /// <summary>
        /// FirstName is "First " plus the user name, and Status carries whether the user is active.
        /// </summary>
        static XElement UserParam(string parameter, int id, string name, string password, bool admin = false, bool active = true) =>
            P(parameter, new object[] { D("Id", id), D("FirstName", "First " + name), D("LastName", "Last"), D("Password", password), Group(admin), D("Status", active), D("Username", name) });

        /// <summary>
        /// Id 0 is sent for a new user, and AddUser answers with the Id it assigned.
        /// </summary>
        int AddUser(string name, string password, bool admin = false, bool active = true) =>
            (int)_backEnd.Result("AddUser", UserParam("addUser", 0, name, password, admin, active));

        XElement[] Users() => Items(_backEnd.Result("GetAllUsers")).ToArray();

        [Fact]
        public void AddedUserLogsInAndIsUpdatedAndDeleted()
        {
            int id = AddUser("Second.User", "pw2");
            Assert.Contains(Users(), u => Text(u, "Username") == "Second.User" && Text(u.Element(Data + "Per"), "Name") == "ReadOnly");
            // The password must not be kept in Users.xml as plain text.
            Assert.DoesNotContain("<Password>pw2</Password>", File.ReadAllText(Path.Combine(_backEnd.SiteDir, "Users.xml")));

            Assert.True(_backEnd.Login("Second.User", "pw2"));
            Assert.Equal(id.ToString(), Text(_backEnd.Result("GetCurrentUser"), "Id"));
            Assert.True(bool.Parse(_backEnd.Result("CheckPassword", P("userID", id), P("pass", "pw2")).Value));

            _backEnd.LoginAdmin();
            // One UpdateUser call both promotes the user and sets the password pw3.
            _backEnd.Client("UpdateUser", UserParam("updateUser", id, "Second.User", "pw3", admin: true));
            Assert.Equal("true", Text(_backEnd.Result("GetUser", P("Username", "Second.User")).Element(Data + "Per"), "IsAdministrator"));
            Assert.True(_backEnd.Login("Second.User", "pw3"));

            // The session here is Second.User's from the login just above, so the user changes its
            // own password.
            _backEnd.Client("ChangePassword", P("userID", id), P("pass", "pw4"));
            Assert.False(_backEnd.Login("Second.User", "pw3"));
            Assert.True(_backEnd.Login("Second.User", "pw4"));
            // The client sends back the password as GetAllUsers lists it.
            _backEnd.Client("UpdateUser", UserParam("updateUser", id, "Second.User", Text(Users().Single(u => Text(u, "Id") == id.ToString()), "Password")));
            // Sending back the listed Password unchanged must leave pw4 valid, so a stored value
            // is not taken as a new password.
            Assert.True(_backEnd.Login("Second.User", "pw4"));

            // DeleteUser takes a whole user record under the parameter name User.
            _backEnd.Client("DeleteUser", UserParam("User", id, "Second.User", "pw4"));
            Assert.DoesNotContain(Users(), u => Text(u, "Username") == "Second.User");
            // A deleted user can no longer log in.
            Assert.False(_backEnd.Login("Second.User", "pw4"));
        }

        [Fact]
        public void InactiveUserAndWrongPasswordAreRefused()
        {
            AddUser("sleeper", "pw");
            // Status false makes the user inactive, so its correct password is still refused.
            AddUser("inactive", "pw", active: false);
            Assert.False(_backEnd.Login("inactive", "pw"));
            Assert.False(_backEnd.Login("sleeper", "wrong"));
            Assert.True(_backEnd.Login("sleeper", "pw"));
        }

        [Fact]
        public void DuplicateNamesAreRefusedInAnyCase()
        {
            int id = AddUser("twin", "pw");
            // TWIN differs from twin only in case and is still refused.
            Assert.Contains("already exists", Assert.Throws<SoapFault>(() => AddUser("TWIN", "pw")).Message);
            AddUser("other", "pw");
            // Renaming twin to Other clashes with the existing user other, again regardless of
            // case.
            Assert.Throws<SoapFault>(() => _backEnd.Client("UpdateUser", UserParam("updateUser", id, "Other", "pw")));
        }

        [Fact]
        public void LastAdministratorCannotBeDeletedOrDemoted()
        {
            var admin = Users().Single(u => Text(u, "Username") == "admin");
            int adminId = (int)admin.Element(Data + "Id");
            // Both the delete and the demotion of admin fault, and admin keeps its rights
            // afterwards.
            Assert.Throws<SoapFault>(() => _backEnd.Client("DeleteUser", UserParam("User", adminId, "admin", AdminPassword, admin: true)));
            Assert.Throws<SoapFault>(() => _backEnd.Client("UpdateUser", UserParam("updateUser", adminId, "admin", AdminPassword, admin: false)));
            Assert.True(_backEnd.LoginAdmin());
            Assert.Equal("true", Text(_backEnd.Result("GetCurrentUser").Element(Data + "Per"), "IsAdministrator"));
        }

        [Fact]
        public void UserChangesAreRecordedForChangeSync()
        {
            int id = AddUser("synced", "pw");
            // KeepAlive with a UserData monitor from an hour earlier lists changes since then; the
            // new user must appear as an Insert.
            var change = Items(_backEnd.Result("KeepAlive", P("monitoredObjects", Monitor(0, "UserData", DateTime.UtcNow.AddHours(-1))))).Single(c => Text(c, "Id") == id.ToString());
            Assert.Equal("Insert", Text(change, "Status"));
            Assert.Equal("synced", Text(change.Element(Data + "ChangedObject"), "Username"));
        }

        [Fact]
        public void ConfigurationIsSavedAndReadBack()
        {
            var config = _backEnd.Result("GetDashConfiguration");
            Set(config, "CompanyName", "Acme");
            Set(config, "NumOfCols", 5);
            Set(config, "DefaultView", "Double");
            Set(config, "MapProviderMode", "Local");
            Set(config, "IsDebugLogEnabled", "true");
            // The edited children are resent under the parameter name config that the operation
            // expects.
            _backEnd.Client("SetDashConfiguration", new XElement(Tempuri + "config", config.Elements()));

            config = _backEnd.Result("GetDashConfiguration");
            Assert.Equal(("Acme", "5", "Double", "Local"), (Text(config, "CompanyName"), Text(config, "NumOfCols"), Text(config, "DefaultView"), Text(config, "MapProviderMode")));
            Assert.Equal("true", Text(config, "IsDebugLogEnabled"));
            // CompanyName is also what GetCompany reports as Name.
            Assert.Equal("Acme", Text(_backEnd.Result("GetCompany"), "Name"));
        }
    }

    /// <summary>The back end started with a DefaultLanguage.xml in its folder.</summary>
    public class LanguagePresetBackEnd : BackEnd
    {
        /// <summary>
        /// The callback writes the preset into the back end's folder.
        /// </summary>
        public LanguagePresetBackEnd() : base(dir => File.WriteAllText(Path.Combine(dir, "DefaultLanguage.xml"), "<Language>he-IL</Language>"))
        {
        }
    }

    public class LanguagePresetTests : IClassFixture<LanguagePresetBackEnd>
    {
        readonly LanguagePresetBackEnd _backEnd;

        public LanguagePresetTests(LanguagePresetBackEnd backEnd)
        {
            _backEnd = backEnd;
        }

        [Fact]
        public void StartAppliesTheLanguagePresetOnce()
        {
            // The preset shows both as the default language and in the dashboard configuration,
            // and the file is removed so it is applied only once.
            Assert.Equal("he-IL", _backEnd.Result("GetDefualtLanguage").Value);
            Assert.Equal("he-IL", Text(_backEnd.Result("GetDashConfiguration"), "DefaultLanguage"));
            Assert.False(File.Exists(Path.Combine(_backEnd.SiteDir, "DefaultLanguage.xml")));
        }
    }
}
