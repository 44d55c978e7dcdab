/*
 * Plain data holders for user notes, per-user settings and vehicle records, with no logic beyond
 * storing values. Each public property reads and writes its own private backing field directly, so
 * null, empty or out-of-range input passes through unchanged and nothing is validated or
 * cross-checked. Value-type fields other than Id are Nullable, so "not set" stays null instead of
 * becoming 0, false or DateTime.MinValue. Instances share no state and need no particular order of
 * calls; callers fill them in and pass them around.
 */
using System;

namespace TMS.Core.DataService
{
    /// <summary>
    /// Holds one note: its Content and Date, a Remark, a Status, an Owner and created/updated audit
    /// fields; every reference or nullable member starts as null.
    /// </summary>
    public class User_Notes
    {
        /// <summary>
        /// Id is the only non-nullable member here, so a freshly constructed object reports 0 until
        /// it is assigned, and 0 cannot be told apart from an unset id by this field alone.
        /// </summary>
        private long id;

        public long Id
        {
            get { return (id); }
            set { (id) = value; }
        }


        private string content;

        public string Content
        {
            get { return (content); }
            set { (content) = value; }
        }


        /// <summary>
        /// A missing date stays null; reading Date.Value on such an instance throws
        /// InvalidOperationException, so check HasValue first.
        /// </summary>
        private System.Nullable<System.DateTime> date;

        public System.Nullable<System.DateTime> Date
        {
            get { return (date); }
            set { (date) = value; }
        }


        private string remark;

        public string Remark
        {
            get { return (remark); }
            set { (remark) = value; }
        }


        /// <summary>
        /// Null and 0 are different states: with C# lifted operators, Status == 0 is false when
        /// Status is null.
        /// </summary>
        private System.Nullable<int> status;

        public System.Nullable<int> Status
        {
            get { return (status); }
            set { (status) = value; }
        }


        private string owner;

        public string Owner
        {
            get { return (owner); }
            set { (owner) = value; }
        }


        private string createdBy;

        public string CreatedBy
        {
            get { return (createdBy); }
            set { (createdBy) = value; }
        }


        private System.Nullable<System.DateTime> createdDate;

        public System.Nullable<System.DateTime> CreatedDate
        {
            get { return (createdDate); }
            set { (createdDate) = value; }
        }


        private string updatedBy;

        public string UpdatedBy
        {
            get { return (updatedBy); }
            set { (updatedBy) = value; }
        }


        private System.Nullable<System.DateTime> updatedDate;

        public System.Nullable<System.DateTime> UpdatedDate
        {
            get { return (updatedDate); }
            set { (updatedDate) = value; }
        }

    }
    /// <summary>
    /// Pairs a UserId with a Type, a Code and a string Value, plus remark, status and audit fields;
    /// nothing here enforces that the UserId, Type and Code combination is unique.
    /// </summary>
    public class User_Setting
    {
        private long id;

        public long Id
        {
            get { return (id); }
            set { (id) = value; }
        }


        private string userId;

        public string UserId
        {
            get { return (userId); }
            set { (userId) = value; }
        }


        private string type;

        public string Type
        {
            get { return (type); }
            set { (type) = value; }
        }


        private string code;

        public string Code
        {
            get { return (code); }
            set { (code) = value; }
        }


        private string value;

        public string Value
        {
            get { return (this.value); }
            // The this. prefix is required in the setter because bare value there is the implicit
            // setter parameter, so value = value would assign the parameter to itself and leave
            // the field unchanged.
            set { (this.value) = value; }
        }


        private string remark;

        public string Remark
        {
            get { return (remark); }
            set { (remark) = value; }
        }


        private string owner;

        public string Owner
        {
            get { return (owner); }
            set { (owner) = value; }
        }


        /// <summary>
        /// LastUpdateDate and UpdateDate are separate fields, and setting one never changes the
        /// other.
        /// </summary>
        private System.Nullable<System.DateTime> lastUpdateDate;

        public System.Nullable<System.DateTime> LastUpdateDate
        {
            get { return (lastUpdateDate); }
            set { (lastUpdateDate) = value; }
        }


        private System.Nullable<int> status;

        public System.Nullable<int> Status
        {
            get { return (status); }
            set { (status) = value; }
        }


        /// <summary>
        /// Spelled CreateBy, CreateDate, UpdateBy and UpdateDate here, not CreatedBy-style as in
        /// User_Notes and VehicleInfo, so any code that refers to these members by name must use
        /// this spelling.
        /// </summary>
        private string createBy;

        public string CreateBy
        {
            get { return (createBy); }
            set { (createBy) = value; }
        }


        private System.Nullable<System.DateTime> createDate;

        public System.Nullable<System.DateTime> CreateDate
        {
            get { return (createDate); }
            set { (createDate) = value; }
        }


        private string updateBy;

        public string UpdateBy
        {
            get { return (updateBy); }
            set { (updateBy) = value; }
        }


        private System.Nullable<System.DateTime> updateDate;

        public System.Nullable<System.DateTime> UpdateDate
        {
            get { return (updateDate); }
            set { (updateDate) = value; }
        }

    }
    /// <summary>
    /// Holds one vehicle: identifying and contact strings, type and operator, loss details, service
    /// expiry and fee, plus audit fields; each property is independent, so for example setting
    /// LossMark does not fill LossDate or LossReason.
    /// </summary>
    public class VehicleInfo
    {
        private long id;

