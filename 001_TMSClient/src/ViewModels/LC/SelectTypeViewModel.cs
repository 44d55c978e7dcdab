/*
 * Backs a dialog for picking service types of one service provider. Query loads that provider's
 * rows from t_service_type into DataTable, and the user ticks rows through their IsSelected
 * column. OK turns the ticked rows into comma-separated NAME and ID strings in ServiceType and
 * Result, then closes the window with DialogResult true. Cancel closes it with false.
 * ServiceProvideId must be set before Query, and Query must have run before OK, because OK reads
 * DataTable directly.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using TMS.Client.Utils;
using TMS.Client.Views;
using TMS.Client.Models;
using TMS.Client.Models.Settings;

namespace TMS.Client.ViewModels.LC
{
    public class SelectTypeViewModel : NotificationObject
    {
        /// <summary>
        /// OK
        /// </summary>
        public DelegateCommand<Window> OKCommand { get; private set; }

        /// <summary>
        /// Cancel
        /// </summary>
        public DelegateCommand<Window> CancelCommand { get; private set; }
        /// <summary>
        /// Query
        /// </summary>
        public DelegateCommand QueryCommand { get; private set; }
        /// <summary>
        /// Window
        /// </summary>
        public Window Win { get; set; }

        private DataTable _dataTable;
        public DataTable DataTable
        {
            get { return _dataTable; }
            set { _dataTable = value; RaisePropertyChanged("DataTable"); }
        }
        private DataRow _row;

        public DataRow Row
        {
            get { return _row; }
            set { _row = value; RaisePropertyChanged("Row"); }
        }

        private string _serviceType;

        public string ServiceType
        {
            get { return _serviceType; }
            set { _serviceType = value; RaisePropertyChanged("ServiceType"); }
        }
        private string _result;

        public string Result
        {
            get { return _result; }
            set { _result = value; RaisePropertyChanged("Result"); }
        }

        private Dictionary<string, object> _data = new Dictionary<string, object>();
        public Dictionary<string, object> Data
        {
            get { return _data; }
            set { _data = value; RaisePropertyChanged("Data"); }
        }

        private int? _serviceTypeId;

        public int? ServiceTypeId
        {
            get { return _serviceTypeId; }
            set { _serviceTypeId = value; RaisePropertyChanged("ServiceTypeId"); }
        }
        private int? _serviceProvideId;

        public int? ServiceProvideId
        {
            get { return _serviceProvideId; }
            set { _serviceProvideId = value; RaisePropertyChanged("ServiceProvideId"); }
        }



        public SelectTypeViewModel()
        {


            this.OKCommand = new DelegateCommand<Window>(this.OK);
            this.CancelCommand = new DelegateCommand<Window>(this.Cancel);
            this.QueryCommand = new DelegateCommand(this.Query);

        }
        public void Query()
        {
            // Does nothing while ServiceProvideId is null. A null result from DataRequest.Query
            // leaves the previously loaded DataTable in place.
            if (ServiceProvideId.HasValue)
            {
                string sql = string.Format(@"select * from t_service_type t where t.service_provider_id={0}", ServiceProvideId);
                var res = DataRequest.Query(sql, DataColumnUtils.IsSelectedDefaultFalse);
                if (res != null)
                {
                    DataTable = res;
                }
            }
        }
        public void OK(Window window)
        {
            // Each row's IsSelected value is turned into text and parsed with bool.Parse, so only
            // values reading True or False, in any case, are accepted.
            var list = DataTable.AsEnumerable().Where(i => bool.Parse(i["IsSelected"].ToString())).ToList();
            if (list != null)
            {
                List<string> name = new List<string>();
                List<string> id = new List<string>();
                foreach (var l in list)
                {
                    name.Add(l["NAME"].ToString());
                    id.Add(l["ID"].ToString());
                }
                // Names and ids are joined in the same row order, so their positions match. For
                // example, ticked rows (1, Air) and (3, Sea) give ServiceType "Air,Sea" and Result
                // "1,3".
                ServiceType = String.Join(",", name);
                Result = String.Join(",", id);
                // The window argument may be null. In that case the strings are still set but
                // nothing is closed.
                if (window != null)
                {
                    window.DialogResult = true;
                    window.Close();
                }
            }
            else
            {
                MessageBox.Show(Language.Get("Lang.PleaseCheckTheSata"));
            }

        }
        /// <summary>
        /// Sets DialogResult to false so a ShowDialog caller sees the dialog as cancelled.
        /// ServiceType and Result are left as they were.
        /// </summary>
        public void Cancel(Window window)
        {
            if (window != null)
            {
                window.DialogResult = false;
                window.Close();

            }
        }
    }
}
