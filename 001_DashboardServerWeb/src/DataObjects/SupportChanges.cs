using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using DashboardServer.Web.Managers;
using DashboardServer.Web.DataObjects;
using DashboardServer.Web.DataSets;

namespace DashboardServer.Web.DataObjects
{
    #region User
    /// <summary>
    /// UserData inherits Id from SupportChanges, which is why GetUsers can return users typed as
    /// SupportChanges.
    /// </summary>
    public class UserData : SupportChanges
    {
        #region Private Members
        private string _username;
        private string _firstName;
        private string _lastName;
        private PermissionGroup _per;
        private bool _status;
        private string _password;

        #endregion
        #region Public Properties
        /// <summary>
        /// Gets or sets the username.
        /// </summary>
        /// <value>
        /// The username.
        /// </value>
        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }
        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        /// <value>
        /// The first name.
        /// </value>
        public string FirstName
        {
            get { return _firstName; }
            set { _firstName = value; }
        }
        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        /// <value>
        /// The last name.
        /// </value>
        public string LastName
        {
            get { return _lastName; }
            set { _lastName = value; }
        }
        /// <summary>
        /// Gets or sets the per.
        /// </summary>
        /// <value>
        /// The per.
        /// </value>
        public PermissionGroup Per
        {
            get { return _per; }
            set { _per = value; }
        }
        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        public bool Status
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>
        /// The password.
        /// </value>
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }
        #endregion        
        /// <summary>
        /// Gets the admin user.
        /// </summary>
        /// <value>
        /// The admin user.
        /// </value>
        public static UserData AdminUser
        {
            // Each read builds a new instance, so a caller that changes the result does not affect
            // later reads. The group comes from PermissionGroup.AdminGroup, whose Id is 0. The
            // Password value is assigned as given, with no conversion here.
            get
            {
                return new UserData
                {
                    Username = "admin",
                    FirstName = "Admin",
                    LastName = "Admin",
                    Per = PermissionGroup.AdminGroup,
                    Status = true,
                    Password= "0xac032db50fb3631c883102ed36df8f50f6641d33"
                };
            }
        }
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="UserData"/> class.
        /// </summary>
        internal UserData()
        { }
        #endregion
        #region Methods
        /// <summary>
        /// Gets the user.
        /// </summary>
        public UserData GetUser()
        {
            // Only this instance's Id is used for the lookup; its other fields are ignored. If no
            // row matches, the method returns null.
            using (UserContext uc = new UserContext())
            {
                Users.UsersRow userrow = uc.DataSet._Users.FirstOrDefault(ur => ur.Id == this.Id);
                if (userrow != null)
                {
                    // The group row is matched on the user's PermID. The group is rebuilt as a new
                    // PermissionGroup, not shared with other users.
                    Users.PermissionsRow permrow = uc.DataSet.Permissions.FirstOrDefault(pr => pr.GroupID == userrow.PermID);
                    PermissionGroup permissionGroup = new PermissionGroup
                    {
                        Id = permrow.GroupID,
                        Name = permrow.Name,
                        Desc = permrow.Description,
                        IsAdministrator = permrow.IsAdministrator
                    };
                    // The returned copy leaves Password unset, so the row's password never reaches
                    // the object built here.
                    UserData user = new UserData
                    {
                        Username = userrow.UserName,
                        FirstName = userrow.FirstName,
                        Id = userrow.Id,
                        LastName = userrow.LastName,
                        Per = permissionGroup,
                        Status = userrow.Active
                    };
                    return user;
                }
                return null;
            }
        }
        /// <summary>
        /// Gets the users.
        /// </summary>
        /// <param name="ids">The ids.</param>
        public static List<SupportChanges> GetUsers(List<int> ids)
        {
            using (UserContext uc = new UserContext())
            {
                // Rows are kept if their Id is in ids. An id listed twice still yields the row
                // once, and result order follows the table, not the order of ids.
                var sn = CommonServersLib.Utility.ExpressionsHelper.BuildContainsExpression<Users.UsersRow, int>(s => s.Id, ids);
                var users = uc.DataSet._Users.AsQueryable().Where(sn);
                // The groups are loaded once before the loop, so each row finds its group in
                // memory instead of issuing another query per user.
                List<PermissionGroup> groups = UserManager.Instance.GetUsersPermissionsGroup();
                List<SupportChanges> result = new List<SupportChanges>();
                
                foreach (Users.UsersRow userrow in users)
                {
                    // Per is null when no loaded group has the row's PermID. Password is left
                    // unset here too.
                    UserData user = new UserData
                    {
                        Username = userrow.UserName,
                        FirstName = userrow.FirstName,
                        Id = userrow.Id,
                        LastName = userrow.LastName,
                        Per = groups.FirstOrDefault(g => g.Id == userrow.PermID),
                        Status = userrow.Active
                    };
                    // Ids with no matching row are simply absent from the result; no placeholder
                    // entry is added.
                    result.Add(user);
                }
                return result;
            }
        }
        #endregion
    }

    /// <summary>
    /// Represents the a permission group.
    /// </summary>
    public class PermissionGroup
    {
        #region Private Memebers
        private int _id;
        private string _name;
        private string _desc;
        private bool _isAdmin;

        #endregion
        #region Public Properties
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>
        /// The id.
        /// </value>
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// Gets or sets the desc.
        /// </summary>
        /// <value>
        /// The desc.
        /// </value>
        public string Desc
        {
            get { return _desc; }
            set { _desc = value; }
        }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is administrator.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is administrator; otherwise, <c>false</c>.
        /// </value>
        public bool IsAdministrator
        {
            get { return _isAdmin; }
            set { _isAdmin = value; }
        } 
        #endregion
        /// <summary>
        /// Gets the admin group.
        /// </summary>
        /// <value>
        /// The admin group.
        /// </value>
        public static PermissionGroup AdminGroup
        {
            get
            {
                // A new instance is built on each read. Id 0 is the group that UserData.AdminUser
                // uses.
                return new PermissionGroup
                 {
                     Id = 0,
                     Name = "Administrators",
                     Desc = "Administrators",
                     IsAdministrator = true
                 };
            }
        }
        /// <summary>
        /// Gets the read only group.
        /// </summary>
        /// <value>
        /// The read only group.
        /// </value>
        public static PermissionGroup ReadOnlyGroup
        {
            get
            {
                // A new instance is built on each read. Id 1 is the group without administrator
                // rights.
                return new PermissionGroup
                 {
                     Id = 1,
                     Name = "ReadOnly",
                     Desc = "ReadOnly",
                     IsAdministrator = false
                 };
            }
        }
    }
    #endregion
}
