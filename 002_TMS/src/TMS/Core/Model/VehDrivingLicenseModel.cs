/*
 * Holds the data of a vehicle's driving licence as an NHibernate entity on the Veh_DrivingLicense
 * table, keyed by a database identity column. The identifying details are strings, the
 * registration, issue, scrap and validity dates are nullable DateTime values, and the load, weight
 * and outline measures are nullable ints. Each public virtual property maps one column and only
 * reads or writes its field, so nothing is validated or converted on the way to the database.
 */
using System;

namespace TMS.Core.Model
{
    /// <summary>
    /// The table name comes from this attribute, and each property below names its column
    /// explicitly.
    /// </summary>
    [NHibernate.Mapping.Attributes.Class(Table = "Veh_DrivingLicense")]
    public class VehDrivingLicenseModel : BaseModel
    {
        /// <summary>
        /// Stays 0 until an insert fills it from the identity column.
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
        /// <summary>
        /// Each of the four dates is nullable, so a licence can be saved with any of them unknown,
        /// and NULL reads back as null.
        /// </summary>
        private DateTime? registerDate;
        private DateTime? issueDate;
        /// <summary>
        /// The count, weight and size fields are nullable ints. A NULL column reads back as null
        /// rather than 0, so callers must check HasValue before doing arithmetic with them. Each
        /// can hold values up to 2,147,483,647.
        /// </summary>
        private int? loadPepole;
        private int? totalWeight;
        private int? curbWeight;
        private int? loadWeight;
        private int? outlineLong;
        private int? outlineWidth;
        private int? outlineHeight;
        private DateTime? scrapDate;
        private DateTime? validityDate;
        private string checkRecord;
        private string processNum;
        /// <summary>
        /// The 0 and 1 fix the order of the generated id and generator elements, with the identity
        /// generator nested under the id.
        /// </summary>
        [NHibernate.Mapping.Attributes.Id(0, Name = "Id", Column = "Id")]
        [NHibernate.Mapping.Attributes.Generator(1, Class = "identity")]
        public virtual long Id
        {
            get { return this.id; }
            // A non-zero value marks the object as already saved for NHibernate's save-or-update
            // check.
            set { this.id = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "VehicleNumber")]
        public virtual string VehicleNumber
        {
            get { return this.vehicleNumber; }
            set { this.vehicleNumber = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "VehicleType")]
        public virtual string VehicleType
        {
            get { return this.vehicleType; }
            set { this.vehicleType = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "VehicleOwner")]
        public virtual string VehicleOwner
        {
            get { return this.vehicleOwner; }
            set { this.vehicleOwner = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "Address")]
        public virtual string Address
        {
            get { return this.address; }
            set { this.address = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "UseProperty")]
        public virtual string UseProperty
        {
            get { return this.useProperty; }
            set { this.useProperty = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "Brand")]
        public virtual string Brand
        {
            get { return this.brand; }
            set { this.brand = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "FrameNumber")]
        public virtual string FrameNumber
        {
            get { return this.frameNumber; }
            set { this.frameNumber = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "EngineNumber")]
        public virtual string EngineNumber
        {
            get { return this.engineNumber; }
            set { this.engineNumber = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "RegisterDate")]
        public virtual DateTime? RegisterDate
        {
            get { return this.registerDate; }
            set { this.registerDate = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "IssueDate")]
        public virtual DateTime? IssueDate
        {
            get { return this.issueDate; }
            set { this.issueDate = value; }
        }
        /// <summary>
        /// The column name is spelled exactly as in the property. Changing either side needs the
        /// database column and the attribute kept in step.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(Column = "LoadPepole")]
        public virtual int? LoadPepole
        {
            get { return this.loadPepole; }
            set { this.loadPepole = value; }
        }
        /// <summary>
        /// Nothing here relates the total weight to the curb weight and load weight; each is stored
        /// independently as given.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(Column = "TotalWeight")]
        public virtual int? TotalWeight
        {
            get { return this.totalWeight; }
            set { this.totalWeight = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "CurbWeight")]
        public virtual int? CurbWeight
        {
            get { return this.curbWeight; }
            set { this.curbWeight = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "LoadWeight")]
        public virtual int? LoadWeight
        {
            get { return this.loadWeight; }
            set { this.loadWeight = value; }
        }
        /// <summary>
        /// The three outline sizes are separate nullable columns, so any of them may be missing.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(Column = "OutlineLong")]
        public virtual int? OutlineLong
        {
            get { return this.outlineLong; }
            set { this.outlineLong = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "OutlineWidth")]
        public virtual int? OutlineWidth
        {
            get { return this.outlineWidth; }
            set { this.outlineWidth = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "OutlineHeight")]
        public virtual int? OutlineHeight
        {
            get { return this.outlineHeight; }
            set { this.outlineHeight = value; }
        }
        /// <summary>
        /// ScrapDate and ValidityDate are plain nullable columns; no comparison with the current
        /// date is made here.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(Column = "ScrapDate")]
        public virtual DateTime? ScrapDate
        {
            get { return this.scrapDate; }
            set { this.scrapDate = value; }
        }
        [NHibernate.Mapping.Attributes.Property(Column = "ValidityDate")]
        public virtual DateTime? ValidityDate
        {
            get { return this.validityDate; }
            set { this.validityDate = value; }
        }
        /// <summary>
        /// Kept as text exactly as given.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(Column = "CheckRecord")]
        public virtual string CheckRecord
        {
            get { return this.checkRecord; }
            set { this.checkRecord = value; }
        }
        /// <summary>
        /// Mapped as a string, so leading zeros in a number such as "007" are preserved.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(Column = "ProcessNum")]
        public virtual string ProcessNum
        {
            get { return this.processNum; }
            set { this.processNum = value; }
        }
    }
}
