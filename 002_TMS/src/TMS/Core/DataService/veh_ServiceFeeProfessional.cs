/*
 * Plain record of settable properties with no logic; createdBy and updatedBy are strings here, so
 * their text is whatever the caller assigns, and the nullable dates stay null until set.
 */
namespace TMS.Core.DataService
{
    using System;

    public class veh_ServiceFeeProfessional
    {
        public long id { get; set; }
        /// <summary>
        /// Spelled vehicelId; renaming it changes the name that every caller and any name-based
        /// mapping uses.
        /// </summary>
        public long? vehicelId { get; set; }
        public decimal? serviceFee { get; set; }
        public DateTime? serviceDate { get; set; }
        public DateTime? paymentDate { get; set; }
        public string remark { get; set; }
        public int? status { get; set; }
        public string owner { get; set; }
        public long? incomeId { get; set; }
        public string createdBy { get; set; }
        public DateTime? createdDate { get; set; }
        public string updatedBy { get; set; }
        public DateTime? updatedDate { get; set; }
    }
}
