/*
 * Holds one row of monthly integer counts, twelve month values plus a total, labelled by a kind
 * name, with no logic of its own.
 */
using System;

namespace TMS.Core.Model
{
    public class VehicleSummaryModel
    {
        public virtual string BuKindName { get; set; }
        /// <summary>
        /// Each month value is nullable, so null stays distinct from a count of zero.
        /// </summary>
        public virtual Nullable<int> Month1Num  { get; set; }
        public virtual Nullable<int> Month2Num  { get; set; }
        public virtual Nullable<int> Month3Num  { get; set; }
        public virtual Nullable<int> Month4Num  { get; set; }
        public virtual Nullable<int> Month5Num  { get; set; }
        public virtual Nullable<int> Month6Num  { get; set; }
        public virtual Nullable<int> Month7Num  { get; set; }
        public virtual Nullable<int> Month8Num  { get; set; }
        public virtual Nullable<int> Month9Num  { get; set; }
        public virtual Nullable<int> Month10Num  { get; set; }
        public virtual Nullable<int> Month11Num  { get; set; }
        public virtual Nullable<int> Month12Num  { get; set; }
        /// <summary>
        /// Nothing here computes this total from the twelve month values or checks that it matches
        /// them.
        /// </summary>
        public virtual Nullable<int> MonthTotalNum  { get; set; }
    }
}
