/*
 * Price record with id, name, three nullable decimal amounts, audit fields, status and memo. Each
 * setter stores its value and then calls RaisePropertyChanged with the property's own name,
 * inherited through Selectable. No amount is computed or checked here, so the fields hold exactly
 * what callers assign, null included.
 */
using System;
using Microsoft.Practices.Prism.ViewModel;

namespace TMS.Client.Models
{
  public  class Price : Selectable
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
        /// <summary>
        /// CustomsFee, FuelFee and Discount are decimal? rather than decimal, so an unset amount
        /// stays null instead of becoming 0. Arithmetic on them yields null when either operand is
        /// null: for example, CustomsFee 5 plus FuelFee null gives null.
        /// </summary>
        private decimal? _customsFee;

        public decimal? CustomsFee
        {
            get { return _customsFee; }
            set
            {
                // The setter raises the notification on every assignment, even when the new value
                // equals the old one.
                _customsFee = value;
                RaisePropertyChanged("CustomsFee");
            }
        }
        private decimal? _fuelFee;

        public decimal? FuelFee
        {
            get { return _fuelFee; }
            set
            {
                _fuelFee = value;
                RaisePropertyChanged("FuelFee");
            }
        }
        /// <summary>
        /// Discount is stored unbounded; nothing here limits its sign or size.
        /// </summary>
        private decimal? _discount;

        public decimal? Discount
        {
            get { return _discount; }
            set
            {
                _discount = value;
                RaisePropertyChanged("Discount");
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
        /// <summary>
        /// Status is a nullable short, set and read with no range check.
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
    }
}
