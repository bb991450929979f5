/*
 * Manages dashboard users and their permission groups over a UserContext data set, and checks
 * logins against stored passwords. Each public operation opens its own UserContext, looks rows up
 * case-insensitively by user name or by Id, maps them to UserData and PermissionGroup objects, and
 * reports inserts, deletes and updates to ChangesManager. Passwords are stored as salted PBKDF2
 * hashes through HashPassword, and IsPassword also accepts values stored as plain text. Delete and
 * update refuse to leave an administrator group without its last member.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Security.Principal;
using DashboardServer.Web.DataObjects;
using System.Security;
using System.Security.Cryptography;
using PropertiesHelper.Resources.Exceptions;
using DashboardServer.Web.DataSets;
using UsersRow = DashboardServer.Web.DataSets.Users.UsersRow;
using PermissionsRow = DashboardServer.Web.DataSets.Users.PermissionsRow;

namespace DashboardServer.Web.Managers {
    /// <summary>
    /// Menages all the users functionality 
    /// </summary>
    public class UserManager {
        /// <summary>
        /// Marks a stored password as a salted hash: the prefix, the salt and the hash, in Base64,
        /// joined by '$'. A stored value without it is a password written before hashing.
        /// </summary>
        private const string PASSWORD_HASH_PREFIX = "pbkdf2$";
        /// <summary>
        /// PBKDF2 rounds used both when storing a hash and when checking one, so changing it makes
        /// every existing hash fail to match.
        /// </summary>
        private const int PASSWORD_HASH_ITERATIONS = 10000;

        /// <summary>
        /// Gets the current manager active insance.
        /// </summary>
        /// <value>The manager instance.</value>
        private static UserManager _instance;
        /// <summary>
        /// Created lazily on first access and kept for the life of the process.
        /// </summary>
        public static UserManager Instance {
            get {
                if (_instance == null) {
                    _instance = new UserManager();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Singlton implementation 
        /// keep it private 
        /// </summary>
        private UserManager() {

        }

        /// <summary>
        /// Gets this active user.
        /// </summary>
        /// <returns>The User related infomation</returns>
        internal UserData GetCurrentUser() {
            // Uses the identity attached to the current HTTP request, so this only works inside a
            // request.
            IIdentity identity = HttpContext.Current.User.Identity;
            if (!identity.IsAuthenticated) {
                throw new SecurityException(ExceptionsResources.Dashboard_UserIsNotLoggedIn);
            }
            else {
                // extract the user name 
                string username = identity.Name.IndexOf('\\') >= 0 ? identity.Name.Substring(identity.Name.LastIndexOf('\\') + 1) : identity.Name;
                // The previous line keeps only the text after the last backslash, so "DOMAIN\Bob"
                // becomes "Bob" and then "bob" here.
                username = username.ToLower();

                // A signed-in identity with no matching row is still rejected, as an invalid login
                // rather than a missing one.
                UserData user = GetUser(username);
                if (user == null) {
                    throw new SecurityException(ExceptionsResources.Dashboard_UserInvalidLogin);
                }

                return user;
            }
        }
        /// <summary>
        /// Gets the specified user.
        /// </summary>
        /// <param name="Username">The username.</param>
        /// <returns>The user data</returns>
        public UserData GetUser(string Username) {
            using (UserContext context = new UserContext()) {

                // Matches user names case-insensitively and takes the first match.
                UsersRow userrow = context.DataSet._Users.FirstOrDefault((ur) => ur.UserName.ToLower() == Username.ToLower());
                if (userrow != null) {
                    // The group is looked up by the row's PermID. Its GroupID, name, description
                    // and admin flag are copied into the returned PermissionGroup.
                    PermissionsRow permissionrow = context.DataSet.Permissions.FirstOrDefault((pr) => pr.GroupID == userrow.PermID);
                    PermissionGroup per = new PermissionGroup() {
                        Id = permissionrow.GroupID,
                        Name = permissionrow.Name,
                        Desc = permissionrow.Description,
                        IsAdministrator = permissionrow.IsAdministrator,
                    };
                    UserData result = new UserData() {
                        Username = userrow.UserName,
                        FirstName = userrow.FirstName,
                        Id = userrow.Id,
                        LastName = userrow.LastName,
                        Per = per,
                        Status = userrow.Active
                    };
                    return result;

                }
                // An unknown user name gives null, not an exception.
                return null;
            }
        }

        /// <summary>
        /// Returns the Id of the new row after refusing a user name that already exists in any
        /// letter case.
        /// </summary>
        public int AddUser(UserData addUser) {
            using (UserContext context = new UserContext()) {
                if (addUser == null) {
                    throw new ArgumentNullException(ExceptionsResources.Dashboard_NullReference);
                }
                UsersRow row = context.DataSet._Users.FirstOrDefault((u) => u.UserName.ToLower() == addUser.Username.ToLower());
                if (row != null) {
                    throw new InvalidOperationException(ExceptionsResources.Dashboard_User_Exists);
                }

                UsersRow newrow = context.DataSet._Users.NewUsersRow();
                newrow.FirstName = addUser.FirstName;
                newrow.LastName = addUser.LastName;
                // The incoming plain password is stored only as its salted hash. An empty or null
                // password is stored as given.
                newrow.Password = HashPassword(addUser.Password);
                newrow.PermID = addUser.Per.Id;
                newrow.UserName = addUser.Username;
                newrow.Active = addUser.Status;
                context.DataSet._Users.AddUsersRow(newrow);

                // Records the insert under the type name "UserData" with the new row's Id.
                ChangesManager.Instance.SetChange(newrow.Id, "UserData", 0, "UserData", ChangeStatus.Insert);
                return newrow.Id;
            }
        }

        /// <summary>
        /// Finds the row by Id only, so the other fields of deleteUser are ignored.
        /// </summary>
        public void DeleteUser(UserData deleteUser) {
            using (UserContext context = new UserContext()) {
                UsersRow userrow = context.DataSet._Users.FirstOrDefault((ur) => ur.Id == deleteUser.Id);
                if (userrow == null) {
                    throw new InvalidOperationException(ExceptionsResources.Dashboard_User_NotExists);
                }

                PermissionsRow permissionrow = context.DataSet.Permissions.FirstOrDefault((pr) => pr.GroupID == userrow.PermID);
                // For example, if the administrator group holds only this user, the count of other
                // members is 0 and the delete is refused.
                if (permissionrow.IsAdministrator && context.DataSet._Users.Count((u) => u.PermID == userrow.PermID && u.Id != userrow.Id) == 0) {
                    throw new InvalidOperationException(ExceptionsResources.Dashboard_UserCantDeleteLastAdmin);
                }
                context.DataSet._Users.RemoveUsersRow(userrow);
                // Records the delete under the Id taken from the argument, which equals the
                // removed row's Id.
                ChangesManager.Instance.SetChange(deleteUser.Id, "UserData", 0, "UserData", ChangeStatus.Delete);
            }
        }

        /// <summary>
        /// Builds one UserData per user row. Each carries its permission group and the stored
        /// password value, hash or plain text, as it is.
        /// </summary>
        public List<DataObjects.UserData> GetAllUsers() {
            using (UserContext context = new UserContext()) {
                List<DataObjects.UserData> result = new List<UserData>();
                List<UsersRow> users = context.DataSet._Users.ToList();
                List<PermissionsRow> permissions = context.DataSet.Permissions.ToList();

                if (users != null && permissions != null) {
                    foreach (UsersRow userrow in users) {
                        PermissionGroup per = new PermissionGroup();
                        // Scans every group for each user. If no GroupID matches, the user keeps
                        // an empty PermissionGroup.
                        foreach (PermissionsRow permissionrow in permissions) {
                            if (permissionrow.GroupID == userrow.PermID) {
                                per.Id = permissionrow.GroupID;
                                per.Name = permissionrow.Name;
                                per.Desc = permissionrow.Description;
                                per.IsAdministrator = permissionrow.IsAdministrator;
                            }
                        }

                        DataObjects.UserData data = new DataObjects.UserData() {
                            FirstName = userrow.FirstName,
                            Id = userrow.Id,
                            LastName = userrow.LastName,
                            Per = per,
                            Status = userrow.Active,
                            Username = userrow.UserName,
                            Password = userrow.Password
                        };

                        result.Add(data);
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Stores the password's hash. The stored value itself, as GetAllUsers hands it out and
        /// UpdateUser gets it back, leaves the password as it is.
        /// </summary>
        public void ChangePassword(int userID, string pass) {
            // A null or empty pass leaves the password unchanged. An unknown userID is not checked
            // before the row is read.
            using (UserContext context = new UserContext()) {
                UsersRow userrow = context.DataSet._Users.FirstOrDefault((ur) => ur.Id == userID);
                // A pass equal to the stored value is the value GetAllUsers handed out, so it is
                // not hashed a second time.
                if (!string.IsNullOrEmpty(pass) && pass != userrow.Password) {
                    userrow.Password = HashPassword(pass);
                }
            }
        }

        /// <summary>
        /// Returns false both for an unknown Id and for a wrong password.
        /// </summary>
        public bool CheckPassword(int userID, string pass) {
            using (UserContext context = new UserContext()) {
                var userrow = context.DataSet._Users.FirstOrDefault((ur) => ur.Id == userID);
                if (userrow != null) {
                    if (IsPassword(userrow.Password, pass)) {
                        return true;
                    }
                    return false;
                }
                return false;
            }
        }

        /// <summary>
        /// Lists every permission group, mapped field for field.
        /// </summary>
        internal List<PermissionGroup> GetUsersPermissionsGroup() {
            using (UserContext context = new UserContext()) {
                List<PermissionGroup> result = new List<PermissionGroup>();
                List<PermissionsRow> groups = context.DataSet.Permissions.ToList();
                if (groups != null) {
                    foreach (PermissionsRow permission in groups) {
                        PermissionGroup p = new PermissionGroup();
                        p.Id = permission.GroupID;
                        p.Name = permission.Name;
                        p.Desc = permission.Description;
                        p.IsAdministrator = permission.IsAdministrator;
                        result.Add(p);
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Replaces the user's fields by Id. It also guards against duplicate names and against
        /// demoting the last administrator.
        /// </summary>
        internal void UpdateUser(UserData updateUser) {
            using (UserContext context = new UserContext()) {
                if (updateUser == null) {
                    throw new ArgumentNullException(ExceptionsResources.Dashboard_NullReference);
                }

                UsersRow userrow = context.DataSet._Users.FirstOrDefault((u) => u.Id == updateUser.Id);
                if (userrow == null) {
                    throw new InvalidOperationException(ExceptionsResources.Dashboard_User_NotExists);
                }

                // Another row with the same name in any letter case blocks the rename. The user's
                // own row is excluded.
                UsersRow row = context.DataSet._Users.FirstOrDefault((u) => u.UserName.ToLower() == updateUser.Username.ToLower() && u.Id != updateUser.Id);
                if (row != null) {
                    throw new InvalidOperationException(ExceptionsResources.Dashboard_User_Exists);
                }

                // The check compares only against the first administrator group found. It fails
                // when this user is that group's only member and the new group is not an
                // administrator group.
                if (userrow.PermID == context.DataSet.Permissions.FirstOrDefault((pr) => pr.IsAdministrator).GroupID &&
                    context.DataSet._Users.Count((u) => u.PermID == userrow.PermID && u.Id != userrow.Id) == 0 && !updateUser.Per.IsAdministrator) {
                    throw new InvalidOperationException(ExceptionsResources.Dashboard_UserCantDeleteLastAdmin);
                }

                userrow.Active = updateUser.Status;
                userrow.FirstName = updateUser.FirstName;
                userrow.LastName = updateUser.LastName;
                userrow.PermID = updateUser.Per.Id;
                userrow.UserName = updateUser.Username;
                // Runs through ChangePassword, so an unchanged stored value or an empty password
                // keeps the current one and a new one is hashed.
                ChangePassword(updateUser.Id, updateUser.Password);
                ChangesManager.Instance.SetChange(updateUser.Id, "UserData", ChangeStatus.Update);
            }
        }

        /// <summary>
        /// Empty input fails at once. A "MACHINE\name" or ".\name" prefix naming this machine is
        /// stripped before the lookup.
        /// </summary>
        internal static bool ValidateUser(string username, string password) {
            if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password)) {
                return false;
            }
            // For example, ".\alice" splits into "." and "alice" and checks "alice". "OTHER\alice"
            // with a different machine name is checked as the whole string.
            string[] tokens = username.Split(new Char[] { '\\' });
            if (tokens.Length > 1) {
                if (tokens[0].ToUpper() == System.Environment.MachineName.ToUpper() || tokens[0] == ".") {
                    return ValidateLocalUser(tokens[1], password);
                }
            }
            return ValidateLocalUser(username, password);
        }

        /// <summary>
        /// Only active users can log in, matched by name in any letter case.
        /// </summary>
        private static bool ValidateLocalUser(string username, string password) {
            using (UserContext context = new UserContext()) {
                UsersRow userrow = context.DataSet._Users.FirstOrDefault((u) => u.UserName.ToLower() == username.ToLower() && u.Active);
                if (userrow == null) {
                    return false;
                }
                // A user whose stored password is empty can never log in.
                if (string.IsNullOrEmpty(userrow.Password)) {
                    return false;
                }
                if (IsPassword(userrow.Password, password)) {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// A salted hash of the password, as it is stored.
        /// </summary>
        internal static string HashPassword(string password) {
            // Null or empty passwords are returned unhashed, and IsPassword later rejects an empty
            // stored value.
            if (string.IsNullOrEmpty(password)) {
                return password;
            }
            // A fresh 16-byte random salt per call means the same password gives a different
            // stored string each time.
            byte[] salt = new byte[16];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create()) {
                random.GetBytes(salt);
            }
            // Sixteen salt bytes give 24 Base64 characters and 20 hash bytes give 28. The result
            // is "pbkdf2$", the salt, "$", then the hash.
            return PASSWORD_HASH_PREFIX + Convert.ToBase64String(salt) + "$" + Convert.ToBase64String(DerivePasswordHash(password, salt));
        }

        /// <summary>
        /// Whether the password matches the stored value, a salted hash or a password stored before
        /// hashing.
        /// </summary>
        private static bool IsPassword(string stored, string password) {
            // Without the prefix the value is a password stored before hashing and is compared
            // directly.
            if (string.IsNullOrEmpty(stored) || password == null) {
                return false;
            }
            if (!stored.StartsWith(PASSWORD_HASH_PREFIX)) {
                return stored == password;
            }
            // Base64 never contains '$', so a well-formed value splits into the prefix, the salt
            // and the hash.
            string[] parts = stored.Split('$');
            // Re-derives the hash from the given password with the stored salt and compares the
            // Base64 strings.
            return parts[2] == Convert.ToBase64String(DerivePasswordHash(password, Convert.FromBase64String(parts[1])));
        }

        /// <summary>
        /// Rfc2898DeriveBytes implements PBKDF2 (HMAC-SHA1 by default) over the password and salt
        /// for the fixed iteration count.
        /// </summary>
        private static byte[] DerivePasswordHash(string password, byte[] salt) {
            using (Rfc2898DeriveBytes derived = new Rfc2898DeriveBytes(password, salt, PASSWORD_HASH_ITERATIONS)) {
                // Twenty bytes, which IsPassword relies on when it compares the stored hash text.
                return derived.GetBytes(20);
            }
        }
    }
}
