/*
 * Backs a multi-select dialog over the connected tracking-network table. OK collects the Name of
 * every row whose IsSelected column is true, skipping the localized "None" entry. It joins the
 * names with commas into Result and closes the window with DialogResult true. Cancel closes it
 * with false. The caller reads Result after ShowDialog returns.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using TMS.Client.Data;
using TMS.Client.Utils;
using TMS.Client.Views.WIN;

namespace TMS.Client.ViewModels
{
    public class TrackNetworkSelectWindowViewModel : NotificationObject
    {
        public DelegateCommand<System.Windows.Window> OKCommand { get; private set; }
        public DelegateCommand<System.Windows.Window> CancelCommand { get; private set; }
        public Dictionary<string, object> Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
                RaisePropertyChanged("Data");
            }
        }
        private Dictionary<string, object> _data = new Dictionary<string, object>();
        

        public TrackNetworkSelectWindowViewModel()
        {
            OKCommand = new DelegateCommand<System.Windows.Window>(OK);
            CancelCommand = new DelegateCommand<System.Windows.Window>(Cancel);           
            DynamicDataProvider dataProvider = new DynamicDataProvider();
            // Loaded once per dialog instance, so checkbox state starts fresh each time.
            DataTable = dataProvider.ConnectedTrackNetwrok;
            
        }
        public System.Windows.Window Win { get; set; }
        public void OK(System.Windows.Window window)
        {
            // Boolean.Parse needs every IsSelected value to read "True" or "False". A DBNull gives
            // an empty string, and Parse throws on it.
            var rowArray = DataTable.AsEnumerable().Where(i => Boolean.Parse(i["IsSelected"].ToString())).ToList();

            if (rowArray != null)
            {
                List<string> list = new List<string>();
                foreach (var row in rowArray)
                {
                    // Drops the placeholder row so that choosing only "None" yields an empty
                    // Result.
                    if (row["Name"].ToString() != TMS.Client.Utils.Language.Get("Lang.None"))
                    {
                        list.Add(row["Name"].ToString());
                    }
                }
                // For example, rows "A" and "B" checked gives "A,B"; no rows checked gives "".
                Result = String.Join(",", list);
                // With a null window, Result is still set, but no dialog is closed.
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
        public void Cancel(System.Windows.Window window)
        {
            if (window != null)
            {
                window.DialogResult = false;
                window.Close();
            }
        }
        DataTable _dataTable;
        public DataTable DataTable
        {
            get
            {
                return _dataTable;
            }
            set
            {
                _dataTable = value;
                RaisePropertyChanged("DataTable");
            }
        }
        DataRow _row;
        public DataRow Row
        {
            get
            {
                return _row;
            }
            set
            {
                _row = value;
                RaisePropertyChanged("Row");
            }
        }
        string _result;
        public string Result
        {
            get
            {
                return _result;
            }
            set
            {
                _result = value;
                RaisePropertyChanged("Result");
            }
        }
    }
}
