/*
 * Holds one fee line billed against a vehicle: the vehicle and owner contact details, the fee
 * item, its period and payment date, and the amounts due, paid and outstanding. Each property is a
 * direct pass-through to a private field. The object does no arithmetic and enforces no rule
 * between fields, so the caller supplies every value, including the arrears figures and flags. The
 * owner details are held as text on the record itself, next to VehicleId.
 */
namespace TMS.Core.DataService
{
    using System;

    public class Veh_IncomeFee
    {
        public long Id
        {
            get => this.id;
            set => this.id = value;
        }
		
        /// <summary>
        /// VehicleId and VehicleNumber are not kept in step; either may be set or null on its own.
        /// </summary>
        public Nullable<long> VehicleId
        {
            get => this.vehicleId;
            set => this.vehicleId = value;
        }
		
        public string VehicleNumber
        {
            get => this.vehicleNumber;
            set => this.vehicleNumber = value;
        }
		
        public string VehicleOwnerName
        {
            get => this.vehicleOwnerName;
            set => this.vehicleOwnerName = value;
        }
		
        /// <summary>
        /// The two mobile numbers are separate strings, either may be null, and no format is
        /// enforced.
        /// </summary>
        public string VehicleOwnerMobile1
        {
            get => this.vehicleOwnerMobile1;
            set => this.vehicleOwnerMobile1 = value;
        }
		
        public string VehicleOwnerMobile2
        {
            get => this.vehicleOwnerMobile2;
            set => this.vehicleOwnerMobile2 = value;
        }
		
        public string VehicleOwnerAddress
        {
            get => this.vehicleOwnerAddress;
            set => this.vehicleOwnerAddress = value;
        }
		
        /// <summary>
        /// ItemCode and ItemName are stored separately, and nothing here checks that a name matches
        /// its code.
        /// </summary>
        public string ItemCode
        {
            get => this.itemCode;
            set => this.itemCode = value;
        }
		
        public string ItemName
        {
            get => this.itemName;
            set => this.itemName = value;
        }
		
        /// <summary>
        /// StartDate and EndDate are not checked against each other, so EndDate may come before
        /// StartDate; PaymentDate is likewise unconstrained.
        /// </summary>
        public Nullable<System.DateTime> StartDate
        {
            get => this.startDate;
            set => this.startDate = value;
        }
		
        public Nullable<System.DateTime> EndDate
        {
            get => this.endDate;
            set => this.endDate = value;
        }
		
        public Nullable<System.DateTime> PaymentDate
        {
            get => this.paymentDate;
            set => this.paymentDate = value;
        }
		
        /// <summary>
        /// The three amounts are not linked: with ShouldAmounts 500 and RealAmounts 300,
        /// ArrearsAmounts stays null until it is assigned, rather than becoming 200.
        /// </summary>
        public Nullable<decimal> ShouldAmounts
        {
            get => this.shouldAmounts;
            set => this.shouldAmounts = value;
        }
		
        public Nullable<decimal> RealAmounts
        {
            get => this.realAmounts;
            set => this.realAmounts = value;
        }
		
        public Nullable<decimal> ArrearsAmounts
        {
            get => this.arrearsAmounts;
            set => this.arrearsAmounts = value;
        }
		
        /// <summary>
        /// IncomeState is free text with no fixed set of values enforced here.
        /// </summary>
        public string IncomeState
        {
            get => this.incomeState;
            set => this.incomeState = value;
        }
		
        public string BUUser
        {
            get => this.buUser;
            set => this.buUser = value;
        }
		
        public string ReceiptNumber
        {
            get => this.receiptNumber;
            set => this.receiptNumber = value;
        }
		
        /// <summary>
        /// IsArrears is stored apart from ArrearsAmounts, so a record can hold a positive arrears
        /// amount while IsArrears is false or null. As a nullable bool it has three states, and
        /// null differs from false.
        /// </summary>
        public Nullable<bool> IsArrears
        {
            get => this.isArrears;
            set => this.isArrears = value;
        }
		
        /// <summary>
        /// IsPreform is also a three-state nullable bool, and null does not default to false.
        /// </summary>
        public Nullable<bool> IsPreform
        {
            get => this.isPreform;
            set => this.isPreform = value;
        }
		
        public string Remark
        {
            get => this.remark;
            set => this.remark = value;
        }
		
        /// <summary>
        /// Status is an unconstrained nullable int with no meaning attached in this class.
        /// </summary>
        public Nullable<int> Status
        {
            get => this.status;
            set => this.status = value;
        }
		
        public string Owner
        {
            get => this.owner;
            set => this.owner = value;
        }
		
        /// <summary>
        /// The creation and update stamps change only when a caller assigns them, never as a side
        /// effect of setting other properties.
        /// </summary>
        public string CreatedBy
        {
            get => this.createdBy;
            set => this.createdBy = value;
        }
		
        public Nullable<System.DateTime> CreatedDate
        {
            get => this.createdDate;
            set => this.createdDate = value;
        }
		
        public string UpdatedBy
        {
            get => this.updatedBy;
            set => this.updatedBy = value;
        }
		
        public Nullable<System.DateTime> UpdatedDate
        {
            get => this.updatedDate;
            set => this.updatedDate = value;
        }
        /// <summary>
        /// Each backing field is touched only by its matching property; no constructor or other
        /// member initializes them, so every field starts at its type's default.
        /// </summary>
        private long id;
        private Nullable<long> vehicleId;
        private string vehicleNumber;
        private string vehicleOwnerName;
        private string vehicleOwnerMobile1;
        private string vehicleOwnerMobile2;
        private string vehicleOwnerAddress;
        private string itemCode;
        private string itemName;
        private Nullable<System.DateTime> startDate;
        private Nullable<System.DateTime> endDate;
        private Nullable<System.DateTime> paymentDate;
        private Nullable<decimal> shouldAmounts;
        private Nullable<decimal> realAmounts;
        private Nullable<decimal> arrearsAmounts;
        private string incomeState;
        private string buUser;
        private string receiptNumber;
        private Nullable<bool> isArrears;
        private Nullable<bool> isPreform;
        private string remark;
        private Nullable<int> status;
        private string owner;
        private string createdBy;
        private Nullable<System.DateTime> createdDate;
        private string updatedBy;
        private Nullable<System.DateTime> updatedDate;
    }
}
