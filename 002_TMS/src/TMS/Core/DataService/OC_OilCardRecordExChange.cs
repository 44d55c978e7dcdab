/*
 * Holds one oil card exchange record as a mutable property bag, where each getter returns its
 * private field and each setter stores the value as given, with no validation. Its properties
 * match the other oil card record types except in two types: Amount is int? and CreatedDate is a
 * non-nullable DateTime. Because of that, a record whose creation date was never set reports
 * DateTime.MinValue rather than null, so a null check cannot tell whether the date was set.
 */
using System;


namespace TMS.Core.DataService
{
    public class OC_OilCardRecordExChange
    {
		private long _id;
		private string _oilcardnumber;
		private System.Nullable<System.DateTime> _buydate;
		private string _personhandling;
		private System.Nullable<decimal> _money;
		private string _chezhuname;
		private string _chezhuphone;
		/// <summary>
		/// Amount is int?, so it holds at most int.MaxValue. Assigning from the long? Amount of
		/// OC_OilCardRecord needs an explicit cast.
		/// </summary>
		private System.Nullable<int> _amount;
		private string _remark;
		private System.Nullable<int> _status;
		private string _owner;
		private string _createdby;
		/// <summary>
		/// This field is a plain DateTime, not nullable, so it defaults to DateTime.MinValue. A
		/// null from a nullable source must be resolved before it is stored, for example with ??,
		/// because .Value on null throws InvalidOperationException.
		/// </summary>
		private System.DateTime _createddate;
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
		public System.Nullable<int> Amount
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
		public System.DateTime CreatedDate
		{
			// Reading CreatedDate never yields null. To detect a record that was never given a
			// date, compare it with default(DateTime).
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
			// UpdatedDate stays nullable, unlike CreatedDate, so a record can carry a creation
			// date without any update date.
			get { return _updateddate; }
			set { _updateddate = value; }
		}

	}
}
