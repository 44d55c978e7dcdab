/*
 * Holds one entry with Title, Content and Author, plus status, owner and audit fields, as
 * properties that each read or write one private field. It has two separate creation timestamps,
 * CreateTime and CreateDate. Nothing here keeps the two equal, so setting one leaves the other
 * unchanged.
 */
using System;


namespace TMS.Core.DataService
{
    public class SecuritySystem
    {
		private long _id;
		private string _title;
		/// <summary>
		/// Content is a plain string with no length limit in this class, and null is accepted.
		/// </summary>
		private string _content;
		/// <summary>
		/// CreateTime is stored apart from CreateDate, so the two can differ, or one can be null
		/// while the other is set.
		/// </summary>
		private System.Nullable<System.DateTime> _createtime;
		private string _author;
		private string _remark;
		private System.Nullable<int> _status;
		private string _owner;
		/// <summary>
		/// The audit fields use the shorter CreateBy/CreateDate and UpdateBy/UpdateDate spelling,
		/// as on Peccancy, rather than CreatedBy/UpdatedBy.
		/// </summary>
		private string _createby;
		private System.Nullable<System.DateTime> _createdate;
		private string _updateby;
		private System.Nullable<System.DateTime> _updatedate;


		/// <summary>
		/// Id
		/// </summary>
		public long Id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// Title
		/// </summary>
		public string Title
		{
			get { return _title; }
			set { _title = value; }
		}

		/// <summary>
		/// Content
		/// </summary>
		public string Content
		{
			get { return _content; }
			set { _content = value; }
		}

		/// <summary>
		/// CreateTime
		/// </summary>
		public System.Nullable<System.DateTime> CreateTime
		{
			get { return _createtime; }
			set { _createtime = value; }
		}

		/// <summary>
		/// Author
		/// </summary>
		public string Author
		{
			get { return _author; }
			set { _author = value; }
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
			// Status is a bare int? with no range check.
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
		/// CreateBy
		/// </summary>
		public string CreateBy
		{
			get { return _createby; }
			set { _createby = value; }
		}

		/// <summary>
		/// CreateDate
		/// </summary>
		public System.Nullable<System.DateTime> CreateDate
		{
			get { return _createdate; }
			set { _createdate = value; }
		}

		/// <summary>
		/// UpdateBy
		/// </summary>
		public string UpdateBy
		{
			get { return _updateby; }
			set { _updateby = value; }
		}

		/// <summary>
		/// UpdateDate
		/// </summary>
		public System.Nullable<System.DateTime> UpdateDate
		{
			// UpdateDate changes only when a caller assigns it; nothing here records the current
			// time.
			get { return _updatedate; }
			set { _updatedate = value; }
		}

	}
}
