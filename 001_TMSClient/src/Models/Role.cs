/*
 * Role record with id, name, description, a permission string, audit fields and status. Each value
 * is exposed through a property whose setter stores it and then calls RaisePropertyChanged with
 * the property's name via the Selectable base.
 */
using System;
using Microsoft.Practices.Prism.ViewModel;

namespace TMS.Client.Models
{
  public  class Role : Selectable
    {
        private int? _id;

        public int? Id
        {
            get { return _id; }
            set
            {
                _id = value;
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
        private string _description;

        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                RaisePropertyChanged("Description");
            }
        }
        /// <summary>
        /// Permission is a single plain string. Its format is not parsed or checked here, so
        /// whatever the caller assigns is stored as is, null or empty included.
        /// </summary>
        private string _permission;

        public string Permission
        {
            get { return _permission; }
            set
            {
                // Assignment comes before the notification, so a handler reading Permission sees
                // the new text.
                _permission = value;
                RaisePropertyChanged("Permission");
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
        /// <summary>
        /// CreateDate and ModifyDate are plain nullable dates; nothing here stamps them, so they
        /// stay null until set.
        /// </summary>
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
        /// <summary>
        /// Status is a nullable short and reads null until assigned.
        /// </summary>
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
    }
}
