using System;

namespace TMS.Core.DataService
{
    //appfeedback
    /// <summary>
    /// 建议反馈
    ///Table:Sys_AdviceFeedback
    ///Code Date [2018/7/30]
    /// </summary>
    public  class Sys_AdviceFeedback
    {
        /// <summary>
        /// Plain holder for one feedback row. No member validates, trims or converts, so every
        /// value reads back exactly as last assigned, null included.
        /// </summary>
        private long _id;
        private string _userId;
        private string  _userAdvice;
        private string  _remark;
        /// <summary>
        /// Status stays null until assigned and no range or code list is checked here. Reading
        /// .Value while it is null throws InvalidOperationException, so test HasValue first.
        /// </summary>
        private Nullable<int> _status;
        private string  _owner;
        private string  _createdby;
        /// <summary>
        /// CreatedDate and UpdatedDate are kept as given, DateTime.Kind included. Whether they hold
        /// local or UTC time rests with whoever assigns them.
        /// </summary>
        private Nullable<System.DateTime> _createddate;
        private string  _updatedby;
        private Nullable<System.DateTime> _updateddate;
        /// <summary>
        /// Desc:自动递增Id
        /// Default:
        /// Nullable:False
        /// </summary>
           
        public long Id
        {
            // Id is a non-nullable long, so an instance that has never been assigned one reads 0
            // rather than null.
            get{return _id;}
            set{_id=value;}
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>
           
        public string UserId
        {
            get{return _userId;}
            set{_userId=value;}
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>
           
        public string UserAdvice
        {
            get{return _userAdvice;}
            set{_userAdvice=value;}
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>
           
        public string Remark
        {
            get{return _remark;}
            set{_remark=value;}
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>
           
        public Nullable<int> Status
        {
            get{return _status;}
            set{_status=value;}
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>
           
        public string Owner
        {
            get{return _owner;}
            set{_owner=value;}
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>
           
        public string CreatedBy
        {
            get{return _createdby;}
            set{_createdby=value;}
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>
           
        public Nullable<System.DateTime> CreatedDate
        {
            get{return _createddate;}
            set{_createddate=value;}
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>
           
        public string UpdatedBy
        {
            get{return _updatedby;}
            set{_updatedby=value;}
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>
           
        public Nullable<System.DateTime> UpdatedDate
        {
            get{return _updateddate;}
            set{_updateddate=value;}
        }
    }
}
