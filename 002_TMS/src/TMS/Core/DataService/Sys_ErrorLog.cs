using System;

namespace TMS.Core.DataService
{
    /// <summary>
    /// Flat error record: every property wraps a plain field, so any value, including null or an
    /// empty string, is stored exactly as given and nothing is checked or derived on set.
    /// </summary>
    public class Sys_ErrorLog
    {
		/// <summary>
		/// Id
		/// </summary>
		private long _id;

		/// <summary>
		/// Date
		/// </summary>
		private Nullable<DateTime> _date;

		/// <summary>
		/// Type
		/// </summary>
		private string _type;

		/// <summary>
		/// Level
		/// </summary>
		private Nullable<int> _level;

		/// <summary>
		/// Source
		/// </summary>
		private string _source;

		/// <summary>
		/// Code
		/// </summary>
		private string _code;

		/// <summary>
		/// Message
		/// </summary>
		private string _message;

		/// <summary>
		/// Description
		/// </summary>
		private string _description;

		/// <summary>
		/// Remark
		/// </summary>
		private string _remark;

		/// <summary>
		/// Status
		/// </summary>
		private Nullable<int> _status;

		/// <summary>
		/// Owner
		/// </summary>
		private string _owner;

		/// <summary>
		/// CreatedBy
		/// </summary>
		private string _createdby;

		/// <summary>
		/// CreatedDate
		/// </summary>
		private Nullable<DateTime> _createddate;

		/// <summary>
		/// UpdatedBy
		/// </summary>
		private string _updatedby;

		/// <summary>
		/// UpdatedDate
		/// </summary>
		private Nullable<DateTime> _updateddate;

		/// <summary>
		/// Id
		/// </summary>
		public long Id
		{
			// Id is a non-nullable long and reads 0 until assigned; unlike the other numeric
			// fields it cannot hold null.
			get{return this._id;}
			set{this._id = value;}
		}

		/// <summary>
		/// Date
		/// </summary>
		public Nullable<DateTime> Date
		{
			get{return this._date;}
			set{this._date = value;}
		}

		/// <summary>
		/// Type
		/// </summary>
		public string Type
		{
			get{return this._type;}
			set{this._type = value;}
		}

		/// <summary>
		/// Level
		/// </summary>
		public Nullable<int> Level
		{
			// Level here is a nullable int, while Sys_Log keeps its Level as a string, so values
			// cannot be copied between the two without a conversion.
			get{return this._level;}
			set{this._level = value;}
		}

		/// <summary>
		/// Source
		/// </summary>
		public string Source
		{
			get{return this._source;}
			set{this._source = value;}
		}

		/// <summary>
		/// Code
		/// </summary>
		public string Code
		{
			get{return this._code;}
			set{this._code = value;}
		}

		/// <summary>
		/// Message
		/// </summary>
		public string Message
		{
			get{return this._message;}
			set{this._message = value;}
		}

		/// <summary>
		/// Description
		/// </summary>
		public string Description
		{
			get{return this._description;}
			set{this._description = value;}
		}

		/// <summary>
		/// Remark
		/// </summary>
		public string Remark
		{
			get{return this._remark;}
			set{this._remark = value;}
		}

		/// <summary>
		/// Status
		/// </summary>
		public Nullable<int> Status
		{
			get{return this._status;}
			set{this._status = value;}
		}

		/// <summary>
		/// Owner
		/// </summary>
		public string Owner
		{
			get{return this._owner;}
			set{this._owner = value;}
		}

		/// <summary>
		/// CreatedBy
		/// </summary>
		public string CreatedBy
		{
			get{return this._createdby;}
			set{this._createdby = value;}
		}

		/// <summary>
		/// CreatedDate
		/// </summary>
		public Nullable<DateTime> CreatedDate
		{
			// CreatedDate and UpdatedDate stay null until set; nothing here fills them in or keeps
			// UpdatedDate at or after CreatedDate.
			get{return this._createddate;}
			set{this._createddate = value;}
		}

		/// <summary>
		/// UpdatedBy
		/// </summary>
		public string UpdatedBy
		{
			get{return this._updatedby;}
			set{this._updatedby = value;}
		}

		/// <summary>
		/// UpdatedDate
		/// </summary>
		public Nullable<DateTime> UpdatedDate
		{
			get{return this._updateddate;}
			set{this._updateddate = value;}
		}
    }
}
