/*
 * Plain data carriers with no behavior or validation: gpsVehInFoData describes one vehicle and
 * nests two OrgInfo records and a TerminalInfo, while LoginModel and ChangePasswordModel hold
 * credentials. Every member is an auto-property, so unset reference and Nullable values stay null
 * and the two plain int fields stay 0. Nested objects are not created by default, so a reader must
 * check CompanyInfo, OrgInfo and TerminalInfo for null before reaching into them.
 */
using System;


namespace TMS.Core.Model
{
    public class gpsVehInFoData 
    {
        /// <summary>
        /// Nullable ids let a missing value stay distinct from a real id of 0.
        /// </summary>
        public Nullable<int> CarID { get; set; }
        public Nullable<int> CarStatus { get; set; }
        public Nullable<int> CarType { get; set; }
        public Nullable<int> CompanyID { get; set; }
        public Nullable<int> OrgID { get; set; }
        public string OwnerIDCard { get; set; }
        public string PlateColor { get; set; }
        public string PlateNo { get; set; }
        public string SIMCardNo { get; set; }
        public Nullable<int> SourceType { get; set; }
        public string TerminalID { get; set; }
        public string CarBrand { get; set; }
        public string CarColor { get; set; }
        /// <summary>
        /// CompanyInfo and OrgInfo share one type but are separate references; nothing here links
        /// either to CompanyID or OrgID, so the ids and nested records can disagree.
        /// </summary>
        public OrgInfo CompanyInfo { get; set; }
        public string CounterType { get; set; }
        public Nullable<System.DateTime> CreateDate { get; set; }
        public string CreateMan { get; set; }
        /// <summary>
        /// An array, so one vehicle can list several driver ids; it is null, not empty, when never
        /// set.
        /// </summary>
        public string[] DriverID { get; set; }
        public string GpsServiceName { get; set; }
        public string IndustryInfo { get; set; }
        public Nullable<System.DateTime> InstallDate { get; set; }
        /// <summary>
        /// Unlike the other status and id fields this int is not nullable, so an absent value reads
        /// as 0 and cannot be told from an explicit 0; PlanID below behaves the same.
        /// </summary>
        public int InstallStatus { get; set; }
        public Nullable<System.DateTime> InvalidDate { get; set; }
        public string InvalidMan { get; set; }
        public Nullable<System.DateTime> IssueDate { get; set; }
        public string IssueIP { get; set; }
        public Nullable<System.DateTime> LastEditTime { get; set; }
        public string LastEditor { get; set; }
        public string Memo { get; set; }
        public string MotorNo { get; set; }
        public OrgInfo OrgInfo { get; set; }
        public int PlanID { get; set; }
        public Nullable<System.DateTime> PlanInstallDate { get; set; }
        public Nullable<System.DateTime> PlanIssueDate { get; set; }
        public TerminalInfo TerminalInfo { get; set; }
        public string VIN { get; set; }
      
    }
    public class OrgInfo
    {
        public string Address { get; set; }
        public Nullable<int> CarCount { get; set; }
        public Nullable<System.DateTime> CreateDate { get; set; }
        public string CreateMan { get; set; }
        public string EMail { get; set; }
        public string Fax { get; set; }
        public Nullable<System.DateTime> InvalidDate { get; set; }
        public string InvalidMan { get; set; }
        public Nullable<System.DateTime> LastEditTime { get; set; }
        public string LastEditor { get; set; }
        public string LegalIDCard { get; set; }
        public string LegalPerson { get; set; }
        public Nullable<int> LevelNo { get; set; }
        public string LinkMan { get; set; }
        public string Manager { get; set; }
        public string Memo { get; set; }
        public string Mobile { get; set; }
        public Nullable<int> OrgID { get; set; }
        public string OrgIndustry { get; set; }
        public string OrgKind { get; set; }
        public string OrgName { get; set; }
        public string OrgNo { get; set; }
        public Nullable<int> OrgTreeID { get; set; }
        public Nullable<int> OrgType { get; set; }
        public Nullable<int> ParentOrg { get; set; }
        public string PostCode { get; set; }
        public string ShortName { get; set; }
        public Nullable<int> Status { get; set; }
        public string Symbol { get; set; }
        public Nullable<int> TeamCount { get; set; }
        public string Tel { get; set; }

    }
    /// <summary>
    /// Device record reached through gpsVehInFoData.TerminalInfo.
    /// </summary>
    public class TerminalInfo
    {
        public Nullable<System.DateTime> CreateDate { get; set; }
        public string CreateMan { get; set; }
        public string EndProvider { get; set; }
        public string EquipCode { get; set; }
        public string EquipSN { get; set; }
        public Nullable<int> EquipStatus { get; set; }
        public Nullable<System.DateTime> InvalidDate { get; set; }
        public string InvalidMan { get; set; }
        public Nullable<System.DateTime> IssueDate { get; set; }
        public string ManufactureCode { get; set; }
        public string Memo { get; set; }
        public string MessageNo { get; set; }
        public string Model { get; set; }
        /// <summary>
        /// SIMCardNo appears both here and on the vehicle; the two copies are independent and
        /// nothing keeps them equal.
        /// </summary>
        public string SIMCardNo { get; set; }
        public string SIMCardSN { get; set; }
        public string SIMCardShortNo { get; set; }
        public string SoftwareVersion { get; set; }
        public Nullable<int> Status { get; set; }
    }
    /// <summary>
    /// Carries a user name and a password and performs no checks itself; either may arrive null.
    /// </summary>
    public class LoginModel {

        public string UserName { get; set; }
        public string password { get; set; }
    
    }
    /// <summary>
    /// Holds a password change in the request body. User/ChangePassword sends userName, oldPassword
    /// and newPassword; Account/changePassword sends userID, password (the new one) and oldpassword.
    /// </summary>
    public class ChangePasswordModel
    {
        public string userName { get; set; }
        public string userID { get; set; }
        /// <summary>
        /// Whichever route is used, the fields the other route would send stay null, so code must
        /// read password or newPassword according to the route.
        /// </summary>
        public string password { get; set; }
        public string oldPassword { get; set; }
        public string newPassword { get; set; }
    }
}
