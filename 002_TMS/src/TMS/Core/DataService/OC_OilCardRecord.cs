/*
 * Holds one oil card record as a mutable set of properties, each of which only reads or writes its
 * own private field, with no checks, conversion or side effects. No field depends on another, so
 * setting one never changes the rest and no value is computed. Reference and nullable fields start
 * as null, so an unset date, amount or status reads as null rather than zero. Only Id, a plain
 * long, starts at 0.
 */
using System;


namespace TMS.Core.DataService
{
    public class OC_OilCardRecord
    {
		/// <summary>
		/// Id is the one non-nullable numeric field, so a new instance reports 0 here until a value
		/// is assigned.
		/// </summary>
		private long _id;
		private string _oilcardnumber;
		private System.Nullable<System.DateTime> _buydate;
		private string _personhandling;
		/// <summary>
		/// Money is decimal?, so amounts such as 0.10 are stored exactly, and null stays distinct
		/// from 0.
		/// </summary>
		private System.Nullable<decimal> _money;
		private string _chezhuname;
		private string _chezhuphone;
		/// <summary>
		/// Amount is long? here, while the in-stock and exchange records use int?. Copying a value
		/// above int.MaxValue into those types needs an explicit cast and will not fit.
		/// </summary>
		private System.Nullable<long> _amount;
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
		/// OilCardNumber
		/// </summary>
		public string OilCardNumber
		{
			// The card number is a plain string with no format or length check, so null and empty
			// text are both accepted.
			get { return _oilcardnumber; }
			set { _oilcardnumber = value; }
		}

		/// <summary>
		/// BuyDate
		/// </summary>
		public System.Nullable<System.DateTime> BuyDate
		{
			get { return _buydate; }
			set { _buydate = value; }
		}

		/// <summary>
		/// Personhandling
		/// </summary>
		public string Personhandling
		{
			get { return _personhandling; }
			set { _personhandling = value; }
		}

		/// <summary>
		/// Money
		/// </summary>
		public System.Nullable<decimal> Money
		{
			get { return _money; }
			set { _money = value; }
		}

		/// <summary>
		/// CheZhuName
		/// </summary>
		public string CheZhuName
		{
			get { return _chezhuname; }
			set { _chezhuname = value; }
		}

		/// <summary>
		/// ChezhuPhone
		/// </summary>
		public string ChezhuPhone
		{
			get { return _chezhuphone; }
			set { _chezhuphone = value; }
		}

		/// <summary>
		/// Amount
		/// </summary>
		public System.Nullable<long> Amount
		{
			get { return _amount; }
			set { _amount = value; }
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
			// Status is a bare int? with no range check, so any integer or null is stored as
			// given.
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
			// Nothing here stamps the current time; UpdatedDate, like CreatedDate, only changes
			// when a caller assigns it.
			get { return _updateddate; }
			set { _updateddate = value; }
		}

	}
}
