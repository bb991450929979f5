/*
 * A lazily created singleton keeps the user list and wraps the server's user calls through
 * ServerProxy. Each call takes an optional callback that runs after the result is applied.
 * GetAllUsers replaces Users with the server's list, clears each user's change flags, stores a
 * copy in Tag and starts monitoring. AddUser stores the server-assigned id on the user before
 * monitoring starts.
 */
using System;
using System.Collections.ObjectModel;
using DashboardClient.DashboardClientService;
using DashboardClient.UserObjects;
 using CommonControlLib;

namespace DashboardClient.UserObjects
{
    public class UsersController
    {
        UsersController()
        {
            Users = new ObservableCollection<UserData>();
            // Field initializers run before the constructor body, so _userForMonitor already
            // exists here.
            _userForMonitor.StartMonitoring();    
        }
        public static UsersController Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new UsersController();
                return _instance;
            }
        }
        ObservableCollection<UserData> _users;

        public ObservableCollection<UserData> Users
        {
            get { return _users; }
            set
            {
                _users = value;
            }
        }

        UserData _userForMonitor = new UserData() { ObjectType = "UserData", };  

        ///Create static instance.
        static UsersController _instance; 


        public void GetAllUsers(Action<ObservableCollection<UserData>> action)
        {
            ServerProxy.Instance.DashboardClientService.GetAllUsersAsync(new PbAction<Action<ObservableCollection<UserData>>>(allusers => {
                // Users is replaced with the server's collection rather than filled in place.
                Users = allusers;

                foreach (var userData in Users)
                {
                    userData.IsChanged = false;
                    userData.IsNew = false;
                    userData.IsPasswordReset = false;
                    // Tag receives a UserData built from the loaded one after the flags are
                    // cleared and before monitoring starts.
                    userData.Tag = new UserData(userData);
                    userData.StartMonitoring();
                }

                if (action != null)
                    action(allusers);
            }));

        }

        internal void DeleteUser(UserData user, Action action)
        {
            // Users is not changed here, and only the callback runs on completion.
            ServerProxy.Instance.DashboardClientService.DeleteUserAsync(user, new PbAction<Action>(() =>
            {
                if (action != null)
                    action();
            }));
        }

        internal void AddUser(UserData user, Action<int> action)
        {
            ServerProxy.Instance.DashboardClientService.AddUserAsync(user, new PbAction<Action<int>>(id =>
            {
                // The id returned by the server is set before monitoring starts.
                user.Id = id;
                user.StartMonitoring();

                if (action != null)
                    action(id);
            }));
        }


    }
}
