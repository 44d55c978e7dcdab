/*
 * Holds one record of fee data for a vehicle as a plain mutable object. The data covers a vehicle
 * reference, owner contact details, an item code and name, start, end and payment dates, an
 * amount, and text, status and audit fields. Every property only reads or writes its own private
 * field, with no validation, conversion or side effect. Any consistency between fields must
 * therefore come from the code that fills the object.
 */
namespace TMS.Core.DataService {
    using System;
    using System.Data.Linq;
    using System.Linq.Expressions;
    using System.Data.Odbc;
    using NHibernate;
    using log4net;
    using NHibernate.Transform;
    using System.Data.SqlTypes;
    using NHibernate.Linq;

    /// <summary>
    /// Instances carry no behaviour beyond storage, so two objects with equal field values are
    /// still compared by reference unless a caller compares the fields itself.
    /// </summary>
    public class Veh_SpendingFee
    {
        /// <summary>
        /// Not nullable, so a new instance reports 0 here until a value is assigned, and an
        /// unassigned Id cannot be told apart from an explicit 0.
        /// </summary>
        private long _Id;

        /// <summary>
        /// Nullable, so a record can exist with no linked vehicle id; VehicleNumber is a separate
        /// field and nothing here keeps the two in agreement.
        /// </summary>
        private Nullable<long> _VehicleId;

        private string _VehicleNumber;

        private string _VehicleOwnerName;

        /// <summary>
        /// The two mobile fields are independent: either may be null, empty or equal to the other,
        /// and neither is checked for format.
        /// </summary>
        private string _VehicleOwnerMobile1;

        private string _VehicleOwnerMobile2;

        private string _VehicleOwnerAddress;

        private string _ItemCode;

        private string _ItemName;

        /// <summary>
        /// StartDate and EndDate are never compared, so an EndDate earlier than StartDate is
        /// accepted; PaymentDate is likewise unrelated to both.
        /// </summary>
        private Nullable<DateTime> _StartDate;

        private Nullable<DateTime> _EndDate;

        private Nullable<DateTime> _PaymentDate;

        /// <summary>
        /// Nullable, so null can mean "no amount" as distinct from 0m; negative values pass through
        /// unchanged.
        /// </summary>
        private Nullable<decimal> _SpendingAmounts;

        /// <summary>
        /// SpendingState is free text and Status is a separate nullable int; this class keeps no
        /// mapping between them.
        /// </summary>
        private string _SpendingState;

        private string _BUUser;

        private string _SpendingNumber;

        private string _Remark;

        /// <summary>
        /// This class attaches no meaning to the number and accepts any int or null.
        /// </summary>
        private Nullable<int> _Status;

        private string _Owner;

        /// <summary>
        /// The audit fields are not filled by the constructor or by any setter, so a caller must
        /// set CreatedBy/CreatedDate and UpdatedBy/UpdatedDate explicitly.
        /// </summary>
        private string _CreatedBy;

        private Nullable<DateTime> _CreatedDate;

        private string _UpdatedBy;

        private Nullable<DateTime> _UpdatedDate;

        /// <summary>
        /// Leaves every field at its default: null for each string and nullable field, 0 for Id.
        /// </summary>
        public Veh_SpendingFee()
        {
        }

        public long Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                this._Id = value;
            }
        }

        public Nullable<long> VehicleId
        {
            get
            {
                return this._VehicleId;
            }
            set
            {
                this._VehicleId = value;
            }
        }

        public string VehicleNumber
        {
            get
            {
                return this._VehicleNumber;
            }
            set
            {
                this._VehicleNumber = value;
            }
        }

        public string VehicleOwnerName
        {
            get
            {
                return this._VehicleOwnerName;
            }
            set
            {
                this._VehicleOwnerName = value;
            }
        }

        public string VehicleOwnerMobile1
        {
            get
            {
                return this._VehicleOwnerMobile1;
            }
            set
            {
                this._VehicleOwnerMobile1 = value;
            }
        }

        public string VehicleOwnerMobile2
        {
            get
            {
                return this._VehicleOwnerMobile2;
            }
            set
            {
                this._VehicleOwnerMobile2 = value;
            }
        }

        public string VehicleOwnerAddress
        {
            get
            {
                return this._VehicleOwnerAddress;
            }
            set
            {
                this._VehicleOwnerAddress = value;
            }
        }

        public string ItemCode
        {
            get
            {
                return this._ItemCode;
            }
            set
            {
                this._ItemCode = value;
            }
        }

        public string ItemName
        {
            get
            {
                return this._ItemName;
            }
            set
            {
                this._ItemName = value;
            }
        }

        public Nullable<DateTime> StartDate
        {
            get
            {
                return this._StartDate;
            }
            set
            {
                this._StartDate = value;
            }
        }

        public Nullable<DateTime> EndDate
        {
            get
            {
                return this._EndDate;
            }
            set
            {
                this._EndDate = value;
            }
        }

        public Nullable<DateTime> PaymentDate
        {
            get
            {
                return this._PaymentDate;
            }
            set
            {
                this._PaymentDate = value;
            }
        }

        /// <summary>
        /// A caller that adds up amounts across records must handle null itself; for example, null
        /// and 12.50m with GetValueOrDefault() give 0m + 12.50m = 12.50m.
        /// </summary>
        public Nullable<decimal> SpendingAmounts
        {
            get
            {
                return this._SpendingAmounts;
            }
            set
            {
                this._SpendingAmounts = value;
            }
        }

        public string SpendingState
        {
            get
            {
                return this._SpendingState;
            }
            set
            {
                this._SpendingState = value;
            }
        }

        public string BUUser
        {
            get
            {
                return this._BUUser;
            }
            set
            {
                this._BUUser = value;
            }
        }

        public string SpendingNumber
        {
            get
            {
                return this._SpendingNumber;
            }
            set
            {
                this._SpendingNumber = value;
            }
        }

        public string Remark
        {
            get
            {
                return this._Remark;
            }
            set
            {
                this._Remark = value;
            }
        }

        public Nullable<int> Status
        {
            get
            {
                return this._Status;
            }
            set
            {
                this._Status = value;
            }
        }

        public string Owner
        {
            get
            {
                return this._Owner;
            }
            set
            {
                this._Owner = value;
            }
        }

        public string CreatedBy
        {
            get
            {
                return this._CreatedBy;
            }
            set
            {
                this._CreatedBy = value;
            }
        }

        public Nullable<DateTime> CreatedDate
        {
            get
            {
                return this._CreatedDate;
            }
            set
            {
                this._CreatedDate = value;
            }
        }

        public string UpdatedBy
        {
            get
            {
                return this._UpdatedBy;
            }
            set
            {
                this._UpdatedBy = value;
            }
        }

        /// <summary>
        /// Not updated when another property changes, because each setter only assigns its own
        /// field.
        /// </summary>
        public Nullable<DateTime> UpdatedDate
        {
            get
            {
                return this._UpdatedDate;
            }
            set
            {
                this._UpdatedDate = value;
            }
        }
    }
}
