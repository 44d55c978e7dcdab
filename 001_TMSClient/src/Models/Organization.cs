/*
 * Organization record with id, names, type, contact details, audit fields, status and memo. Each
 * value sits in a private field behind a property whose setter stores it and then calls
 * RaisePropertyChanged with that property's name, reached through the Selectable base. The class
 * adds no logic beyond these setters. Every field starts null, since each is either nullable or a
 * reference type.
 */
using System;
using Microsoft.Practices.Prism.ViewModel;


namespace TMS.Client.Models
{
  public  class Organization : Selectable
    {
        /// <summary>
        /// Id is nullable, so code reading it must handle null; a missing id is not reported as 0.
        /// </summary>
        private int? _id;

        public int? Id
        {
            get { return _id; }
            set
            {
                // The field is assigned before the notification is raised, so a listener that
                // reads Id in its handler sees the new value.
                _id = value;
                // The string passed must match the property name exactly; if the property is
                // renamed without it, listeners keyed on "Id" are no longer told of changes.
                RaisePropertyChanged("Id");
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
        private string _alias;

        public string Alias
        {
            get { return _alias; }
            set
            {
                _alias = value;
                RaisePropertyChanged("Alias");
            }
        }
        /// <summary>
        /// Type and Status are nullable shorts, so assigning a wider integer needs an explicit
        /// cast, and values outside -32768..32767 cannot be stored.
        /// </summary>
        private short? _type;

        public short? Type
        {
            get { return _type; }
            set
            {
                _type = value;
                RaisePropertyChanged("Type");
            }
        }
        private string _address;

        public string Address
        {
            get { return _address; }
            set
            {
                _address = value;
                RaisePropertyChanged("Address");
            }
        }
        private string _contact;

        public string Contact
        {
            get { return _contact; }
            set
            {
                _contact = value;
                RaisePropertyChanged("Contact");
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
            get { return _createDate; }
            set
            {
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
            get { return _modifyDate; }
            set
            {
                _modifyDate = value;
                RaisePropertyChanged("ModifyDate");
            }
        }
        private short? _status;

        public short? Status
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
    }
}
