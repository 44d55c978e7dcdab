/*
 * Holds one claims record as a mutable object: every property is a get/set pair over one private
 * field, with no validation, defaults or cross-field logic. Dates and money use Nullable types, so
 * an unset value stays null instead of becoming DateTime.MinValue or 0. Id is the only
 * non-nullable member and reads 0 until assigned. Nothing ties AccIdentMoney to ClaimsMoney or
 * orders the dates, so callers that need those relations must check them.
 */
namespace TMS.Core.DataService
{
    /// <summary>
    /// No constructor is declared, so new instances start with every string null and every Nullable
    /// without a value.
    /// </summary>
    public class Veh_Claims
    {
        /// <summary>
        /// _id reads 0 on a fresh instance, and nothing here distinguishes that from a stored key
        /// of 0.
        /// </summary>
        private long _id;
        private string _vehicleNumber;
        /// <summary>
        /// Names and phones are free strings; null, empty and any length are accepted.
        /// </summary>
        private string _cheZhuName;
        private string _chezhuPhone1;
        private string _chezhuPhone2;
        /// <summary>
        /// Each of the record's dates is optional. Lifted comparisons such as CaseDate &gt;
        /// AccIdentDate give false when either side is null, so test HasValue before any ordering
        /// check.
        /// </summary>
        private System.Nullable<System.DateTime> _accIdentDate;
        private string _accIdeParty;
        /// <summary>
        /// Reason, party and address are plain text with no length or content rule.
        /// </summary>
        private string _accIdentReason;
        private string _accIdentAddress;
        private System.Nullable<System.DateTime> _caseDate;
        private string _casePeople;
        /// <summary>
        /// Money is Nullable&lt;decimal&gt;, and adding a null operand yields null: 500m + null is
        /// null. Use GetValueOrDefault() when a missing amount should count as 0.
        /// </summary>
        private System.Nullable<decimal> _accIdentMoney;
        private System.Nullable<decimal> _claimsMoney;
        private System.Nullable<System.DateTime> _claimsDate;
        /// <summary>
        /// ClaimsNumber is text, so it is never parsed or checked for uniqueness here.
        /// </summary>
        private string _claimsNumber;
        private System.Nullable<System.DateTime> _receiptDate;
        private string _firstPeople;
        private string _remark;
        /// <summary>
        /// _status takes any int or null, and the class defines no states.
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
        public System.Nullable<System.DateTime> AccIdentDate 
        {
            get
            {
                return this._accIdentDate;
            }
            set
            {
                this._accIdentDate = value;
            }
        }
        public string AccIdeParty 
        {
            get
            {
                return this._accIdeParty;
            }
            set
            {
                this._accIdeParty = value;
            }
        }
        public string AccIdentReason 
        {
            get
            {
                return this._accIdentReason;
            }
            set
            {
                this._accIdentReason = value;
            }
        }
        public string AccIdentAddress 
        {
            get
            {
                return this._accIdentAddress;
            }
            set
            {
                this._accIdentAddress = value;
            }
        }
        public System.Nullable<System.DateTime> CaseDate 
        {
            get
            {
                return this._caseDate;
            }
            set
            {
                this._caseDate = value;
            }
        }
        public string CasePeople 
        {
            get
            {
                return this._casePeople;
            }
            set
            {
                this._casePeople = value;
            }
        }
        public System.Nullable<decimal> AccIdentMoney 
        {
            get
            {
                return this._accIdentMoney;
            }
            set
            {
                this._accIdentMoney = value;
            }
        }
        /// <summary>
        /// ClaimsMoney is independent of AccIdentMoney. Setting one never changes the other, and
        /// neither is capped by the other.
        /// </summary>
        public System.Nullable<decimal> ClaimsMoney 
        {
            get
            {
                return this._claimsMoney;
            }
            set
            {
                this._claimsMoney = value;
            }
        }
        public System.Nullable<System.DateTime> ClaimsDate 
        {
            get
            {
                return this._claimsDate;
            }
            set
            {
                this._claimsDate = value;
            }
        }
        public string ClaimsNumber 
        {
            get
            {
                return this._claimsNumber;
            }
            set
            {
                this._claimsNumber = value;
            }
        }
        /// <summary>
        /// ReceiptDate is optional and isn't checked against ClaimsDate or CaseDate.
        /// </summary>
        public System.Nullable<System.DateTime> ReceiptDate 
        {
            get
            {
                return this._receiptDate;
            }
            set
            {
                this._receiptDate = value;
            }
        }
        public string FirstPeople 
        {
            get
            {
                return this._firstPeople;
            }
            set
            {
                this._firstPeople = value;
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
        /// Status stores whatever it is given; no transition between values is checked.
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
        /// <summary>
        /// Audit fields are plain storage, and nothing sets CreatedDate or UpdatedDate for the
        /// caller.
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
