/*
 * Carries one salary record as a serializable data object: a 64-bit id, a name, a set of nullable
 * decimal amounts, a salary date, an operator name, and the shared status, owner and
 * creator/updater fields. The properties only store and return their backing fields. No amount is
 * computed from another here, and each value comes back exactly as it was assigned, so any
 * relation between the amounts rests entirely on the code that fills them.
 */
using System;

namespace TMS.Core.DataService
{
    ///<summary>
    /// 工资支出
    ///</summary>
    [Serializable]
    public class Finance_SalaryPayment
    {
        /// <summary>
        /// Under [Serializable] this is persisted by its private name _id. It is non-nullable and
        /// defaults to 0 on a new instance.
        /// </summary>
        private System.Int64 _id;
        public System.Int64 id
        {
            get { return this._id; }
            set { this._id = value; }
        }
        private System.String _name;
        public System.String name
        {
            get { return this._name; }
            set { this._name = value; }
        }
        /// <summary>
        /// Each decimal amount from here down is nullable and unconstrained, so negative values and
        /// null are accepted. Summing with a null yields null: for example, baseSalary 3000 plus
        /// jiabanSalary null gives null. Code that adds these must handle null explicitly, for
        /// instance with GetValueOrDefault(), which would give 3000.
        /// </summary>
        private System.Decimal? _baseSalary;
        public System.Decimal? baseSalary
        {
            get { return this._baseSalary; }
            set { this._baseSalary = value; }
        }
        private System.Decimal? _jiabanSalary;
        public System.Decimal? jiabanSalary
        {
            get { return this._jiabanSalary; }
            set { this._jiabanSalary = value; }
        }
        private System.Decimal? _butie;
        public System.Decimal? butie
        {
            get { return this._butie; }
            set { this._butie = value; }
        }
        private System.Decimal? _yingfaheji;
        public System.Decimal? yingfaheji
        {
            get { return this._yingfaheji; }
            set { this._yingfaheji = value; }
        }
        private System.Decimal? _qingjia;
        public System.Decimal? qingjia
        {
            get { return this._qingjia; }
            set { this._qingjia = value; }
        }
        private System.Decimal? _qita;
        public System.Decimal? qita
        {
            get { return this._qita; }
            set { this._qita = value; }
        }
        private System.Decimal? _koukuanheji;
        public System.Decimal? koukuanheji
        {
            get { return this._koukuanheji; }
            set { this._koukuanheji = value; }
        }
        private System.Decimal? _shifaSalary;
        public System.Decimal? shifaSalary
        {
            get { return this._shifaSalary; }
            set { this._shifaSalary = value; }
        }
        /// <summary>
        /// Null means no date was assigned, which keeps it distinct from DateTime.MinValue, the
        /// default a non-nullable field would hold.
        /// </summary>
        private System.DateTime? _SalaryDate;
        public System.DateTime? SalaryDate
        {
            get { return this._SalaryDate; }
            set { this._SalaryDate = value; }
        }
        private System.String _opName;
        public System.String opName
        {
            get { return this._opName; }
            set { this._opName = value; }
        }
        private System.String _Remark;
        public System.String Remark
        {
            get { return this._Remark; }
            set { this._Remark = value; }
        }
        /// <summary>
        /// A null Status compares unequal to any number through lifted comparison, so a check like
        /// Status == 0 is false for an unset record.
        /// </summary>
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
