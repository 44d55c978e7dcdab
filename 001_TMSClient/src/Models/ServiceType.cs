/*
 * Service type record with id, name, audit fields, status, memo and an ApiCode string. Each setter
 * stores its value and then calls RaisePropertyChanged with its own property name through the
 * Selectable base, and no value is checked.
 */
using System;
using Microsoft.Practices.Prism.ViewModel;

namespace TMS.Client.Models
{
  public  class ServiceType : Selectable
    {
        private int? _id;

        public int? Id
        {
            get { return _id; }
            set
            {
                // Each setter notifies even when the assigned value equals the current one.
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
        /// <summary>
        /// ModifyDate is a string while CreateDate is a DateTime?, so comparing or sorting the two
        /// requires parsing ModifyDate first. Its format is whatever the caller supplied.
        /// </summary>
        private string _modifyDate;

        public string ModifyDate
        {
            get { return _modifyDate; }
            set
            {
                _modifyDate = value;
                RaisePropertyChanged("ModifyDate");
            }
        }
        /// <summary>
        /// Status is a nullable short and stays null until set.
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
        /// ApiCode is held as an opaque string; nothing here validates or transforms it.
        /// </summary>
        private string _apiCode;

        public string ApiCode
        {
            get { return _apiCode; }
            set
            {
                _apiCode = value;
                RaisePropertyChanged("ApiCode");
            }
        }
    }
}
