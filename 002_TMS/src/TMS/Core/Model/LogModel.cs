/*
 * Maps one row of the Sys_Log table through NHibernate attribute mapping, exposing each column as
 * a virtual property over a private field so NHibernate can build proxies around the class.
 */
using System;
using TMS.Core.Model;
using NHibernate.Mapping.Attributes;

namespace TMS.Core.Model
{
    [ClassAttribute(Table="Sys_Log")]
    public class LogModel : BaseModel
	{
        #region 成员变量
		private long _id;
        /// <summary>
        /// Nullable so a row with no date loads as null.
        /// </summary>
        private DateTime? _date;
        private String _thread;
        private String _level;
        private String _logger;
        private String _message;
        private String _exception;
		#endregion

       
		/// <summary>
		/// The leading numbers in Id and Generator order the emitted mapping so the generator sits
		/// inside the id; identity lets the database assign the value, so Id stays 0 until the row
		/// is inserted.
		/// </summary>
		[Id(0, Name = "Id", Column = "Id")]
		[GeneratorAttribute(1,Class="identity")]
        public virtual long Id
		{
			get { return _id; }
			set { _id = value; }
		}
        [Property(Column = "Date")]
        public virtual DateTime? Date
        {
            get { return _date; }
            set { _date = value; }
        }
        [Property(Column = "Thread")]
        public virtual String Thread
        {
            get { return _thread; }
            set { _thread = value; }
        }
        [Property(Column = "Level")]
        public virtual String Level
        {
            get { return _level; }
            set { _level = value; }
        }
        [Property(Column = "Logger")]
        public virtual String Logger
        {
            get { return _logger; }
            set { _logger = value; }
        }
        [Property(Column = "Message")]
        public virtual String Message
        {
            get { return _message; }
            set { _message = value; }
        }
        [Property(Column = "Exception")]
        public virtual String Exception
        {
            get { return _exception; }
            set { _exception = value; }
        }
		
	}
}
