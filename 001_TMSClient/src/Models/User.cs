/*
 * User record with account, password text, personal and contact details, organization and role
 * ids, audit fields, status and memo. Every setter stores its value and then calls
 * RaisePropertyChanged with the property's name through the Selectable base. CreateDate and
 * ModifyDate differ: their getters fill an unset value with the current local time on first read,
 * so they never return null.
 */
using System;
using Microsoft.Practices.Prism.ViewModel;

namespace TMS.Client.Models
{
  public  class User : Selectable
    {
        /// <summary>
        /// Id is a string, unlike the int? OrganizationId and Roleid, so nothing numeric can be
        /// assumed about it.
        /// </summary>
        private string _id;

        public string Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChanged("Id");
            }
        }
        private string _account;

        public string Account
        {
            get { return _account; }
            set
            {
                _account = value;
                RaisePropertyChanged("Account");
            }
        }
        /// <summary>
        /// Password is stored and announced like any other property; nothing here transforms the
        /// text.
        /// </summary>
        private string _password;

        public string Password
        {
            get { return _password; }
            set
            {
                _password = value;
                RaisePropertyChanged("Password");
            }
        }
        private string _name;

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("Name");
            }
        }
        private int? _organizationId;

        public int? OrganizationId
        {
            get { return _organizationId; }
            set
            {
                _organizationId = value;
                RaisePropertyChanged("OrganizationId");
            }
        }
        /// <summary>
        /// The property is spelled Roleid and its notification uses the same spelling, so listeners
        /// must name "Roleid", not "RoleId".
        /// </summary>
        private int? _roleId;

        public int? Roleid
        {
            get { return _roleId; }
            set
            {
                _roleId = value;
                RaisePropertyChanged("Roleid");
            }
        }
        private string _kind;

        public string Kind
        {
            get { return _kind; }
            set
            {
                _kind = value;
                RaisePropertyChanged("Kind");
            }
        }
        /// <summary>
        /// Gender is an int? whose values are not restricted here.
        /// </summary>
        private int? _gender;

        public int? Gender
        {
            get { return _gender; }
            set
            {
                _gender = value;
                RaisePropertyChanged("Gender");
            }
        }
        /// <summary>
        /// Birthday is a string, not a date, and its format is not checked.
        /// </summary>
        private string _birthday;

        public string Birthday
        {
            get { return _birthday; }
            set
            {
                _birthday = value;
                RaisePropertyChanged("Birthday");
            }
        }
        private string _phone;

        public string Phone
        {
            get { return _phone; }
            set
            {
                _phone = value;
                RaisePropertyChanged("Phone");
            }
        }
        private string _email;

        public string Email
        {
            get { return _email; }
            set
            {
                _email = value;
                RaisePropertyChanged("Email");
            }
        }
        /// <summary>
        /// Departmant keeps that spelling in both the property and its notification name.
        /// </summary>
        private string _departmant;

        public string Departmant
        {
            get { return _departmant; }
            set
            {
                _departmant = value;
                RaisePropertyChanged("Departmant");
            }
        }
        private string _createUser;

        public string CreateUser
        {
            get { return _createUser; }
            set
            {
                _createUser = value;
                RaisePropertyChanged("CreateUser");
            }
        }
        private DateTime? _createDate;

        public DateTime? CreateDate
        {
            get
            {
                // The first read of an unset CreateDate stores DateTime.Now in the field and keeps
                // it. If it is read once and again a minute later, both reads return the first
                // reading's time until a setter replaces it.
                if (!_createDate.HasValue)
                {
                    // This assignment bypasses the setter, so no CreateDate change notification is
                    // raised when the default is filled in.
                    _createDate = DateTime.Now;
                }
                return _createDate;
            }
            set
            {
                // Setting null clears the stamp, and the next read fills in the then-current time
                // again.
                _createDate = value;
                RaisePropertyChanged("CreateDate");
            }
        }
        private string _modifyUser;

        public string ModifyUser
        {
            get { return _modifyUser; }
            set
            {
                _modifyUser = value;
                RaisePropertyChanged("ModifyUser");
            }
        }
        private DateTime? _modifyDate;

        public DateTime? ModifyDate
        {
            get
            {
                // ModifyDate gets the same read-time default, so unless a caller sets it, it
                // reflects when it was first read, not when the user was last changed.
                if (!_modifyDate.HasValue)
                {
                    _modifyDate = DateTime.Now;
                }
                return _modifyDate;
            }
            set
            {
                _modifyDate = value;
                RaisePropertyChanged("ModifyDate");
            }
        }
        /// <summary>
        /// Status here is int?, wider than the short? used by the other models in this document.
        /// </summary>
        private int? _status;

        public int? Status
        {
            get { return _status; }
            set
            {
                _status = value;
                RaisePropertyChanged("Status");
            }
        }
        private string _memo;

        public string Memo
        {
            get { return _memo; }
            set
            {
                _memo = value;
                RaisePropertyChanged("Memo");
            }
        }
        /// <summary>
        /// The last four string properties are stored and announced without any checks.
        /// </summary>
        private string _qq;

        public string Qq
        {
            get { return _qq; }
            set
            {
                _qq = value;
                RaisePropertyChanged("Qq");
            }
        }
        private string _wechat;

        public string Wechat
        {
            get { return _wechat; }
            set
            {
                _wechat = value;
                RaisePropertyChanged("Wechat");
            }
        }
        private string _skype;

        public string Skype
        {
            get { return _skype; }
            set
            {
                _skype = value;
                RaisePropertyChanged("Skype");
            }
        }
        private string _msn;

        public string Msn
        {
            get { return _msn; }
            set
            {
                _msn = value;
                RaisePropertyChanged("Msn");
            }
        }
    }
}
