/*
 * Holds the signed-in user and the permission groups as a shared instance, both filled by
 * asynchronous calls through ServerProxy. GetCurrentUser sends the request; its callback stores
 * the user, raising PropertyChanged, and then raises GetCurrentUserCompleted. GetPermGroups caches
 * the returned groups before passing them to the caller's action. IsUserEditAllowed reads
 * CurrentUser, so for the administration and settings pages the user must be loaded first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Collections.ObjectModel;
using DashboardClient.DashboardClientService;
using CommonControlLib;
using System.ServiceModel;
using System.Windows;
using DashboardClient.Pages;

namespace DashboardClient.UserObjects
{
    /// <summary>
    /// Manager of workflow permissions
    /// </summary>
    public class PermissionManager : INotifyPropertyChanged
    {
        #region Static
        /// <summary>
        /// The initializer creates the first instance, but the constructor overwrites _instance, so
        /// each later new PermissionManager replaces what Instance returns.
        /// </summary>
        private static PermissionManager _instance = new PermissionManager();
        #endregion Static

        #region Fields
        /// <summary>
        /// Current user
        /// </summary>
        private UserData _currentUser;

        /// <summary>
        /// Raised when CurrentUser property is set 
        /// </summary>
        public event EventHandler GetCurrentUserCompleted;

        /// <summary>
        /// List of all permission groups
        /// </summary>
        private ObservableCollection<PermissionGroup> _permGroups;

        /// <summary>
        /// Implemented for INotifyPropertyChanged interface
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion Fields

        #region Instance
        /// <summary>
        /// Conteinter of the class instance
        /// </summary>
        public static PermissionManager Instance
        {
            get
            {
                if (_instance == null)
                    return null;
                return _instance;
            }
        }
        #endregion Instance
        public PermissionManager()
        {
            _instance = this;
        }

        public UserData CurrentUser
        {
            // PropertyChanged is raised on every assignment, even when the same user is set again.
            set
            {
                _currentUser = value;
                OnPropertyChanged("CurrentUser");
            }
            get
            {
                if (_currentUser == null)
                    return null;
                return _currentUser;
            }
        }

        public ObservableCollection<PermissionGroup> PermGroups
        {
		    get { return _permGroups; }
		    // Unlike CurrentUser, setting this raises no PropertyChanged.
		    set { _permGroups = value;}
        }

        /// <summary>
        /// Gets current user from Login Control
        /// </summary>
        public void GetCurrentUser()
        {
            // The result arrives later in GetCurrentUserDelegate, so listeners must subscribe to
            // GetCurrentUserCompleted before this call.
            ServerProxy.Instance.DashboardClientService
                .GetCurrentUserAsync(new PbAction<Action<UserData>>(GetCurrentUserDelegate));
        }

        private void GetCurrentUserDelegate(UserData user)
        {
            // The user is stored before the event fires, so completion handlers already see the
            // new CurrentUser.
            CurrentUser = user;
            //raise the event saying that our job is done
            if (GetCurrentUserCompleted != null)
                GetCurrentUserCompleted(this, EventArgs.Empty);
        }

        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        public void GetPermGroups(Action<ObservableCollection<PermissionGroup>> action)
        {
            ServerProxy.Instance.DashboardClientService.GetUsersPermissionsGroupAsync(
                new CommonControlLib.PbAction<Action<ObservableCollection<PermissionGroup>>>((ObservableCollection<PermissionGroup> perGroups) =>
                {
                    // Caching comes first, so by the time the action runs, PermGroups already
                    // matches its argument; a null action only caches.
                    PermGroups = perGroups;
                    if (action != null)
                        action(perGroups);

                }));
        }

        /// <summary>
        /// Answers false for the dashboard page and for any page type not listed. For the
        /// administration and settings pages it follows CurrentUser.IsAdministrator, which needs
        /// CurrentUser to be set.
        /// </summary>
        internal bool IsUserEditAllowed(BasePage _currentPage)
        {
            if (_currentPage is DashboardPage)
                return false;

            if ((_currentPage is AdministrationPage) || (_currentPage is EditSettingsPage))
            {
                if (CurrentUser.IsAdministrator)
                    return true;
                else
                    return false;
            }

            return false;
        }
    }
}
