/*
 * Holds one report query item: descriptive settings kept as plain auto-properties, and six value
 * properties, one per kind of input. Only the value properties raise PropertyChanged, so changing
 * Name, InputType or the flags after binding sends no notification.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.Prism.ViewModel;

namespace TMS.Client.Models
{
    /// <summary>
    /// 报表查询项: 变量名, 输入方式 (Text, Number, Date, Enum, Dictionary, In, Button) 和各输入方式的值;
    /// InputType 也是报表页上该项模板的资源键
    /// </summary>
    public class ReportVariable : NotificationObject
    {
        public string Name { get; set; }

        /// <summary>
        /// SQL 中 @变量 的名称
        /// </summary>
        public string Variable { get; set; }

        public string InputType { get; set; }

        public string[] InputEnum { get; set; }

        /// <summary>
        /// 值 -> 名称
        /// </summary>
        public Dictionary<string, string> InputDictionary { get; set; }

        /// <summary>
        /// Nothing in this class copies DefaultValue into any of the value properties below.
        /// </summary>
        public string DefaultValue { get; set; }

        /// <summary>
        /// The three flags are plain auto-properties and raise no change notification.
        /// </summary>
        public bool IsDisplay { get; set; }

        public bool IsEditable { get; set; }

        public bool IsRequire { get; set; }

        /// <summary>
        /// Each value setter stores the new value and raises PropertyChanged under its own property
        /// name, even when the value has not changed.
        /// </summary>
        private string _textValue;
        public string TextValue
        {
            get { return _textValue; }
            set { _textValue = value; RaisePropertyChanged("TextValue"); }
        }

        private decimal? _numberValue;
        public decimal? NumberValue
        {
            get { return _numberValue; }
            set { _numberValue = value; RaisePropertyChanged("NumberValue"); }
        }

        private DateTime? _dateTimeValue;
        public DateTime? DateTimeValue
        {
            get { return _dateTimeValue; }
            set { _dateTimeValue = value; RaisePropertyChanged("DateTimeValue"); }
        }

        private string _enumValue;
        public string EnumValue
        {
            get { return _enumValue; }
            set { _enumValue = value; RaisePropertyChanged("EnumValue"); }
        }

        private string _dictionaryValue;
        public string DictionaryValue
        {
            get { return _dictionaryValue; }
            set { _dictionaryValue = value; RaisePropertyChanged("DictionaryValue"); }
        }

        private string _inValue;
        public string InValue
        {
            get { return _inValue; }
            set { _inValue = value; RaisePropertyChanged("InValue"); }
        }
    }
}
