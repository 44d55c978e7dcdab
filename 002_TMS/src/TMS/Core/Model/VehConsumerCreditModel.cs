/*
 * Holds one consumer-credit record for a vehicle as an NHibernate entity mapped onto the
 * Veh_ConsumerCredit table. The record covers the owner, the vehicle, the loan terms, the
 * repayment account and a guarantor. Every column is reached through a public virtual property
 * with a Property attribute naming that column, and each property only reads or writes its private
 * field with no checks or conversion. Most loan figures are plain strings, so any text format
 * passes unchanged between callers and the database. The key comes from a database identity
 * column, so a new object has no real Id until NHibernate inserts it.
 */
using System;

namespace TMS.Core.Model
{
    /// <summary>
    /// The table name comes from this attribute rather than the class name, and the class derives
    /// from BaseModel. Properties must stay virtual so that NHibernate can build lazy-loading
    /// proxies that override them.
    /// </summary>
    [NHibernate.Mapping.Attributes.Class(Table = "Veh_ConsumerCredit")]
    public class VehConsumerCreditModel : BaseModel
    {
        /// <summary>
        /// Starts at 0 on a new object and gets the identity value produced by the database when
        /// the row is inserted.
        /// </summary>
        private long id;
        private string vehicleNumber;
        private string cheZhuName;
        private string chezhuPhone1;
        private string chezhuPhone2;
        private string cheZhuIdCard;
        private string cheZhuAddress;
        private string vehType;
        /// <summary>
        /// Nullable so that a NULL column reads back as null instead of DateTime.MinValue; the same
        /// applies to vehPayDate.
        /// </summary>
        private DateTime? registerDate;
        private string vehColor;
        private string vehChassisNum;
        /// <summary>
        /// The price, ratio, year, rate and repayment fields from here down are strings. No parsing
        /// or range check happens in this class, so a value such as "12.5" is stored exactly as the
        /// caller typed it.
        /// </summary>
        private string vehNewPrice;
        private DateTime? vehPayDate;
        private string loanRadio;
        private string firstRadio;
        private string loanYear;
        private string yearRate;
        private string monthRePay;
        private string yearTotal;
        /// <summary>
        /// The account, bank and agreement values are free text that go straight to their
        /// same-named columns.
        /// </summary>
        private string repayAccount;
        private string ownerBank;
        private string debtAgreement;
        /// <summary>
        /// The guarantor's name, two phones, ID card and address mirror the owner's fields above
        /// and follow the same plain string mapping.
        /// </summary>
        private string guarantor;
        private string guarantorPhone1;
        private string guarantorPhone2;
        private string guarantorIdCard;
        private string guarantorAddress;
        /// <summary>
        /// The leading 0 and 1 set the order in which the attribute library writes the generated
        /// mapping XML. That order places the identity generator inside the id element, so both
        /// numbers must stay as they are.
        /// </summary>
        [NHibernate.Mapping.Attributes.Id(0, Name = "Id", Column = "Id")]
        [NHibernate.Mapping.Attributes.Generator(1, Class = "identity")]
        public virtual long Id
        {
            get { return this.id; }
            // With a long key NHibernate treats 0 as unsaved. Setting a non-zero Id by hand makes
            // a save-or-update call treat the object as an existing row to update.
            set { this.id = value; }
        }
        /// <summary>
        /// A plain string column with no association mapped, so NHibernate loads no related vehicle
        /// record through it.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(Column = "VehicleNumber")]
        public virtual string VehicleNumber
        {
            get { return this.vehicleNumber; }
            set { this.vehicleNumber = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "CheZhuName")]
        public virtual string CheZhuName
        {
            get { return this.cheZhuName; }
            set { this.cheZhuName = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "ChezhuPhone1")]
        public virtual string ChezhuPhone1
        {
            get { return this.chezhuPhone1; }
            set { this.chezhuPhone1 = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "ChezhuPhone2")]
        public virtual string ChezhuPhone2
        {
            get { return this.chezhuPhone2; }
            set { this.chezhuPhone2 = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "CheZhuIdCard")]
        public virtual string CheZhuIdCard
        {
            get { return this.cheZhuIdCard; }
            set { this.cheZhuIdCard = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "CheZhuAddress")]
        public virtual string CheZhuAddress
        {
            get { return this.cheZhuAddress; }
            set { this.cheZhuAddress = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "VehType")]
        public virtual string VehType
        {
            get { return this.vehType; }
            set { this.vehType = value; }
        }
        /// <summary>
        /// Nullable DateTime, so a NULL column reads back as null.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(Column = "RegisterDate")]
        public virtual DateTime? RegisterDate
        {
            get { return this.registerDate; }
            set { this.registerDate = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "VehColor")]
        public virtual string VehColor
        {
            get { return this.vehColor; }
            set { this.vehColor = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "VehChassisNum")]
        public virtual string VehChassisNum
        {
            get { return this.vehChassisNum; }
            set { this.vehChassisNum = value; }
        }
        /// <summary>
        /// Read and written as text, so sorting or comparing in queries follows string rules. For
        /// example, "900" sorts after "1000".
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(Column = "VehNewPrice")]
        public virtual string VehNewPrice
        {
            get { return this.vehNewPrice; }
            set { this.vehNewPrice = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "VehPayDate")]
        public virtual DateTime? VehPayDate
        {
            get { return this.vehPayDate; }
            set { this.vehPayDate = value; }
        }
        /// <summary>
        /// Each Column value repeats the property name, and NHibernate queries refer to the
        /// property name. Renaming a property therefore changes what queries must use but leaves
        /// the column unchanged.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(Column = "LoanRadio")]
        public virtual string LoanRadio
        {
            get { return this.loanRadio; }
            set { this.loanRadio = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "FirstRadio")]
        public virtual string FirstRadio
        {
            get { return this.firstRadio; }
            set { this.firstRadio = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "LoanYear")]
        public virtual string LoanYear
        {
            get { return this.loanYear; }
            set { this.loanYear = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "YearRate")]
        public virtual string YearRate
        {
            get { return this.yearRate; }
            set { this.yearRate = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "MonthRePay")]
        public virtual string MonthRePay
        {
            get { return this.monthRePay; }
            set { this.monthRePay = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "YearTotal")]
        public virtual string YearTotal
        {
            get { return this.yearTotal; }
            set { this.yearTotal = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "RepayAccount")]
        public virtual string RepayAccount
        {
            get { return this.repayAccount; }
            set { this.repayAccount = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "OwnerBank")]
        public virtual string OwnerBank
        {
            get { return this.ownerBank; }
            set { this.ownerBank = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "DebtAgreement")]
        public virtual string DebtAgreement
        {
            get { return this.debtAgreement; }
            set { this.debtAgreement = value; }
        }
        /// <summary>
        /// The guarantor columns are independent strings; nothing here requires them to be filled
        /// when a loan is recorded.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(Column = "Guarantor")]
        public virtual string Guarantor
        {
            get { return this.guarantor; }
            set { this.guarantor = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "GuarantorPhone1")]
        public virtual string GuarantorPhone1
        {
            get { return this.guarantorPhone1; }
            set { this.guarantorPhone1 = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "GuarantorPhone2")]
        public virtual string GuarantorPhone2
        {
            get { return this.guarantorPhone2; }
            set { this.guarantorPhone2 = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "GuarantorIdCard")]
        public virtual string GuarantorIdCard
        {
            get { return this.guarantorIdCard; }
            set { this.guarantorIdCard = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "GuarantorAddress")]
        public virtual string GuarantorAddress
        {
            get { return this.guarantorAddress; }
            set { this.guarantorAddress = value; }
        }
    }
}
