/*
 * Holds one additional-information entry for a vehicle as plain settable properties, with creator
 * and updater audit fields.
 */
using System;

namespace TMS.Core.DataService
{
    public class Veh_AdditionalInfo
    {
        public long Id { get; set; }
        public string VehicleNumber { get; set; }
        public string AddPro { get; set; }
        public string AddContent { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// Nullable, so an unset status stays null instead of defaulting to 0.
        /// </summary>
        public int? Status { get; set; }
        public string Owner { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string UpdatedBy { get; set; }
        public DateTime? UpdatedDate { get; set; }

         
    }
}
