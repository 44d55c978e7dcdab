using System;

namespace TMS.Core.DataService
{
    /// <summary>
    /// 字典管理
    ///Table:Sys_Dictionary
    ///Code Date [2014/10/9]
    /// </summary>
    public class Sys_Dictionary
    {
        /// <summary>
        /// One lookup entry. Each row carries its list's DictType, DictCode and DictName beside its
        /// own ItemCode and ItemName, so the list fields repeat on every item of the list, and
        /// nothing here keeps those copies the same.
        /// </summary>
        private long _id;
        private string _dicttype;
        private string _dictcode;
        private string _dictname;
        /// <summary>
        /// This class does not check that ItemCode is unique within a DictCode, so duplicates are
        /// stored as given.
        /// </summary>
        private string _itemcode;
        private string _itemname;
        private string _remark;
        /// <summary>
        /// Status accepts any int or null. Reading .Value while it is null throws
        /// InvalidOperationException.
        /// </summary>
        private Nullable<int> _status;
        private string _owner;
        private string _createdby;
        /// <summary>
        /// Dates keep DateTime.Kind as assigned. No conversion happens here.
        /// </summary>
        private Nullable<System.DateTime> _createddate;
        private string _updatedby;
        private Nullable<System.DateTime> _updateddate;
        /// <summary>
        /// Desc:自动递增ID
        /// Default:
        /// Nullable:False
        /// </summary>       
        public long Id
        {
            // Id is a long, so it reads 0 before the row has been given one.
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Desc:字典明细类型
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string DictType
        {
            get { return _dicttype; }
            set { _dicttype = value; }
        }
        /// <summary>
        /// Desc:字典序号
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string DictCode
        {
            get { return _dictcode; }
            set { _dictcode = value; }
        }
        /// <summary>
        /// Desc:字典名称
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string DictName
        {
            get { return _dictname; }
            set { _dictname = value; }
        }
        /// <summary>
        /// Desc:编码
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string ItemCode
        {
            get { return _itemcode; }
            set { _itemcode = value; }
        }
        /// <summary>
        /// Desc:名称
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string ItemName
        {
            get { return _itemname; }
            set { _itemname = value; }
        }
        /// <summary>
        /// Desc:备注
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        /// <summary>
        /// Desc:状态
        /// Default:
        /// Nullable:True
        /// </summary>       
        public Nullable<int> Status
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// Desc:所属机构
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }
        /// <summary>
        /// Desc:创建人
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string CreatedBy
        {
            get { return _createdby; }
            set { _createdby = value; }
        }
        /// <summary>
        /// Desc:创建时间
        /// Default:
        /// Nullable:True
        /// </summary>       
        public Nullable<System.DateTime> CreatedDate
        {
            get { return _createddate; }
            set { _createddate = value; }
        }
        /// <summary>
        /// Desc:修改人
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string UpdatedBy
        {
            get { return _updatedby; }
            set { _updatedby = value; }
        }
        /// <summary>
        /// Desc:修改时间
        /// Default:
        /// Nullable:True
        /// </summary>       
        public Nullable<System.DateTime> UpdatedDate
        {
            get { return _updateddate; }
            set { _updateddate = value; }
        }
    }
}
