/*
 * Gives callers exclusive access to the user and permission dataset kept in Users.xml. Every
 * instance shares one static DataSet: the first constructor loads it and later ones reuse it. The
 * Dispose that brings the count back to zero accepts changes, saves the set and drops it, so the
 * next context reloads from file. The constructor takes a Monitor lock that Dispose releases, so
 * each instance must be disposed exactly once, on its creating thread.
 */
namespace DashboardServer.Web.Managers
{
    using System.Data;
    using System.IO;
    using System.Web.Hosting;

    using DashboardServer.Web.DataObjects;
    using DashboardServer.Web.DataSets;

    public class UserContext : DataContext, System.IDisposable
    {
        private const string CONFIGURATION_FILE = "Users.xml";
        private const string BACKUP_FILE = "Users_Backup.xml";
        protected static DataSet _dataSet;
        private static int _instanceCounter = 0;
        private static object _lockObject = new object();

        public UserContext()
        {
            // Monitor is reentrant, so nested contexts on one thread work, while other threads
            // wait until the holder has disposed every context.
            System.Threading.Monitor.Enter(_lockObject);

            _instanceCounter += 1;
            if (_dataSet == null)
            {
                _dataSet = this.Load();
            }
        }

        public void Dispose()
        {
            _instanceCounter -= 1;
            if (_instanceCounter == 0)
            {
                // AcceptChanges runs before Save, so the set is saved with every row marked
                // unchanged.
                _dataSet.AcceptChanges();
                Save(_dataSet);
                _dataSet = null;
            }

            System.Threading.Monitor.Exit(_lockObject);
        }

        public override string ConfigurationFile
        {
            get { return CONFIGURATION_FILE; }
        }

        public override string BackupFile
        {
            get { return BACKUP_FILE; }
        }

        public Users DataSet
        {
            get { return (Users)_dataSet; }
        }

        /// <summary>
        /// Writes an empty Users set straight to Users.xml in the application root, bypassing the
        /// cached set.
        /// </summary>
        public static void RebuildConfiguration()
        {
            string file = Path.Combine(HostingEnvironment.ApplicationPhysicalPath, CONFIGURATION_FILE);
            SaveDataSet(file, new Users());
        }

        protected override DataSet Load()
        {
            return LoadDataSet(new Users());
        }

        /// <summary>
        /// Builds starting content: an administrator and a read-only permission group, plus one
        /// user from UserData.AdminUser in the administrator group.
        /// </summary>
        protected override DataSet LoadDefaultData()
        {
            var newSet = new Users();

            var newPermissionsRow = newSet.Permissions.NewPermissionsRow();
            newPermissionsRow.GroupID = PermissionGroup.AdminGroup.Id;
            newPermissionsRow.Name = PermissionGroup.AdminGroup.Name;
            newPermissionsRow.Description = PermissionGroup.AdminGroup.Desc;
            newPermissionsRow.IsAdministrator = PermissionGroup.AdminGroup.IsAdministrator;
            newSet.Permissions.AddPermissionsRow(newPermissionsRow);

            newPermissionsRow = newSet.Permissions.NewPermissionsRow();
            newPermissionsRow.GroupID = PermissionGroup.ReadOnlyGroup.Id;
            newPermissionsRow.Name = PermissionGroup.ReadOnlyGroup.Name;
            newPermissionsRow.Description = PermissionGroup.ReadOnlyGroup.Desc;
            newPermissionsRow.IsAdministrator = PermissionGroup.ReadOnlyGroup.IsAdministrator;
            newSet.Permissions.AddPermissionsRow(newPermissionsRow);

            var newUsersRow = newSet._Users.NewUsersRow();
            newUsersRow.Id = UserData.AdminUser.Id;
            newUsersRow.Active = UserData.AdminUser.Status;
            newUsersRow.FirstName = UserData.AdminUser.FirstName;
            newUsersRow.LastName = UserData.AdminUser.LastName;
            newUsersRow.UserName = UserData.AdminUser.Username;
            newUsersRow.PermID = PermissionGroup.AdminGroup.Id;
            // The stored password is UserManager.HashPassword's result for the default password,
            // not the raw value.
            newUsersRow.Password = UserManager.HashPassword(UserData.AdminUser.Password);
            newSet._Users.AddUsersRow(newUsersRow);

            return newSet;
        }
    }
}
