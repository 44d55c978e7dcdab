/*
 * Carries one flattened vehicle row as plain settable properties with no logic or validation:
 * identification numbers, weights, contact details, licence data, GPS service, and groups prefixed
 * TFI, BI and VST that each pair a price with start and end dates, then loss marking and status.
 * Value types are nullable throughout, so a missing column can stay null rather than becoming
 * zero, false or DateTime.MinValue.
 */
using System;
using System.Data.Sql;
using System.Data.SqlClient;

using TMS.Core;


namespace TMS.Core.DataService
{
    public class vehicleSelColumns
    {
        public long Id { get; set; }
        public string VehicleNumber { get; set; }
        public string FrameNumber { get; set; }
        public string EngineNumber { get; set; }
        /// <summary>
        /// Each code field such as VehicleType sits beside a separate Name field; nothing ties the
        /// two together, so setting one leaves the other unchanged.
        /// </summary>
        public string VehicleType { get; set; }
        public string VehicleTypeName { get; set; }
        public string VehicleBrand { get; set; }
        public string VehicleBrandName { get; set; }
        /// <summary>
        /// Weights mix types: TotalWeight and LoadWeight are double? while CurbWeight is decimal?,
        /// so arithmetic combining them needs an explicit cast in C#.
        /// </summary>
        public double? TotalWeight { get; set; }
        public decimal? CurbWeight { get; set; }
        public double? LoadWeight { get; set; }
        public int? LoadPepole { get; set; }
        public string PropertyNumber { get; set; }
        public string IdentityNo { get; set; }
        public string VehicleColor { get; set; }
        public string VehicleColorName { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public string Tel { get; set; }
        public string Operator { get; set; }
        public string OperatorPhone { get; set; }
        public string DateNumber { get; set; }
        public string TailNumber { get; set; }
        public int? TransferSign { get; set; }
        public string OPSign { get; set; }
        public string Address { get; set; }
        public string DrvProcessNum { get; set; }
        public DateTime? RegisterDate { get; set; }
        public DateTime? ValidityDate { get; set; }
        public string OPProcessNum { get; set; }
        public string OperatNumber { get; set; }
        public string CPColor { get; set; }
        public string CPColorName { get; set; }
        public string BusiLicenseNo { get; set; }
        public string IssueOrg { get; set; }
        public string IssueOrgName { get; set; }
        public DateTime? OnLineDate { get; set; }
        public DateTime? DJDate { get; set; }
        /// <summary>
        /// The start and end dates here form a range, but nothing checks that the start comes
        /// before the end.
        /// </summary>
        public DateTime? VaildDateStart { get; set; }
        public DateTime? VaildDateEnd { get; set; }
        public int? OPNumberInner { get; set; }
        public int? BusiLicenseNoInner { get; set; }
        public string ServiceProvider { get; set; }
        /// <summary>
        /// GPSMoney is double? while the later prices are decimal?, so sums across them also need a
        /// conversion.
        /// </summary>
        public double? GPSMoney { get; set; }
        public DateTime? GPSEndDate { get; set; }
        public string TFICompany { get; set; }
        public string TFICompanyName { get; set; }
        public string TFINumber { get; set; }
        public string TFIPayMethod { get; set; }
        public string TFIPayMethodName { get; set; }
        public decimal? TFIPrice { get; set; }
        public string BXProcessNum { get; set; }
        public DateTime? TFIStartDate { get; set; }
        public DateTime? TFIEndDate { get; set; }
        public string BICompany { get; set; }
        public string BICompanyName { get; set; }
        public string BINumber { get; set; }
        public string BIPayMethod { get; set; }
        public string BIPayMethodName { get; set; }
        public decimal? BIPrice { get; set; }
        public DateTime? BIStartDate { get; set; }
        public DateTime? BIEndDate { get; set; }
        public decimal? VSTaxPrice { get; set; }
        public DateTime? VSTStartDate { get; set; }
        public DateTime? VSTEndDate { get; set; }
        /// <summary>
        /// As bool?, LossMark has three states, and null must be handled apart from false.
        /// </summary>
        public bool? LossMark { get; set; }
        public DateTime? LossDate { get; set; }
        public string LossReason { get; set; }
        public string Owner { get; set; }
        public int? Status { get; set; }

    }



}
