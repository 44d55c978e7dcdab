/*
 * Backs the dialog for editing one report variable definition: its name, the @ placeholder, its
 * input type and type-specific settings, a default value and the display, edit and required flags.
 * The constructor loads the report dictionaries (id and name) so the dialog can offer them.
 * Changing InputType clears the enum or dictionary setting that no longer applies. Save checks the
 * three mandatory fields and closes the dialog with a true result, while Cancel closes it with
 * false; the caller then reads the properties.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels
{
    public class ReportVariableViewModel : NotificationObject
    {
        /// <summary>
        ///     保存Command
        /// </summary>
        public DelegateCommand<Window> SaveCommand { get; private set; }

        /// <summary>
        ///     取消Command
        /// </summary>
        public DelegateCommand<Window> CancelCommand { get; private set; }

        /// <summary>
        ///     查询Command
        /// </summary>
        public DelegateCommand QueryCommand { get; private set; }

        public ReportVariableViewModel()
        {
            this.SaveCommand = new DelegateCommand<Window>(Save);
            this.CancelCommand = new DelegateCommand<Window>(Cancel);
            this.QueryCommand = new DelegateCommand(Query);
            // Query is called directly rather than through QueryCommand, so Dictionaries is filled
            // as part of construction.
            this.Query();

        }

        private int? _id;

        /// <summary>
        /// ID
        /// </summary>
        public int? Id
        {
            get { return _id; }
            set
            {
                this._id = value;
                this.RaisePropertyChanged("Id");
            }
        }

        private String _name;

        /// <summary>
        /// 名称
        /// </summary>
        public String Name
        {
            get { return _name; }
            set
            {
                this._name = value;
                this.RaisePropertyChanged("Name");
            }
        }

        private String _variable;

        /// <summary>
        /// 变量
        /// </summary>
        public String Variable
        {
            get { return _variable; }
            set
            {
                this._variable = value;
                this.RaisePropertyChanged("Variable");
            }
        }

        private String _inputType;

        /// <summary>
        /// 输入类型
        /// </summary>
        public String InputType
        {
            get { return _inputType; }
            set
            {
                this._inputType = value;
                this.RaisePropertyChanged("InputType");
                // IsDictionary and IsEnum are derived from InputType, so they are notified with
                // it.
                this.RaisePropertyChanged("IsDictionary");
                this.RaisePropertyChanged("IsEnum");
                // Switching type discards settings of the other kinds: moving from Enum to Text
                // sets InputEnum to null, and any type but Dictionary clears InputDictionary.
                // Setting the same type again keeps them.
                if (!IsEnum)
                {
                    InputEnum = null;
                }
                if (!IsDictionary)
                {
                    InputDictionary = null;
                }
            }
        }


        /// <summary>
        /// Rows with id and name columns from t_report_dictionary, filled by Query; a failed query
        /// leaves the previous value.
        /// </summary>
        private DataTable _dictionaries;

        /// <summary>
        /// 字典集合
        /// </summary>
        public DataTable Dictionaries
        {
            get { return _dictionaries; }
            set
            {
                this._dictionaries = value;
                this.RaisePropertyChanged("Dictionaries");
            }
        }

        private String _defaultValue;

        /// <summary>
        /// 默认值
        /// </summary>
        public String DefaultValue
        {
            get { return _defaultValue; }
            set
            {
                this._defaultValue = value;
                this.RaisePropertyChanged("DefaultValue");
            }
        }

        private String _inputDictionary;

        /// <summary>
        /// 输入数据字典
        /// </summary>
        public String InputDictionary
        {
            get { return _inputDictionary; }
            set
            {
                this._inputDictionary = value;
                this.RaisePropertyChanged("InputDictionary");
            }
        }

        private String _inputEnum;

        /// <summary>
        /// 输入列表
        /// </summary>
        public String InputEnum
        {
            get { return _inputEnum; }
            set
            {
                this._inputEnum = value;
                this.RaisePropertyChanged("InputEnum");
            }
        }

        private bool _isDisplay;

        /// <summary>
        /// 是否可见
        /// </summary>
        public bool IsDisplay
        {
            get { return _isDisplay; }
            set
            {
                this._isDisplay = value;
                this.RaisePropertyChanged("IsDisplay");
            }
        }

        private bool _isEditable;

        /// <summary>
        /// 是否可编辑
        /// </summary>
        public bool IsEditable
        {
            get { return _isEditable; }
            set
            {
                this._isEditable = value;
                this.RaisePropertyChanged("IsEditable");
            }
        }

        private bool _isRequire;

        /// <summary>
        /// 是否必填入，需要加入空值
        /// </summary>
        public bool IsRequire
        {
            get { return _isRequire; }
            set
            {
                this._isRequire = value;
                this.RaisePropertyChanged("IsRequire");
            }
        }

        private String _memo;

        /// <summary>
        /// 备注
        /// </summary>
        public String Memo
        {
            get { return _memo; }
            set
            {
                this._memo = value;
                this.RaisePropertyChanged("Memo");
            }
        }

        /// <summary>
        /// 是否数据字典
        /// </summary>
        public bool IsDictionary
        {
            // Case-sensitive exact match, so dictionary in lower case counts as neither type.
            get { return InputType != null && InputType.Equals("Dictionary"); }
        }

        /// <summary>
        /// 是否列表
        /// </summary>
        public bool IsEnum
        {
            get { return InputType != null && InputType.Equals("Enum"); }
        }

        /// <summary>
        /// 保存
        /// </summary>
        public void Save(Window window)
        {
            // Fields are checked in the order Name, Variable, InputType; the first empty one shows
            // a message and keeps the dialog open.
            if (String.IsNullOrEmpty(Name))
            {
                MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Name"));
                return;
            }
            if (String.IsNullOrEmpty(Variable))
            {
                MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.VariableName"));
                return;
            }
            if (String.IsNullOrEmpty(InputType))
            {
                MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.InputDataType"));
                return;
            }
            // Setting DialogResult on a window shown with ShowDialog closes it and returns true to
            // the caller; this method writes nothing itself.
            window.DialogResult = true;
        }

        /// <summary>
        /// 取消
        /// </summary>
        public void Cancel(Window window)
        {
            // Closes the dialog with a false result; the edited values stay in the properties for
            // the caller to ignore.
            window.DialogResult = false;
        }

        /// <summary>
        /// 查询方法（查询数据要显示）
        /// </summary>
        public void Query()
        {
            try
            {
                var sql = @"select t.id,t.name from t_report_dictionary t";
                Dictionaries = DataRequest.Query(sql);
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and swallowed, so construction still completes
                // without a dictionary list.
                MessageBox.Show(ex.Message);
            }
        }
    }
}