        public long Id
        {
            get { return (id); }
            set { (id) = value; }
        }


        private string vehicleNumber;

        public string VehicleNumber
        {
            get { return (vehicleNumber); }
            set { (vehicleNumber) = value; }
        }


        private string name;

        public string Name
        {
            get { return (name); }
            set { (name) = value; }
        }


        private string phone;

        public string Phone
        {
            get { return (phone); }
            set { (phone) = value; }
        }


        private string tel;

        public string Tel
        {
            get { return (tel); }
            set { (tel) = value; }
        }


        private string address;

        public string Address
        {
            get { return (address); }
            set { (address) = value; }
        }


        private string vehicleType;

        public string VehicleType
        {
            get { return (vehicleType); }
            set { (vehicleType) = value; }
        }


        /// <summary>
        /// The backing field cannot simply be called operator, because operator is a C# keyword and
        /// would need the @ prefix; the public property is named Operator.
        /// </summary>
        private string vehicleOperator;

        public string Operator
        {
            get { return (vehicleOperator); }
            set { (vehicleOperator) = value; }
        }


        private string operatorPhone;

        public string OperatorPhone
        {
            get { return (operatorPhone); }
            set { (operatorPhone) = value; }
        }


        /// <summary>
        /// Kept as int? with no meaning defined in this class; null is distinct from 0.
        /// </summary>
        private System.Nullable<int> transferSign;

        public System.Nullable<int> TransferSign
        {
            get { return (transferSign); }
            set { (transferSign) = value; }
        }


        private string remark;

        public string Remark
        {
            get { return (remark); }
            set { (remark) = value; }
        }


        private System.Nullable<int> status;

        public System.Nullable<int> Status
        {
            get { return (status); }
            set { (status) = value; }
        }


        private string owner;

        public string Owner
        {
            get { return (owner); }
            set { (owner) = value; }
        }


        private string createdBy;

        public string CreatedBy
        {
            get { return (createdBy); }
            set { (createdBy) = value; }
        }


        private System.Nullable<System.DateTime> createdDate;

        public System.Nullable<System.DateTime> CreatedDate
        {
            get { return (createdDate); }
            set { (createdDate) = value; }
        }


        private string updatedBy;

        public string UpdatedBy
        {
            get { return (updatedBy); }
            set { (updatedBy) = value; }
        }


        private System.Nullable<System.DateTime> updatedDate;

        public System.Nullable<System.DateTime> UpdatedDate
        {
            get { return (updatedDate); }
            set { (updatedDate) = value; }
        }


        /// <summary>
        /// DataFileNum and DataFileNumEnd are two unrelated strings as far as this class goes: no
        /// ordering, format or range check ties them together.
        /// </summary>
        private string dataFileNum;

        public string DataFileNum
        {
            get { return (dataFileNum); }
            set { (dataFileNum) = value; }
        }


        private string dataFileNumEnd;

        public string DataFileNumEnd
        {
            get { return (dataFileNumEnd); }
            set { (dataFileNumEnd) = value; }
        }


        /// <summary>
        /// LossMark has three states, null, true and false; a bool? cannot be used directly as an
        /// if condition, so callers write LossMark == true, which is false for both null and false.
        /// </summary>
        private System.Nullable<bool> lossMark;

        public System.Nullable<bool> LossMark
        {
            get { return (lossMark); }
            set { (lossMark) = value; }
        }


        private System.Nullable<System.DateTime> lossDate;

        public System.Nullable<System.DateTime> LossDate
        {
            get { return (lossDate); }
            set { (lossDate) = value; }
        }


        private string lossReason;

        public string LossReason
        {
            get { return (lossReason); }
            set { (lossReason) = value; }
        }


        /// <summary>
        /// DateNumber and TailNumber are strings, so whatever text is assigned is kept exactly as
        /// given, and no numeric check is applied.
        /// </summary>
        private string dateNumber;

        public string DateNumber
        {
            get { return (dateNumber); }
            set { (dateNumber) = value; }
        }


        private string tailNumber;

        public string TailNumber
        {
            get { return (tailNumber); }
            set { (tailNumber) = value; }
        }


        /// <summary>
        /// 服务到期日期: the server's income manager sets it to the EndDate of a paid service fee
        /// (ItemCode "01").
        /// </summary>
        private System.Nullable<System.DateTime> serviceDate;

        /// <summary>
        /// ServiceDate is assigned on its own and is not linked to ServiceFee in this class, so a
        /// caller updating one must set the other itself.
        /// </summary>
        public System.Nullable<System.DateTime> ServiceDate
        {
            get { return (serviceDate); }
            set { (serviceDate) = value; }
        }


        /// <summary>
        /// 服务费: the RealAmounts of that same service fee.
        /// </summary>
        private System.Nullable<decimal> serviceFee;

        /// <summary>
        /// decimal keeps base-10 amounts exact, so a fee such as 0.1 is stored without binary
        /// rounding; null means no fee recorded, which differs from a fee of 0.
        /// </summary>
        public System.Nullable<decimal> ServiceFee
        {
            get { return (serviceFee); }
            set { (serviceFee) = value; }
        }
    }
}
