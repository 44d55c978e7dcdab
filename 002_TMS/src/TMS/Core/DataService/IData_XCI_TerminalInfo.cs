/*
 * Holds one record as a plain mutable object: each public property reads and writes its own
 * private field with no checks, conversion or side effects. Values enter only through the setters
 * and leave unchanged through the getters, so whatever a caller stores, including null or an empty
 * string, is exactly what the next reader gets. No member depends on another, so properties can be
 * set in any order and an instance can be filled in part. Dates and the integer codes are
 * nullable, so a record can show that a value is absent instead of defaulting to zero or the
 * minimum date.
 */
namespace TMS.Core.DataService
{
    /// <summary>
    /// No constructor is declared, so a new instance starts with every string and every nullable
    /// field at null, and a caller must set each value it needs before use.
    /// </summary>
    public class IData_XCI_TerminalInfo
    {
        /// <summary>
        /// createDate and createMan are stored apart from the createdBy and createdDate pair
        /// further down, and nothing copies one pair into the other, so a caller must set whichever
        /// pair its readers use.
        /// </summary>
        private System.Nullable<System.DateTime> createDate;

        private string createMan;

        private string endProvider;

        private string equipCode;

        private string equipSN;

        /// <summary>
        /// Nullable int: null means no value was set, which is distinct from a stored 0.
        /// </summary>
        private System.Nullable<int> equipStatus;

        private System.Nullable<System.DateTime> invalidDate;

        private string invalidMan;

        private System.Nullable<System.DateTime> issueDate;

        private string manufactureCode;

        private string memo;

        private string messageNo;

        private string model;

        private string simCardNo;

        private string simCardSN;

        private string simCardShortNo;

        private string softwareVersion;

        /// <summary>
        /// status, ycStatus and equipStatus are independent, and no setter touches another. No
        /// range is enforced, so any int, including a negative one, is kept as given.
        /// </summary>
        private System.Nullable<int> status;

        private string remark;

        private System.Nullable<int> ycStatus;

        private string owner;

        private string createdBy;

        private System.Nullable<System.DateTime> createdDate;

        private string updatedBy;

        private System.Nullable<System.DateTime> updatedDate;

        /// <summary>
        /// Like every nullable property here, the getter returns the stored value as is, so callers
        /// should check HasValue before reading Value, which throws InvalidOperationException when
        /// the value is null.
        /// </summary>
        public System.Nullable<System.DateTime> CreateDate
        {
            get
            {
                return this.createDate;
            }
            set
            {
                this.createDate = value;
            }
        }

        public string CreateMan
        {
            get
            {
                return this.createMan;
            }
            set
            {
                this.createMan = value;
            }
        }

        public string EndProvider
        {
            get
            {
                return this.endProvider;
            }
            set
            {
                this.endProvider = value;
            }
        }

        public string EquipCode
        {
            get
            {
                return this.equipCode;
            }
            set
            {
                this.equipCode = value;
            }
        }

        public string EquipSN
        {
            get
            {
                return this.equipSN;
            }
            set
            {
                this.equipSN = value;
            }
        }

        public System.Nullable<int> EquipStatus
        {
            get
            {
                return this.equipStatus;
            }
            set
            {
                this.equipStatus = value;
            }
        }

        public System.Nullable<System.DateTime> InvalidDate
        {
            get
            {
                return this.invalidDate;
            }
            set
            {
                this.invalidDate = value;
            }
        }

        public string InvalidMan
        {
            get
            {
                return this.invalidMan;
            }
            set
            {
                this.invalidMan = value;
            }
        }

        public System.Nullable<System.DateTime> IssueDate
        {
            get
            {
                return this.issueDate;
            }
            set
            {
                this.issueDate = value;
            }
        }

        public string ManufactureCode
        {
            get
            {
                return this.manufactureCode;
            }
            set
            {
                this.manufactureCode = value;
            }
        }

        public string Memo
        {
            get
            {
                return this.memo;
            }
            set
            {
                this.memo = value;
            }
        }

        public string MessageNo
        {
            get
            {
                return this.messageNo;
            }
            set
            {
                this.messageNo = value;
            }
        }

        public string Model
        {
            get
            {
                return this.model;
            }
            set
            {
                this.model = value;
            }
        }

        /// <summary>
        /// The three SIM card strings are kept separately with no length or format check, so a
        /// caller that needs them to agree with each other must ensure that itself.
        /// </summary>
        public string SIMCardNo
        {
            get
            {
                return this.simCardNo;
            }
            set
            {
                this.simCardNo = value;
            }
        }

        public string SIMCardSN
        {
            get
            {
                return this.simCardSN;
            }
            set
            {
                this.simCardSN = value;
            }
        }

        public string SIMCardShortNo
        {
            get
            {
                return this.simCardShortNo;
            }
            set
            {
                this.simCardShortNo = value;
            }
        }

        public string SoftwareVersion
        {
            get
            {
                return this.softwareVersion;
            }
            set
            {
                this.softwareVersion = value;
            }
        }

        public System.Nullable<int> Status
        {
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
            }
        }

        public string Remark
        {
            get
            {
                return this.remark;
            }
            set
            {
                this.remark = value;
            }
        }

        public System.Nullable<int> YCStatus
        {
            get
            {
                return this.ycStatus;
            }
            set
            {
                this.ycStatus = value;
            }
        }

        public string Owner
        {
            get
            {
                return this.owner;
            }
            set
            {
                this.owner = value;
            }
        }

        /// <summary>
        /// CreatedBy, CreatedDate, UpdatedBy and UpdatedDate are not stamped automatically. Setting
        /// any other property leaves UpdatedDate unchanged, so a caller that tracks changes must
        /// assign them itself.
        /// </summary>
        public string CreatedBy
        {
            get
            {
                return this.createdBy;
            }
            set
            {
                this.createdBy = value;
            }
        }

        public System.Nullable<System.DateTime> CreatedDate
        {
            get
            {
                return this.createdDate;
            }
            set
            {
                this.createdDate = value;
            }
        }

        public string UpdatedBy
        {
            get
            {
                return this.updatedBy;
            }
            set
            {
                this.updatedBy = value;
            }
        }

        public System.Nullable<System.DateTime> UpdatedDate
        {
            get
            {
                return this.updatedDate;
            }
            set
            {
                this.updatedDate = value;
            }
        }
    }
}
