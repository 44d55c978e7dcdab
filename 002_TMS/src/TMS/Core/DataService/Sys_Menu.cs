using System;

namespace TMS.Core.DataService
{
    /// <summary>
    /// Sys_Menu
    /// </summary>
    public class Sys_Menu
    {

        /// <summary>
        /// Id is the numeric key, while MenuId and PMenuId are separate strings; the class never
        /// keeps Id and MenuId in step.
        /// </summary>
        private long _id;

        /// <summary>
        /// 应用
        /// </summary>
        private string _applicationid;

        /// <summary>
        /// 当前菜单
        /// </summary>
        private string _menuid;

        /// <summary>
        /// 上层菜单
        /// </summary>
        private string _pmenuid;

        /// <summary>
        /// 所属层级
        /// </summary>
        private Nullable<int> _menulevel;

        /// <summary>
        /// 编号
        /// </summary>
        private string _code;

        /// <summary>
        /// 名称
        /// </summary>
        private string _name;

        /// <summary>
        /// 链接
        /// </summary>
        private string _action;

        /// <summary>
        /// 图标
        /// </summary>
        private string _icon;

        /// <summary>
        /// 描述
        /// </summary>
        private string _description;

        /// <summary>
        /// 排序（小至大）
        /// </summary>
        private Nullable<int> _sortorder;

        /// <summary>
        /// 备注
        /// </summary>
        private string _remark;

        /// <summary>
        /// 状态
        /// </summary>
        private Nullable<int> _status;

        /// <summary>
        /// 所有者
        /// </summary>
        private string _owner;

        /// <summary>
        /// 创建人
        /// </summary>
        private string _createdby;

        /// <summary>
        /// 创建时间
        /// </summary>
        private Nullable<DateTime> _createddate;

        /// <summary>
        /// 更新人
        /// </summary>
        private string _updatedby;

        /// <summary>
        /// 更新时间
        /// </summary>
        private Nullable<DateTime> _updateddate;

        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// 应用
        /// </summary>
        public string ApplicationId
        {
            // Nothing here stops two menus from sharing a MenuId, under the same or different
            // ApplicationId, so a lookup by MenuId alone may match several entries.
            get { return this._applicationid; }
            set { this._applicationid = value; }
        }

        /// <summary>
        /// 当前菜单
        /// </summary>
        public string MenuId
        {
            get { return this._menuid; }
            set { this._menuid = value; }
        }

        /// <summary>
        /// 上层菜单
        /// </summary>
        public string PMenuId
        {
            // PMenuId holds another menu's MenuId as text; nothing checks that the target exists,
            // that it differs from MenuId, or that the chain has no loop, so a walk up the chain
            // cannot rely on any of these.
            get { return this._pmenuid; }
            set { this._pmenuid = value; }
        }

        /// <summary>
        /// 所属层级
        /// </summary>
        public Nullable<int> MenuLevel
        {
            // MenuLevel is not derived from PMenuId, so moving a menu to a new parent leaves its
            // level unchanged unless it is set as well.
            get { return this._menulevel; }
            set { this._menulevel = value; }
        }

        /// <summary>
        /// 编号
        /// </summary>
        public string Code
        {
            get { return this._code; }
            set { this._code = value; }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        /// <summary>
        /// 链接
        /// </summary>
        public string Action
        {
            get { return this._action; }
            set { this._action = value; }
        }

        /// <summary>
        /// 图标
        /// </summary>
        public string Icon
        {
            get { return this._icon; }
            set { this._icon = value; }
        }

        /// <summary>
        /// 描述
        /// </summary>
        public string Description
        {
            get { return this._description; }
            set { this._description = value; }
        }

        /// <summary>
        /// 排序（小至大）
        /// </summary>
        public Nullable<int> SortOrder
        {
            // The ascending order is not applied here; with LINQ OrderBy a null SortOrder comes
            // before any number, so 2, null, 1 sorts to null, 1, 2.
            get { return this._sortorder; }
            set { this._sortorder = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark
        {
            get { return this._remark; }
            set { this._remark = value; }
        }

        /// <summary>
        /// 状态
        /// </summary>
        public Nullable<int> Status
        {
            get { return this._status; }
            set { this._status = value; }
        }

        /// <summary>
        /// 所有者
        /// </summary>
        public string Owner
        {
            get { return this._owner; }
            set { this._owner = value; }
        }

        /// <summary>
        /// 创建人
        /// </summary>
        public string CreatedBy
        {
            get { return this._createdby; }
            set { this._createdby = value; }
        }

        /// <summary>
        /// 创建时间
        /// </summary>
        public Nullable<DateTime> CreatedDate
        {
            get { return this._createddate; }
            set { this._createddate = value; }
        }

        /// <summary>
        /// 更新人
        /// </summary>
        public string UpdatedBy
        {
            get { return this._updatedby; }
            set { this._updatedby = value; }
        }

        /// <summary>
        /// 更新时间
        /// </summary>
        public Nullable<DateTime> UpdatedDate
        {
            get { return this._updateddate; }
            set { this._updateddate = value; }
        }
    }
}
