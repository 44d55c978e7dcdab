/*
 * Bindable model for one tracking step that pairs a scan code with a name, an alias and a status.
 * Every property setter stores the value and then raises a change notification through the
 * inherited RaisePropertyChanged, so bound views refresh. The constructor also builds a display
 * text from the code and name.
 */
using System;

namespace TMS.Client.Models
{
    public class OrderTrack : Selectable
    {
        private Nullable<int> _id;
        /// <summary>
        /// ID
        /// </summary>
        public Nullable<int> Id
        {
            get {  return _id; }
            // The notification is raised on every assignment, even when the new value equals the
            // old one.
            set { _id = value; RaisePropertyChanged("Id"); }
        }

        private string _code;
        /// <summary>
        /// 扫描代码
        /// </summary>
        public string Code
        {
            get { return _code; }
            set { _code = value; RaisePropertyChanged("Code"); }
        }

        private string _name;
        /// <summary>
        /// 轨迹名称
        /// </summary>
        public string Name
        {
            get {  return _name; }
            set { _name = value; RaisePropertyChanged("Name"); }
        }

        private string _alias;
        /// <summary>
        /// 轨迹别名
        /// </summary>
        public string Alias
        {
            get { return _alias; }
            set { _alias = value; RaisePropertyChanged("Alias"); }
        }

        private Nullable<int> trackingStatus;
        /// <summary>
        /// 轨迹状态
        /// </summary>
        public Nullable<int> TrackingStatus
        {
            get { return trackingStatus;  }
            set { trackingStatus = value; RaisePropertyChanged("TrackingStatus"); }
        }

        private string _Msg;
        public string Msg
        {
            get { return _Msg; }
            set { _Msg = value; RaisePropertyChanged("Msg"); }
        }

        public OrderTrack( Nullable<int> id,  string code,  string name,  string alias,  Nullable<int> trackingStatus)
        {
            this.Id = id;
            this.Code = code;
            this.Name = name;
            this.Alias = alias;
            this.TrackingStatus = trackingStatus;
            // Msg is built once, after Code and Name are set, so code "A1" and name "Picked" give
            // "A1(Picked)". A null part adds nothing, so a null name gives "A1()". Later changes
            // to Code or Name do not rebuild it.
            this.Msg = Code + "(" + Name + ")";

         
        }
    }
}
