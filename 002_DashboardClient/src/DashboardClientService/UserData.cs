using System;
using DashboardClient.UserObjects;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using CommonControlLib;

namespace DashboardClient.DashboardClientService
{
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough]
    [DataContract(Name = "UserData", Namespace = "http://schemas.datacontract.org/2004/07/DashboardServer.Web.DataObjects")]
    public class UserData : SupportChanges, ISupportChildrenChanges
    {
        string _oldpwd;
        string _confirmedpwd;
        string _newpwd;

        bool _isChanged;
        bool _isPasswordReset;
        bool _isSelected;

        private string FirstNameField;
        private string LastNameField;
        private string PasswordField;
        private PermissionGroup PerField;
        private bool StatusField;
        private string UsernameField;

        public bool IsPasswordReset
        {
            get { return _isPasswordReset; }
            set { _isPasswordReset = value; }
        }

        public bool IsChanged
        {
            get { return _isChanged; }
            set { _isChanged = value; }
        }

        public bool IsPasswordChanged
        {
            get
            {
                return !string.IsNullOrEmpty(this.OldPassword) || !string.IsNullOrEmpty(this.NewPassword) || !string.IsNullOrEmpty(this.ConfirmedPassword);
            }
        }

        bool _isNew = true;
        public bool IsNew
        {
            get { return _isNew; }
            set { _isNew = value; }
        }
        
        public UserData Tag { get; set; }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                this.RaisePropertyChanged("IsSelected");
            }
        }

        public UserData()
        {
            this.IsChanged = false;
            this.IsNew = true;
            this.IsPasswordReset = false;
        }

        public UserData(UserData src)
        {
            this.ConfirmedPassword = src.ConfirmedPassword;
            this.FirstName = src.FirstName;
            this.Id = src.Id;
            this.LastName = src.LastName;
            this.NewPassword = src.NewPassword;
            this.OldPassword = src.OldPassword;
            this.Password = src.Password;
            this.Per = src.Per;
            this.Status = src.Status;
            this.Username = src.Username;
            this.IsChanged = false;
            this.IsNew = true;
            this.IsPasswordReset = false;
        }

        internal bool RestoreFromTag()
        {
            if (Tag == null)
            {
                return false;
            }

            this.ConfirmedPassword = Tag.ConfirmedPassword;
            this.FirstName = Tag.FirstName;
            this.Id = Tag.Id;
            this.LastName = Tag.LastName;
            this.NewPassword = Tag.NewPassword;
            this.OldPassword = Tag.OldPassword;
            this.Password = Tag.Password;
            this.Per = Tag.Per;
            this.Status = Tag.Status;
            this.Username = Tag.Username;
            this.IsChanged = false;
            this.IsNew = false;
            this.IsPasswordReset = false;

            return true;
        }

        public void CheckPassword(string password, Action<UserData, Object, bool> action, Object context)
        {
            ServerProxy.Instance.DashboardClientService.CheckPasswordAsync(this.Id, UserData.HashPassword(password), new PbAction<Action<UserData, object, Boolean>>(action, this, context));
        }

        public string FullName
        {
            get { return FirstName + " " + LastName; }

        }

        public string OldPassword
        {
            get { return _oldpwd; }
            set
            {
                _oldpwd = value;
            }
        }

        public string NewPassword
        {
            get { return _newpwd; }
            set
            {
                _newpwd = value;
            }
        }

        public string ConfirmedPassword
        {
            get { return _confirmedpwd; }
            set
            {
                _confirmedpwd = value;
            }
        }

        public static string HashPassword(string password, bool isDomainUser = false)
        {
            if (password == null)
            {
                return null;
            }
            if (isDomainUser)
            {
                return password;
            }
            SHA1Managed sha1 = new SHA1Managed();
            string hex = BitConverter.ToString(sha1.ComputeHash(Encoding.Unicode.GetBytes(password)));

            return "0x" + hex.Replace("-", "").ToLower();
        }

        public bool IsAdministrator
        {
            get
            {
                if (this.Per == null)
                {
                    return false;
                }

                return this.Per.IsAdministrator;
            }
        }

        public override bool Equals(object obj)
        {
            try
            {
                UserData other = obj as UserData;
                if (other.Id != this.Id
                    || other.FirstName != this.FirstName
                    || other.LastName != this.LastName
                    || other.Username != this.Username
                    || (other.Per != null && other.Per.Id != this.Per.Id)
                    || other.Status != this.Status
                    || other.Password != this.Password)
                {
                    return false;
                }
                return true;
            }
            catch
            {
                // A null or non-user object, or a permission group on one side only, is not equal.
                return false;
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


        public void AddChild(SupportChanges child)
        {
            UserData existedUserData =UsersController.Instance.Users.FirstOrDefault(s => s.Id == (child as UserData).Id);
            if (existedUserData == null)
            {
                UsersController.Instance.Users.Add(child as UserData);
                (child as UserData).Tag = new UserData(child as UserData);
                (child as UserData).StartMonitoring();
            }
        }

        public void RemoveChild(int childId, string childType)
        {
            UserData existedUserData = UsersController.Instance.Users.FirstOrDefault(s => s.Id == childId);
            if (existedUserData != null)
            {
                ChangesController.Instance.RemoveMonitoredObject(childId, childType);
                UsersController.Instance.Users.Remove(existedUserData);

            }
        }

        public override void CopyObject(SupportChanges objToCopy)
        {
            UserData src = objToCopy as UserData;

            base.CopyObject(objToCopy);
            this.ConfirmedPassword = src.ConfirmedPassword;
            this.FirstName = src.FirstName;
            this.Id = src.Id;
            this.LastName = src.LastName;
            this.NewPassword = src.NewPassword;
            this.OldPassword = src.OldPassword;
            this.Password = src.Password;
            this.Per = src.Per;
            this.Status = src.Status;
            this.Username = src.Username;
            this.IsChanged = false;
            this.IsNew = false;
            this.IsPasswordReset = false;
            this.Tag = new UserData(src);
        }

        [DataMember]
        public string FirstName
        {
            get { return FirstNameField; }
            set
            {
                if (!object.ReferenceEquals(FirstNameField, value))
                {
                    FirstNameField = value;
                    this.RaisePropertyChanged("FirstName");
                }
            }
        }

        [DataMember]
        public string LastName
        {
            get { return LastNameField; }
            set
            {
                if (!object.ReferenceEquals(LastNameField, value))
                {
                    LastNameField = value;
                    this.RaisePropertyChanged("LastName");
                }
            }
        }

        [DataMember]
        public string Password
        {
            get { return PasswordField; }
            set
            {
                if (!object.ReferenceEquals(PasswordField, value))
                {
                    PasswordField = value;
                    this.RaisePropertyChanged("Password");
                }
            }
        }

        [DataMember]
        public PermissionGroup Per
        {
            get { return PerField; }
            set
            {
                if (!object.ReferenceEquals(PerField, value))
                {
                    PerField = value;
                    this.RaisePropertyChanged("Per");
                }
            }
        }

        [DataMember]
        public bool Status
        {
            get { return StatusField; }
            set
            {
                if (!StatusField.Equals(value))
                {
                    StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }

        [DataMember]
        public string Username
        {
            get { return UsernameField; }
            set
            {
                if (!object.ReferenceEquals(UsernameField, value))
                {
                    UsernameField = value;
                    this.RaisePropertyChanged("Username");
                }
            }
        }
    }
}
