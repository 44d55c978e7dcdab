/*
 * Holds one organization record as public settable properties with no logic or checks; gpsOrgInfo
 * declares the same names and types, so values can be copied member by member.
 */
using System;

namespace TMS.Core.Model
{
     public class gpsCompanyInfo
    {
        public String Address { get; set; }
        public int CarCount { get; set; }
        /// <summary>
        /// Not nullable, so an instance created without setting it holds DateTime.MinValue rather
        /// than null; the same holds for LastEditTime.
        /// </summary>
        public DateTime CreateDate { get; set; }
        public String CreateMan { get; set; }
        public String EMail { get; set; }
        public String Fax { get; set; }
        /// <summary>
        /// Stored as a string, unlike CreateDate, so no parsing or format check is done here; null
        /// when unset.
        /// </summary>
        public String InvalidDate { get; set; }
        public String InvalidMan { get; set; }
        public DateTime LastEditTime { get; set; }
        public String LastEditor { get; set; }
        public String LegalIDCard { get; set; }
        public String LegalPerson { get; set; }
        public int LevelNo { get; set; }
        public String LinkMan { get; set; }
        public String Manager { get; set; }
        public String Memo { get; set; }
        public String Mobile { get; set; }
        public int OrgID { get; set; }
        public String OrgIndustry { get; set; }
        /// <summary>
        /// 企业类型
        /// </summary>
        public String OrgKind { get; set; }
        public String OrgName { get; set; }
        public String OrgNo { get; set; }
        public int OrgTreeID { get; set; }
        public int OrgType { get; set; }
        public int ParentOrg { get; set; }
        public String PostCode { get; set; }
        public String ShortName { get; set; }
        public int Status { get; set; }
        public String Symbol { get; set; }
        public int TeamCount { get; set; }
        public String Tel { get; set; }
    }
}
