/*
 * Flat data holder of settable properties with no methods. Its counts, ids, level and status are
 * non-nullable int, and CreateDate and LastEditTime are non-nullable DateTime, so an unset value
 * reads as 0 or DateTime.MinValue rather than null.
 */
using System;

namespace TMS.Core.Model
{
    public class GpsOrgInFoData
    {
        public string Address { get; set; }

        public int CarCount { get; set; }

        public DateTime CreateDate { get; set; }

        public string CreateMan { get; set; }

        public string EMail { get; set; }

        public string Fax { get; set; }

        /// <summary>
        /// Unlike CreateDate and LastEditTime, this date is a string, so no parsing or format check
        /// happens here.
        /// </summary>
        public string InvalidDate { get; set; }

        public string InvalidMan { get; set; }

        public DateTime LastEditTime { get; set; }

        public string LastEditor { get; set; }

        public string LegalIDCard { get; set; }

        public string LegalPerson { get; set; }

        public int LevelNo { get; set; }

        public string LinkMan { get; set; }

        public string Manager { get; set; }

        public string Memo { get; set; }

        public string Mobile { get; set; }

        public int OrgID { get; set; }

        public string OrgIndustry { get; set; }

        public string OrgKind { get; set; }

        public string OrgName { get; set; }

        public string OrgNo { get; set; }

        public int OrgTreeID { get; set; }

        public int OrgType { get; set; }

        /// <summary>
        /// Plain int with no link enforced to OrgID or OrgTreeID; an unset value is 0.
        /// </summary>
        public int ParentOrg { get; set; }

        public string PostCode { get; set; }

        public string ShortName { get; set; }

        public int Status { get; set; }

        public string Symbol { get; set; }

        public int TeamCount { get; set; }

        public string Tel { get; set; }
    }

}
