/*
 * Stores a GPS service entry together with the vehicle it belongs to, through properties that read
 * and write private fields directly with no validation. It repeats the service fields of Veh_GPS
 * but types CreatedBy and UpdatedBy as strings and adds VehicleNumber and VehicleId. Copying data
 * between the two classes therefore means converting the audit values between text and long.
 */
namespace TMS.Core.DataService
{
    using System;

    public class Veh_GPSInFo
    {
        public long Id
        {
            get => this.id;
            set => this.id = value;
        }
		
        public string ServiceProvider
        {
            get => this.serviceProvider;
            set => this.serviceProvider = value;
        }
		
        public Nullable<double> Money
        {
            get => this.money;
            set => this.money = value;
        }
		
        /// <summary>
        /// EndDate is compared with nothing in this class, so whether a service has lapsed has to
        /// be worked out from this value by the caller.
        /// </summary>
        public Nullable<System.DateTime> EndDate
        {
            get => this.endDate;
            set => this.endDate = value;
        }
		
        /// <summary>
        /// These audit fields are strings here, where Veh_GPS uses nullable long for the same
        /// names.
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
		
        public string Remark
        {
            get => this.remark;
            set => this.remark = value;
        }
		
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
		
        public string VehicleNumber
        {
            get => this.vehicleNumber;
            set => this.vehicleNumber = value;
        }
		
        /// <summary>
        /// VehicleId and VehicleNumber are set independently, so a record can carry a number while
        /// its id is null, or the reverse.
        /// </summary>
        public Nullable<long> VehicleId
        {
            get => this.vehicleId;
            set => this.vehicleId = value;
        }
        private long id;
        private string serviceProvider;
        private Nullable<double> money;
        private Nullable<System.DateTime> endDate;
        private string createdBy;
        private Nullable<System.DateTime> createdDate;
        private string updatedBy;
        private Nullable<System.DateTime> updatedDate;
        private string remark;
        private Nullable<int> status;
        private string owner;
        private string vehicleNumber;
        private Nullable<long> vehicleId;
    }
}
