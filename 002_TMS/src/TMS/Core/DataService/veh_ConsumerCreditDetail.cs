/*
 * Plain data holder with public get/set properties and no behavior; every property except id can
 * hold null, so a missing value reads as null rather than zero or a default date.
 */
namespace TMS.Core.DataService
{
    using System;

    public class veh_ConsumerCreditDetail
    {
        public long id { get; set; }
        public long? veh_ConsumerCreditId { get; set; }
        public int? xh { get; set; }
        public decimal? capital { get; set; }
        public decimal? interest { get; set; }
        public decimal? balance { get; set; }
        public decimal? payfee { get; set; }
        /// <summary>
        /// Stored separately from payfee; nothing here computes it or checks it against the other
        /// amounts.
        /// </summary>
        public decimal? payfeeTotal { get; set; }
        public DateTime? payDate { get; set; }
        public string owner { get; set; }
        public int? status { get; set; }
        public DateTime? createdDate { get; set; }
        public int? createdBy { get; set; }
        public DateTime? updatedDate { get; set; }
        public int? updatedBy { get; set; }
        public string remark { get; set; }
    }
}
