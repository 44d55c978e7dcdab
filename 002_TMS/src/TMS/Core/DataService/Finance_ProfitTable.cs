/*
 * Holds one row of profit data as a plain serializable record. It has a 64-bit key, a project
 * text, two nullable decimal amounts, a remark, a nullable status, and owner and creator/updater
 * fields. Every property reads and writes its private field directly, with no validation,
 * defaulting or computed value, so callers must set all fields and keep them consistent.
 */
using System;

namespace TMS.Core.DataService
{
    /// <summary>
    /// Because of [Serializable], binary-style formatters write the private backing fields such as
    /// _Id rather than the properties. Renaming or retyping a field changes the stored form and can
    /// break reading data serialized earlier.
    /// </summary>
    [Serializable]
    public class Finance_ProfitTable
    {
        /// <summary>
        /// This is non-nullable, so a new instance has Id 0 until it is set, and 0 cannot be told
        /// apart from an unassigned key.
        /// </summary>
        private System.Int64 _Id;
        public System.Int64 Id
        {
            get { return this._Id; }
            set { this._Id = value; }
        }
        private System.String _Project;
        public System.String Project
        {
            get { return this._Project; }
            set { this._Project = value; }
        }
        /// <summary>
        /// Both amounts are nullable, so null and 0 are distinct. Lifted arithmetic with a null
        /// gives null: for example, CurrentAmount 500 plus Cumulativeyear null yields null, not
        /// 500.
        /// </summary>
        private System.Decimal? _CurrentAmount;
        public System.Decimal? CurrentAmount
        {
            get { return this._CurrentAmount; }
            set { this._CurrentAmount = value; }
        }
        private System.Decimal? _Cumulativeyear;
        public System.Decimal? Cumulativeyear
        {
            get { return this._Cumulativeyear; }
            set { this._Cumulativeyear = value; }
        }
        private System.String _Remark;
        public System.String Remark
        {
            get { return this._Remark; }
            set { this._Remark = value; }
        }
        private System.Int32? _Status;
        public System.Int32? Status
        {
            get { return this._Status; }
            set { this._Status = value; }
        }
        private System.String _Owner;
        public System.String Owner
        {
            get { return this._Owner; }
            set { this._Owner = value; }
        }
        private System.String _CreatedBy;
        public System.String CreatedBy
        {
            get { return this._CreatedBy; }
            set { this._CreatedBy = value; }
        }
        private System.DateTime? _CreatedDate;
        public System.DateTime? CreatedDate
        {
            get { return this._CreatedDate; }
            set { this._CreatedDate = value; }
        }
        private System.String _UpdatedBy;
        public System.String UpdatedBy
        {
            get { return this._UpdatedBy; }
            set { this._UpdatedBy = value; }
        }
        private System.DateTime? _UpdatedDate;
        public System.DateTime? UpdatedDate
        {
            get { return this._UpdatedDate; }
            set { this._UpdatedDate = value; }
        }
    }
}
