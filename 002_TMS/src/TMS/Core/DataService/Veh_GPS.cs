/*
 * Stores one GPS service entry as a mutable object whose properties each pass straight through to
 * a private field, with no checks or derived values. Unlike Veh_GPSInFo, it types CreatedBy and
 * UpdatedBy as nullable long and has no vehicle reference.
 */
namespace TMS.Core.DataService
{
    using System;

    public class Veh_GPS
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
		
        /// <summary>
        /// Money is a nullable double, so null marks an amount never entered, while 0 is an entered
        /// value.
        /// </summary>
        public Nullable<double> Money
        {
            get => this.money;
            set => this.money = value;
        }
		
        public Nullable<System.DateTime> EndDate
        {
            get => this.endDate;
            set => this.endDate = value;
        }
		
        /// <summary>
        /// The audit ids are nullable longs where null means not recorded, and nothing here fills
        /// them or the matching dates automatically.
        /// </summary>
        public Nullable<long> CreatedBy
        {
            get => this.createdBy;
            set => this.createdBy = value;
        }
		
        public Nullable<System.DateTime> CreatedDate
        {
            get => this.createdDate;
            set => this.createdDate = value;
        }
		
        public Nullable<long> UpdatedBy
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
        private long id;
        private string serviceProvider;
        private Nullable<double> money;
        private Nullable<System.DateTime> endDate;
        private Nullable<long> createdBy;
        private Nullable<System.DateTime> createdDate;
        private Nullable<long> updatedBy;
        private Nullable<System.DateTime> updatedDate;
        private string remark;
        private Nullable<int> status;
        private string owner;
    }
}
