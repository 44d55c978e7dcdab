/*
 * Carries one record with vehicle details, three DL dates and links to an income and a vehicle. It
 * is a mutable object whose properties each read and write one private field with no checks.
 * Public names differ from the backing field names: most carry a Veh_ prefix and the key is the
 * lower-case id. Anything that looks up members by name has to use these exact, case-sensitive
 * spellings. Value-type members are Nullable except id, which reads 0 until set.
 */
namespace TMS.Core.DataService
{
    public class Veh_CheckPrefessional
    {
        /// <summary>
        /// _id is non-nullable, so a new instance reports id 0 rather than null.
        /// </summary>
        private long _id;
        private System.Nullable<long> _dlId;
        /// <summary>
        /// Vehicle number and name are free strings with no format or length check.
        /// </summary>
        private string _vehicleNumber;
        private string _vehicleName;
        /// <summary>
        /// The three DL dates are independent Nullable&lt;DateTime&gt; values. No order between the
        /// old and new date is enforced, and any comparison involving a null one evaluates to
        /// false.
        /// </summary>
        private System.Nullable<System.DateTime> _dlWorkDate;
        private System.Nullable<System.DateTime> _dlOldDate;
        private System.Nullable<System.DateTime> _dlNewDate;
        private string _remark;
        /// <summary>
        /// _status accepts any int or null, and no meaning is attached to it here.
        /// </summary>
        private System.Nullable<int> _status;
        private string _owner;
        private string _createdBy;
        private System.Nullable<System.DateTime> _createdDate;
        private string _updatedBy;
        private System.Nullable<System.DateTime> _updatedDate;
        /// <summary>
        /// _incomeId and _vehicleId are declared after the audit fields but are ordinary
        /// Nullable&lt;long&gt; links, null when unset.
        /// </summary>
        private System.Nullable<long> _incomeId;
        private System.Nullable<long> _vehicleId;
        /// <summary>
        /// C# names are case-sensitive, so this key is id, not the Id used by the other record
        /// classes in this namespace.
        /// </summary>
        public long id 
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
        /// <summary>
        /// Veh_DLid exposes _dlId. The property and field names differ, so search for both when
        /// renaming.
        /// </summary>
        public System.Nullable<long> Veh_DLid 
        {
            get
            {
                return this._dlId;
            }
            set
            {
                this._dlId = value;
            }
        }
        public string Veh_VehicleNumber 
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
        public string Veh_VehicleName 
        {
            get
            {
                return this._vehicleName;
            }
            set
            {
                this._vehicleName = value;
            }
        }
        public System.Nullable<System.DateTime> Veh_DLWorkDate 
        {
            get
            {
                return this._dlWorkDate;
            }
            set
            {
                this._dlWorkDate = value;
            }
        }
        public System.Nullable<System.DateTime> Veh_DLOldDate 
        {
            get
            {
                return this._dlOldDate;
            }
            set
            {
                this._dlOldDate = value;
            }
        }
        public System.Nullable<System.DateTime> Veh_DLNewDate 
        {
            get
            {
                return this._dlNewDate;
            }
            set
            {
                this._dlNewDate = value;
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
        /// CreatedDate and UpdatedDate aren't filled in automatically; whoever saves the record
        /// must set them.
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
        public System.Nullable<long> IncomeId 
        {
            get
            {
                return this._incomeId;
            }
            set
            {
                this._incomeId = value;
            }
        }
        /// <summary>
        /// VehicleId accepts null or any long, and nothing checks it against Veh_VehicleNumber.
        /// </summary>
        public System.Nullable<long> VehicleId 
        {
            get
            {
                return this._vehicleId;
            }
            set
            {
                this._vehicleId = value;
            }
        }
    }
}
