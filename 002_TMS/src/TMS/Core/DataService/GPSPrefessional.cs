/*
 * Holds one record with a service provider, an amount, several dates, vehicle details and contact
 * text. It is a serializable object whose properties only pass values to and from private fields.
 * Nothing links related fields: VehicleNumber and VehicleId, or EndDate and OdEndDate, are stored
 * independently. A caller that changes one must update the other itself if they are meant to
 * match.
 */
using System;

namespace TMS.Core.DataService
{
    ///<summary>
    /// GPS续费记录
    ///</summary>
    [Serializable]
    public class GPSPrefessional
    {
        /// <summary>
        /// This is a non-nullable 64-bit id that is 0 on a new instance, unlike VehicleId below,
        /// which is nullable and can hold no value at all.
        /// </summary>
        private System.Int64 _id;
        public System.Int64 id
        {
            get { return this._id; }
            set { this._id = value; }
        }
        private System.String _ServiceProvider;
        public System.String ServiceProvider
        {
            get { return this._ServiceProvider; }
            set { this._ServiceProvider = value; }
        }
        /// <summary>
        /// Null means no amount, which is distinct from 0, and arithmetic with a null returns null.
        /// </summary>
        private System.Decimal? _Money;
        public System.Decimal? Money
        {
            get { return this._Money; }
            set { this._Money = value; }
        }
        /// <summary>
        /// EndDate and OdEndDate are separate nullable dates. Comparing either with a date while it
        /// is null yields false rather than throwing, so EndDate &lt; DateTime.Now is false for an
        /// unset value.
        /// </summary>
        private System.DateTime? _EndDate;
        public System.DateTime? EndDate
        {
            get { return this._EndDate; }
            set { this._EndDate = value; }
        }
        private System.String _CreatedBy;
        public System.String CreatedBy
        {
            get { return this._CreatedBy; }
            set { this._CreatedBy = value; }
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
        private System.String _VehicleNumber;
        public System.String VehicleNumber
        {
            get { return this._VehicleNumber; }
            set { this._VehicleNumber = value; }
        }
        private System.DateTime? _WorkDate;
        public System.DateTime? WorkDate
        {
            get { return this._WorkDate; }
            set { this._WorkDate = value; }
        }
        private System.DateTime? _OdEndDate;
        public System.DateTime? OdEndDate
        {
            get { return this._OdEndDate; }
            set { this._OdEndDate = value; }
        }
        /// <summary>
        /// CreatDate is the only creation-date field on this record; it sits alongside CreatedBy,
        /// and no CreatedDate field exists.
        /// </summary>
        private System.DateTime? _CreatDate;
        public System.DateTime? CreatDate
        {
            get { return this._CreatDate; }
            set { this._CreatDate = value; }
        }
        private System.String _Name;
        public System.String Name
        {
            get { return this._Name; }
            set { this._Name = value; }
        }
        private System.Int64? _VehicleId;
        public System.Int64? VehicleId
        {
            get { return this._VehicleId; }
            set { this._VehicleId = value; }
        }
        private System.String _Phone;
        public System.String Phone
        {
            get { return this._Phone; }
            set { this._Phone = value; }
        }
    }
}
