/*
 * Tracking network record with id, name, a URL string, audit fields, status and memo. Each setter
 * stores its value in a field named without an underscore prefix, then calls RaisePropertyChanged
 * with the property's name through the Selectable base.
 */
using System;
using Microsoft.Practices.Prism.ViewModel;

namespace TMS.Client.Models
{
    public  class TrackingNetwork : Selectable
    {
        /// <summary>
        /// The fields differ from their properties only by case, so writing Id instead of id inside
        /// the Id accessors would recurse into the property itself.
        /// </summary>
        private int? id;

        public int? Id
        {
            get { return id; }
            set
            {
                id = value;
                RaisePropertyChanged("Id");
            }
        }
        private string name;

        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                RaisePropertyChanged("Name");
            }
        }
        /// <summary>
        /// Url is kept as a raw string and is neither parsed nor checked for form, so any text,
        /// null included, is accepted.
        /// </summary>
        private string url;

        public string Url
        {
            get { return url; }
            set
            {
                // Inside this setter, the lowercase url is the field and value is the new text;
                // the notification string must stay "Url" to match the property.
                url = value;
                RaisePropertyChanged("Url");
            }
        }
        private string createUser;

        public string CreateUser
        {
            get { return createUser; }
            set
            {
                createUser = value;
                RaisePropertyChanged("CreateUser");
            }
        }
        private DateTime? createDate;

        public DateTime? CreateDate
        {
            get { return createDate; }
            set
            {
                createDate = value;
                RaisePropertyChanged("CreateDate");
            }
        }
        private string modifyUser;

        public string ModifyUser
        {
            get { return modifyUser; }
            set
            {
                modifyUser = value;
                RaisePropertyChanged("ModifyUser");
            }
        }
        private DateTime? modifyDate;

        public DateTime? ModifyDate
        {
            get { return modifyDate; }
            set
            {
                modifyDate = value;
                RaisePropertyChanged("ModifyDate");
            }
        }
        /// <summary>
        /// Status is a nullable short and reads null until assigned.
        /// </summary>
        private short? status;

        public short? Status
        {
            get { return status; }
            set
            {
                status = value;
                RaisePropertyChanged("Status");
            }
        }
        private string memo;

        public string Memo
        {
            get { return memo; }
            set
            {
                memo = value;
                RaisePropertyChanged("Memo");
            }
        }

    }
}
