using System;

namespace TMS.Core.DataService
{
    /// <summary>
	/// Model object of the T_Sys_Log.
	/// </summary>
	public class Sys_Log
	{
		#region Private variables
        /// <summary>
		/// Id
		/// </summary>
		private long _id;

		/// <summary>
		/// Date
		/// </summary>
		private Nullable<DateTime> _date;

		/// <summary>
		/// Thread
		/// </summary>
		private string _thread;

		/// <summary>
		/// Level
		/// </summary>
		private string _level;

		/// <summary>
		/// Logger
		/// </summary>
		private string _logger;

		/// <summary>
		/// Message
		/// </summary>
		private string _message;

		/// <summary>
		/// Exception
		/// </summary>
		private string _exception;
        /// <summary>
        /// Id
        /// </summary>
        public long Id
        {
            // Only Id is non-nullable and it reads 0 until assigned; every other value in this
            // class may be null.
            get { return this._id; }
            set { this._id = value; }
        }

		/// <summary>
		/// Date
		/// </summary>
		public Nullable<DateTime> Date
		{
			// Date is separate from CreatedDate below; the class never copies one into the other,
			// so both must be set if both are wanted.
			get{return this._date;}
			set{this._date = value;}
		}

		/// <summary>
		/// Thread
		/// </summary>
		public string Thread
		{
			get{return this._thread;}
			set{this._thread = value;}
		}

		/// <summary>
		/// Level
		/// </summary>
		public string Level
		{
			// Level is free text, not the nullable int used by Sys_ErrorLog, so any string is
			// accepted and sorting by it is textual, which puts "10" before "9".
			get{return this._level;}
			set{this._level = value;}
		}

		/// <summary>
		/// Logger
		/// </summary>
		public string Logger
		{
			get{return this._logger;}
			set{this._logger = value;}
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
		/// Exception
		/// </summary>
		public string Exception
		{
			// Exception is a string, not an exception object, so whatever text the caller supplies
			// is kept as is and cannot be rethrown.
			get{return this._exception;}
			set{this._exception = value;}
		}
		#endregion
        #region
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
        /// Remark
        /// </summary>
        public string Remark
        {
            // The remark, status, owner and audit fields sit in a second block but behave like
            // those above: plain stored values with no defaults.
            get { return this._remark; }
            set { this._remark = value; }
        }

        /// <summary>
        /// Status
        /// </summary>
        public Nullable<int> Status
        {
            get { return this._status; }
            set { this._status = value; }
        }

        /// <summary>
        /// Owner
        /// </summary>
        public string Owner
        {
            get { return this._owner; }
            set { this._owner = value; }
        }

        /// <summary>
        /// CreatedBy
        /// </summary>
        public string CreatedBy
        {
            get { return this._createdby; }
            set { this._createdby = value; }
        }

        /// <summary>
        /// CreatedDate
        /// </summary>
        public Nullable<DateTime> CreatedDate
        {
            get { return this._createddate; }
            set { this._createddate = value; }
        }

        /// <summary>
        /// UpdatedBy
        /// </summary>
        public string UpdatedBy
        {
            get { return this._updatedby; }
            set { this._updatedby = value; }
        }

        /// <summary>
        /// UpdatedDate
        /// </summary>
        public Nullable<DateTime> UpdatedDate
        {
            get { return this._updateddate; }
            set { this._updateddate = value; }
        }
        #endregion
    }
}
