/*
 * Holds one vehicle license record as a plain mutable object, where every property reads and
 * writes its own private backing field with no validation, conversion or computed value. Strings
 * and the Nullable dates, counts and weights start as null, and Id, a plain long, starts at 0. A
 * new instance therefore reads as unset on every field except Id. Callers fill and read the object
 * through the properties in any order, and nothing ties one property to another.
 */
namespace TMS.Core.DataService
{
    using System;

    /// <summary>
    /// No Equals or GetHashCode override is declared, so two instances with the same Id are still
    /// compared by reference.
    /// </summary>
    public class Veh_DrivingLicense
    {
        /// <summary>
        /// Id is not nullable, so an instance whose Id was never assigned reads 0 rather than null;
        /// a test for a missing key has to compare against 0.
        /// </summary>
        public long Id
        {
            get => this.id;
            set => this.id = value;
        }
		
        public string VehicleNumber
        {
            get => this.vehicleNumber;
            set => this.vehicleNumber = value;
        }
		
        public string VehicleType
        {
            get => this.vehicleType;
            set => this.vehicleType = value;
        }
		
        public string VehicleOwner
        {
            get => this.vehicleOwner;
            set => this.vehicleOwner = value;
        }
		
        public string Address
        {
            get => this.address;
            set => this.address = value;
        }
		
        public string UseProperty
        {
            get => this.useProperty;
            set => this.useProperty = value;
        }
		
        public string Brand
        {
            get => this.brand;
            set => this.brand = value;
        }
		
        public string FrameNumber
        {
            get => this.frameNumber;
            set => this.frameNumber = value;
        }
		
        public string EngineNumber
        {
            get => this.engineNumber;
            set => this.engineNumber = value;
        }
		
        /// <summary>
        /// RegisterDate and IssueDate accept any DateTime or null, and neither setter checks that
        /// IssueDate falls on or after RegisterDate.
        /// </summary>
        public Nullable<System.DateTime> RegisterDate
        {
            get => this.registerDate;
            set => this.registerDate = value;
        }
		
        public Nullable<System.DateTime> IssueDate
        {
            get => this.issueDate;
            set => this.issueDate = value;
        }
		
        /// <summary>
        /// As a nullable int, null here means no value was given, which stays distinct from an
        /// explicit 0.
        /// </summary>
        public Nullable<int> LoadPepole
        {
            get => this.loadPepole;
            set => this.loadPepole = value;
        }
		
        /// <summary>
        /// The three weights are stored independently: setting CurbWeight to 3 and LoadWeight to 2
        /// leaves TotalWeight at whatever was last assigned, not 5.
        /// </summary>
        public Nullable<decimal> TotalWeight
        {
            get => this.totalWeight;
            set => this.totalWeight = value;
        }
		
        public Nullable<decimal> CurbWeight
        {
            get => this.curbWeight;
            set => this.curbWeight = value;
        }
		
        public Nullable<decimal> LoadWeight
        {
            get => this.loadWeight;
            set => this.loadWeight = value;
        }
		
        /// <summary>
        /// The outline dimensions are whole numbers, so a fractional measurement has to be
        /// converted to int before assignment; no rounding happens here.
        /// </summary>
        public Nullable<int> OutlineLong
        {
            get => this.outlineLong;
            set => this.outlineLong = value;
        }
		
        public Nullable<int> OutlineWidth
        {
            get => this.outlineWidth;
            set => this.outlineWidth = value;
        }
		
        public Nullable<int> OutlineHeight
        {
            get => this.outlineHeight;
            set => this.outlineHeight = value;
        }
		
        /// <summary>
        /// ScrapDate and ValidityDate are not compared with each other or with the earlier dates,
        /// so any order between them is accepted.
        /// </summary>
        public Nullable<System.DateTime> ScrapDate
        {
            get => this.scrapDate;
            set => this.scrapDate = value;
        }
		
        public Nullable<System.DateTime> ValidityDate
        {
            get => this.validityDate;
            set => this.validityDate = value;
        }
		
        public string CheckRecord
        {
            get => this.checkRecord;
            set => this.checkRecord = value;
        }
		
        public string Remark
        {
            get => this.remark;
            set => this.remark = value;
        }
		
        /// <summary>
        /// Status is a bare nullable int; the class gives its values no meaning and accepts any
        /// integer.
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
		
        public string ProcessNum
        {
            get => this.processNum;
            set => this.processNum = value;
        }
		
        /// <summary>
        /// The audit names and dates are set only by callers; changing another property does not
        /// touch CreatedDate or UpdatedDate.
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
        /// CheckSign is typed as a nullable DateTime rather than a flag or text, so it holds a
        /// point in time or null.
        /// </summary>
        public Nullable<System.DateTime> CheckSign
        {
            get => this.checkSign;
            set => this.checkSign = value;
        }
		
        /// <summary>
        /// VehicleId sits beside the text VehicleNumber, and nothing keeps the two in step, so
        /// either can be set without the other.
        /// </summary>
        public Nullable<long> VehicleId
        {
            get => this.vehicleId;
            set => this.vehicleId = value;
        }
        /// <summary>
        /// Each backing field is read and written only by its matching property, and no other
        /// member uses it.
        /// </summary>
        private long id;
        private string vehicleNumber;
        private string vehicleType;
        private string vehicleOwner;
        private string address;
        private string useProperty;
        private string brand;
        private string frameNumber;
        private string engineNumber;
        private Nullable<System.DateTime> registerDate;
        private Nullable<System.DateTime> issueDate;
        private Nullable<int> loadPepole;
        private Nullable<decimal> totalWeight;
        private Nullable<decimal> curbWeight;
        private Nullable<decimal> loadWeight;
        private Nullable<int> outlineLong;
        private Nullable<int> outlineWidth;
        private Nullable<int> outlineHeight;
        private Nullable<System.DateTime> scrapDate;
        private Nullable<System.DateTime> validityDate;
        private string checkRecord;
        private string remark;
        private Nullable<int> status;
        private string owner;
        private string processNum;
        private string createdBy;
        private Nullable<System.DateTime> createdDate;
        private string updatedBy;
        private Nullable<System.DateTime> updatedDate;
        private Nullable<System.DateTime> checkSign;
        private Nullable<long> vehicleId;
    }
}
