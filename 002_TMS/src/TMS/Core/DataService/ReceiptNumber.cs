/*
 * Holds one record that pairs a Number with a BillType, plus status, owner and audit fields. Each
 * property only stores and returns its own field. Nothing here issues, increments or checks the
 * uniqueness of Number, so two instances can hold the same value.
 */
using System;


namespace TMS.Core.DataService
{
    public class ReceiptNumber
    {
		private long _id;
		/// <summary>
		/// Number is long?, so null stays distinct from 0. Check HasValue before reading .Value,
		/// because .Value on null throws InvalidOperationException.
		/// </summary>
		private System.Nullable<long> _number;
		/// <summary>
		/// BillType is a bare int? with no range check, so any integer or null is accepted.
		/// </summary>
		private System.Nullable<int> _billtype;
		private string _remark;
		private System.Nullable<int> _status;
		private string _owner;
		private string _createdby;
		private System.Nullable<System.DateTime> _createddate;
		private string _updatedby;
		private System.Nullable<System.DateTime> _updateddate;


		/// <summary>
		/// Id
		/// </summary>
		public long Id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// Number
		/// </summary>
		public System.Nullable<long> Number
		{
			get { return _number; }
			set { _number = value; }
		}

		/// <summary>
		/// BillType
		/// </summary>
		public System.Nullable<int> BillType
		{
			get { return _billtype; }
			set { _billtype = value; }
		}

		/// <summary>
		/// Remark
		/// </summary>
		public string Remark
		{
			get { return _remark; }
			set { _remark = value; }
		}

		/// <summary>
		/// Status
		/// </summary>
		public System.Nullable<int> Status
		{
			// Status is likewise unchecked.
			get { return _status; }
			set { _status = value; }
		}

		/// <summary>
		/// Owner
		/// </summary>
		public string Owner
		{
			get { return _owner; }
			set { _owner = value; }
		}

		/// <summary>
		/// CreatedBy
		/// </summary>
		public string CreatedBy
		{
			get { return _createdby; }
			set { _createdby = value; }
		}

		/// <summary>
		/// CreatedDate
		/// </summary>
		public System.Nullable<System.DateTime> CreatedDate
		{
			// CreatedDate and UpdatedDate are both nullable and are never set automatically.
			get { return _createddate; }
			set { _createddate = value; }
		}

		/// <summary>
		/// UpdatedBy
		/// </summary>
		public string UpdatedBy
		{
			get { return _updatedby; }
			set { _updatedby = value; }
		}

		/// <summary>
		/// UpdatedDate
		/// </summary>
		public System.Nullable<System.DateTime> UpdatedDate
		{
			get { return _updateddate; }
			set { _updateddate = value; }
		}

	}
}
