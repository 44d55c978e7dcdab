/*
 * Holds one organization's details as plain settable properties: names and codes, contact fields,
 * car and team counts, tree and level numbers, and create, edit and invalidation audit fields. No
 * member validates or derives anything, so callers must fill and check each value themselves.
 */
using System;

namespace TMS.Core.Model
{
    public class GpsCompanyInfo
    {
        public string Address { get; set; }

        public int CarCount { get; set; }

        /// <summary>
        /// Non-nullable, so an unset record reads as DateTime.MinValue rather than null;
        /// LastEditTime behaves the same way.
        /// </summary>
        public DateTime CreateDate { get; set; }

        public string CreateMan { get; set; }

        public string EMail { get; set; }

        public string Fax { get; set; }

        /// <summary>
        /// Held as a string, unlike CreateDate and LastEditTime, so no date format is enforced
        /// here.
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

        public int ParentOrg { get; set; }

        public string PostCode { get; set; }

        public string ShortName { get; set; }

        public int Status { get; set; }

        public string Symbol { get; set; }

        public int TeamCount { get; set; }

        public string Tel { get; set; }
    }
}
