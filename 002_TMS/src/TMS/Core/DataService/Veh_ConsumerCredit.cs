/*
 * Holds one credit record with owner, vehicle, loan and guarantor details, as a mutable object
 * whose properties each pass straight through to one private field. Only the price, the monthly
 * repayment and the dates are typed values. Ratios, rate, term and yearly total are strings, so
 * nothing here parses them or computes a repayment from them. Nullable types let unset dates and
 * amounts read as null, while Id reads 0 until assigned. Callers own all checks and any arithmetic
 * across fields.
 */
namespace TMS.Core.DataService
{
    /// <summary>
    /// No constructor or validation is declared, so a new instance has every string null, every
    /// Nullable empty and Id at 0.
    /// </summary>
    public class Veh_ConsumerCredit
    {
        /// <summary>
        /// _id is the only non-nullable field, so 0 can't be told apart from an unassigned key.
        /// </summary>
        private long _id;
        private string _vehicleNumber;
        private string _cheZhuName;
        private string _chezhuPhone1;
        private string _chezhuPhone2;
        /// <summary>
        /// ID card numbers, like the phones, are strings, so leading zeros or letters are kept as
        /// entered and no format is checked.
        /// </summary>
        private string _cheZhuIdCard;
        private string _cheZhuAddress;
        private string _vehType;
        /// <summary>
        /// _registerDate and _vehPayDate are optional, and a lifted comparison between them is
        /// false whenever either is null.
        /// </summary>
        private System.Nullable<System.DateTime> _registerDate;
        private string _vehColor;
        private string _vehChassisNum;
        /// <summary>
        /// _vehNewPrice is decimal, so a price like 123456.78 stays exact. It is Nullable, so an
        /// unknown price reads null rather than 0.
        /// </summary>
        private System.Nullable<decimal> _vehNewPrice;
        private System.Nullable<System.DateTime> _vehPayDate;
        /// <summary>
        /// Ratios, term, rate and yearly total are kept as text. Arithmetic with them needs an
        /// explicit parse such as decimal.TryParse, and that parse can fail because any text is
        /// accepted.
        /// </summary>
        private string _loanRadio;
        private string _firstRadio;
        private string _loanYear;
        private string _yearRate;
        /// <summary>
        /// _monthRePay is stored, not derived; changing the price, ratios, term or rate leaves it
        /// as it was.
        /// </summary>
        private System.Nullable<decimal> _monthRePay;
        private string _yearTotal;
        /// <summary>
        /// Account, bank and agreement details are free strings with no validation.
        /// </summary>
        private string _repayAccount;
        private string _ownerBank;
        private string _debtAgreement;
        /// <summary>
        /// The guarantor details mirror the owner's: name, two phones, ID card and address, all
        /// optional strings.
        /// </summary>
        private string _guarantor;
        private string _guarantorPhone1;
        private string _guarantorPhone2;
        private string _guarantorIdCard;
        private string _guarantorAddress;
        private string _remark;
        /// <summary>
        /// _status accepts any int or null, and no states are defined here.
        /// </summary>
        private System.Nullable<int> _status;
        private string _owner;
        private string _createdBy;
        private System.Nullable<System.DateTime> _createdDate;
        private string _updatedBy;
        private System.Nullable<System.DateTime> _updatedDate;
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
        public string CheZhuName 
        {
            get
            {
                return this._cheZhuName;
            }
            set
            {
                this._cheZhuName = value;
            }
        }
        public string ChezhuPhone1 
        {
            get
            {
                return this._chezhuPhone1;
            }
            set
            {
                this._chezhuPhone1 = value;
            }
        }
        public string ChezhuPhone2 
        {
            get
            {
                return this._chezhuPhone2;
            }
            set
            {
                this._chezhuPhone2 = value;
            }
        }
        public string CheZhuIdCard 
        {
            get
            {
                return this._cheZhuIdCard;
            }
            set
            {
                this._cheZhuIdCard = value;
            }
        }
        public string CheZhuAddress 
        {
            get
            {
                return this._cheZhuAddress;
            }
            set
            {
                this._cheZhuAddress = value;
            }
        }
        public string VehType 
        {
            get
            {
                return this._vehType;
            }
            set
            {
                this._vehType = value;
            }
        }
        public System.Nullable<System.DateTime> RegisterDate 
        {
            get
            {
                return this._registerDate;
            }
            set
            {
                this._registerDate = value;
            }
        }
        public string VehColor 
        {
            get
            {
                return this._vehColor;
            }
            set
            {
                this._vehColor = value;
            }
        }
        public string VehChassisNum 
        {
            get
            {
                return this._vehChassisNum;
            }
            set
            {
                this._vehChassisNum = value;
            }
        }
        /// <summary>
        /// VehNewPrice returns the stored value unchanged; no rounding or range check is applied on
        /// set.
        /// </summary>
        public System.Nullable<decimal> VehNewPrice 
        {
            get
            {
                return this._vehNewPrice;
            }
            set
            {
                this._vehNewPrice = value;
            }
        }
        public System.Nullable<System.DateTime> VehPayDate 
        {
            get
            {
                return this._vehPayDate;
            }
            set
            {
                this._vehPayDate = value;
            }
        }
        public string LoanRadio 
        {
            get
            {
                return this._loanRadio;
            }
            set
            {
                this._loanRadio = value;
            }
        }
        public string FirstRadio 
        {
            get
            {
                return this._firstRadio;
            }
            set
            {
                this._firstRadio = value;
            }
        }
        public string LoanYear 
        {
            get
            {
                return this._loanYear;
            }
            set
            {
                this._loanYear = value;
            }
        }
        public string YearRate 
        {
            get
            {
                return this._yearRate;
            }
            set
            {
                this._yearRate = value;
            }
        }
        /// <summary>
        /// MonthRePay returns the stored amount. With lifted arithmetic, MonthRePay * 12 is null
        /// when the amount is unset and 36000m when it is 3000m.
        /// </summary>
        public System.Nullable<decimal> MonthRePay 
        {
            get
            {
                return this._monthRePay;
            }
            set
            {
                this._monthRePay = value;
            }
        }
        /// <summary>
        /// YearTotal is a string, so it isn't compared with or summed from MonthRePay here.
        /// </summary>
        public string YearTotal 
        {
            get
            {
                return this._yearTotal;
            }
            set
            {
                this._yearTotal = value;
            }
        }
        public string RepayAccount 
        {
            get
            {
                return this._repayAccount;
            }
            set
            {
                this._repayAccount = value;
            }
        }
        public string OwnerBank 
        {
            get
            {
                return this._ownerBank;
            }
            set
            {
                this._ownerBank = value;
            }
        }
        public string DebtAgreement 
        {
            get
            {
                return this._debtAgreement;
            }
            set
            {
                this._debtAgreement = value;
            }
        }
        /// <summary>
        /// Guarantor may be null even when guarantor phones or ID card are set; no field requires
        /// another.
        /// </summary>
        public string Guarantor 
        {
            get
            {
                return this._guarantor;
            }
            set
            {
                this._guarantor = value;
            }
        }
        public string GuarantorPhone1 
        {
            get
            {
                return this._guarantorPhone1;
            }
            set
            {
                this._guarantorPhone1 = value;
            }
        }
        public string GuarantorPhone2 
        {
            get
            {
                return this._guarantorPhone2;
            }
            set
            {
                this._guarantorPhone2 = value;
            }
        }
        public string GuarantorIdCard 
        {
            get
            {
                return this._guarantorIdCard;
            }
            set
            {
                this._guarantorIdCard = value;
            }
        }
        public string GuarantorAddress 
        {
            get
            {
                return this._guarantorAddress;
            }
            set
            {
                this._guarantorAddress = value;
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
        /// <summary>
        /// CreatedDate and UpdatedDate are set only by callers, and nothing stamps them.
        /// </summary>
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
