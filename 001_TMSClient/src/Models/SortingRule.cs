/*
 * Sorting rule record with id, name, description, a rule string, status and audit fields. Each
 * setter stores its value and then calls RaisePropertyChanged with the property's name through the
 * Selectable base, with no parsing or checks.
 */
using System;
using Microsoft.Practices.Prism.ViewModel;

namespace TMS.Client.Models
{
  public  class SortingRule : Selectable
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
        /// Rule is held as one string that nothing here parses or validates. A malformed or empty
        /// rule is therefore accepted, and only code that reads it can reject it.
        /// </summary>
        private string _rule;

        public string Rule
        {
            get { return _rule; }
            set
            {
                // Storing the value before notifying lets a listener read the new Rule inside its
                // handler.
                _rule = value;
                RaisePropertyChanged("Rule");
            }
        }
        /// <summary>
        /// Status is a nullable short that stays null until assigned.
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
        /// The create and modify dates are nullable and not stamped automatically, so they stay
        /// null until a caller sets them.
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
    }
}
