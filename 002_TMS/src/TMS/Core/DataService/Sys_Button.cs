using System;

namespace TMS.Core.DataService
{
    ///////////
    //按钮
    //////////
    /// <summary>
    /// 按钮
    ///Table:Sys_Button
    ///Code Date [2018/8/30]
    /// </summary>
    public class Sys_Button
    {     
        /// <summary>
        /// One button row. All members are plain fields, so a new instance holds Id 0 and null
        /// everywhere else. No setter checks or normalises input.
        /// </summary>
        private long _id;
        /// <summary>
        /// MenuId and ButtonId are strings while Id is a long. Nothing here ties MenuId to a menu
        /// row or ButtonId to Id.
        /// </summary>
        private string _menuid;
        private string _buttonid;
        /// <summary>
        /// Only lowercase class is a C# keyword, so the property name Class needs no @ escape.
        /// </summary>
        private string _class;
        private string _code;
        private string _name;
        private string _action;
        private string _icon;
        private string _description;
        /// <summary>
        /// SortOrder may be null. LINQ OrderBy uses Comparer&lt;int?&gt;.Default, which places null
        /// before every value, so SortOrder values null, 2, 1 come out as null, 1, 2.
        /// </summary>
        private Nullable<int> _sortorder;
        private string _remark;
        /// <summary>
        /// Status accepts any int or null. No set of allowed codes is checked here.
        /// </summary>
        private Nullable<int> _status;
        private string _owner;
        private string _createdby;
        /// <summary>
        /// Dates are kept as given, DateTime.Kind included.
        /// </summary>
        private Nullable<System.DateTime> _createddate;
        private string _updatedby;
        private Nullable<System.DateTime> _updateddate;
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>       
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string MenuId
        {
            get { return _menuid; }
            set { _menuid = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string ButtonId
        {
            get { return _buttonid; }
            set { _buttonid = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string Class
        {
            get { return _class; }
            set { _class = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string Action
        {
            get { return _action; }
            set { _action = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string Icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public Nullable<int> SortOrder
        {
            get { return _sortorder; }
            set { _sortorder = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public Nullable<int> Status
        {
            get { return _status; }
            set { _status = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string CreatedBy
        {
            get { return _createdby; }
            set { _createdby = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public Nullable<System.DateTime> CreatedDate
        {
            get { return _createddate; }
            set { _createddate = value; }
        }
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>       
        public string UpdatedBy
        {
            get { return _updatedby; }
            set { _updatedby = value; }
        }
        /// <summary>
        /// Desc:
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
