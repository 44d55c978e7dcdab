/*
 * Holds one arrears record as a plain mutable object. Each property is a get/set pair over one
 * private field, with no checks, defaults or logic between them. Nothing here computes one value
 * from another, so callers that fill or change amounts or dates must keep them consistent
 * themselves. Value-type fields are Nullable, so a property can report "not set" as null rather
 * than as 0 or a minimum date. Id is the one exception and reads 0 on a new instance. String
 * fields start as null until assigned.
 */
namespace TMS.Core.DataService
{
    /// <summary>
    /// No constructor is declared, so a new instance has every string and Nullable field null and
    /// Id at 0 until a caller or mapper sets them.
    /// </summary>
    public class Veh_Arrears
    {
        /// <summary>
        /// _id is a plain long and can't be null, so a stored key of 0 looks the same as one that
        /// was never assigned.
        /// </summary>
        private long _id;
        /// <summary>
        /// Both links are Nullable&lt;long&gt;; HasValue tells a missing link apart from a real key
        /// of 0.
        /// </summary>
        private System.Nullable<long> _vehicleIncomeId;
        private System.Nullable<long> _vehicleId;
        /// <summary>
        /// Vehicle and owner details are free strings: null, empty and any length are accepted, and
        /// no format is checked when they are set.
        /// </summary>
        private string _vehicleNumber;
        private string _vehicleOwnerName;
        /// <summary>
        /// The two mobile numbers are independent strings; neither is required and setting one
        /// never fills the other.
        /// </summary>
        private string _vehicleOwnerMobile1;
        private string _vehicleOwnerMobile2;
        private string _vehicleOwnerAddress;
        private string _itemCode;
        private string _itemName;
        /// <summary>
        /// The three dates are Nullable&lt;DateTime&gt;. Lifted comparisons give false whenever
        /// either side is null: StartDate &lt; EndDate is false if StartDate is null. Range checks
        /// therefore have to test HasValue first.
        /// </summary>
        private System.Nullable<System.DateTime> _startDate;
        private System.Nullable<System.DateTime> _endDate;
        private System.Nullable<System.DateTime> _paymentDate;
        /// <summary>
        /// The amounts are Nullable&lt;decimal&gt;, and decimal keeps base-10 values such as 0.10
        /// exact. Lifted arithmetic propagates null: 100m - 40m gives 60m, but 100m minus a null
        /// RealAmounts gives null rather than 100m.
        /// </summary>
        private System.Nullable<decimal> _shouldAmounts;
        private System.Nullable<decimal> _realAmounts;
        private System.Nullable<decimal> _arrearsAmounts;
        private System.Nullable<decimal> _paymentArrears;
        /// <summary>
        /// _incomeState is free text, and no set of allowed values is enforced here.
        /// </summary>
        private string _incomeState;
        private string _buUser;
        private string _receiptNumber;
        private string _arrearsNumber;
        private string _remark;
        /// <summary>
        /// _status is Nullable&lt;int&gt;; the class gives its values no meaning and accepts any
        /// int or null.
        /// </summary>
        private System.Nullable<int> _status;
        private string _owner;
        private string _createdBy;
        /// <summary>
        /// Audit values are stored exactly as given, and nothing in this class stamps the dates or
        /// user names.
        /// </summary>
        private System.Nullable<System.DateTime> _createdDate;
        private string _updatedBy;
        private System.Nullable<System.DateTime> _updatedDate;
        /// <summary>
        /// The setter accepts any long, including 0 and negative values.
        /// </summary>
        public long Id 
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }
        public System.Nullable<long> VehicleIncomeId 
        {
            get
            {
                return this._vehicleIncomeId;
            }
            set
            {
                this._vehicleIncomeId = value;
            }
        }
        public System.Nullable<long> VehicleId 
        {
            get
            {
                return this._vehicleId;
            }
            set
            {
                this._vehicleId = value;
            }
        }
        public string VehicleNumber 
        {
            get
            {
                return this._vehicleNumber;
            }
            set
            {
                this._vehicleNumber = value;
            }
        }
        public string VehicleOwnerName 
        {
            get
            {
                return this._vehicleOwnerName;
            }
            set
            {
                this._vehicleOwnerName = value;
            }
        }
        public string VehicleOwnerMobile1 
        {
            get
            {
                return this._vehicleOwnerMobile1;
            }
            set
            {
                this._vehicleOwnerMobile1 = value;
            }
        }
        public string VehicleOwnerMobile2 
        {
            get
            {
                return this._vehicleOwnerMobile2;
            }
            set
            {
                this._vehicleOwnerMobile2 = value;
            }
        }
        public string VehicleOwnerAddress 
        {
            get
            {
                return this._vehicleOwnerAddress;
            }
            set
            {
                this._vehicleOwnerAddress = value;
            }
        }
        public string ItemCode 
        {
            get
            {
                return this._itemCode;
            }
            set
            {
                this._itemCode = value;
            }
        }
        public string ItemName 
        {
            get
            {
                return this._itemName;
            }
            set
            {
                this._itemName = value;
            }
        }
        public System.Nullable<System.DateTime> StartDate 
        {
            get
            {
                return this._startDate;
            }
            set
            {
                this._startDate = value;
            }
        }
        public System.Nullable<System.DateTime> EndDate 
        {
            get
            {
                return this._endDate;
            }
            set
            {
                this._endDate = value;
            }
        }
        /// <summary>
        /// PaymentDate isn't checked against StartDate or EndDate, so a payment date outside that
        /// period is accepted.
        /// </summary>
        public System.Nullable<System.DateTime> PaymentDate 
        {
            get
            {
                return this._paymentDate;
            }
            set
            {
                this._paymentDate = value;
            }
        }
        /// <summary>
        /// ShouldAmounts is stored, not derived, and setting it leaves RealAmounts and
        /// ArrearsAmounts untouched.
        /// </summary>
        public System.Nullable<decimal> ShouldAmounts 
        {
            get
            {
                return this._shouldAmounts;
            }
            set
            {
                this._shouldAmounts = value;
            }
        }
        public System.Nullable<decimal> RealAmounts 
        {
            get
            {
                return this._realAmounts;
            }
            set
            {
                this._realAmounts = value;
            }
        }
        /// <summary>
        /// ArrearsAmounts is stored independently. Setting ShouldAmounts or RealAmounts doesn't
        /// update it, and setting it doesn't change them.
        /// </summary>
        public System.Nullable<decimal> ArrearsAmounts 
        {
            get
            {
                return this._arrearsAmounts;
            }
            set
            {
                this._arrearsAmounts = value;
            }
        }
        /// <summary>
        /// PaymentArrears has its own field, and neither it nor ArrearsAmounts reads or writes the
        /// other.
        /// </summary>
        public System.Nullable<decimal> PaymentArrears 
        {
            get
            {
                return this._paymentArrears;
            }
            set
            {
                this._paymentArrears = value;
            }
        }
        public string IncomeState 
        {
            get
            {
                return this._incomeState;
            }
            set
            {
                this._incomeState = value;
            }
        }
        public string BUUser 
        {
            get
            {
                return this._buUser;
            }
            set
            {
                this._buUser = value;
            }
        }
        /// <summary>
        /// ReceiptNumber and ArrearsNumber are separate strings, and nothing here links them or
        /// checks them for uniqueness.
        /// </summary>
        public string ReceiptNumber 
        {
            get
            {
                return this._receiptNumber;
            }
            set
            {
                this._receiptNumber = value;
            }
        }
        public string ArrearsNumber 
        {
            get
            {
                return this._arrearsNumber;
            }
            set
            {
                this._arrearsNumber = value;
            }
        }
        public string Remark 
        {
            get
            {
                return this._remark;
            }
            set
            {
                this._remark = value;
            }
        }
        /// <summary>
        /// Any int or null is stored; no state transitions are checked.
        /// </summary>
        public System.Nullable<int> Status 
        {
            get
            {
                return this._status;
            }
            set
            {
                this._status = value;
            }
        }
        public string Owner 
        {
            get
            {
                return this._owner;
            }
            set
            {
                this._owner = value;
            }
        }
        public string CreatedBy 
        {
            get
            {
                return this._createdBy;
            }
            set
            {
                this._createdBy = value;
            }
        }
        public System.Nullable<System.DateTime> CreatedDate 
        {
            get
            {
                return this._createdDate;
            }
            set
            {
                this._createdDate = value;
            }
        }
        public string UpdatedBy 
        {
            get
            {
                return this._updatedBy;
            }
            set
            {
                this._updatedBy = value;
            }
        }
        /// <summary>
        /// UpdatedDate isn't bumped when other setters run, so a caller must set it on every change
        /// it wants recorded.
        /// </summary>
        public System.Nullable<System.DateTime> UpdatedDate 
        {
            get
            {
                return this._updatedDate;
            }
            set
            {
                this._updatedDate = value;
            }
        }
    }
}
