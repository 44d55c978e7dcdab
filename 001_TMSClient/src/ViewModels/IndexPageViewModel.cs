/*
 * Backs a simple start page with two commands. Query loads client, waybill, transfer, date, weight
 * and status columns from the t_order table into DataTable and reports its column and row counts
 * in a message box. SelectClient opens the client selection window as a modal dialog. Errors from
 * either command are shown as messages instead of being thrown.
 */
using System;
using System.Data;
using System.Windows;
using TMS.Client.Utils;
using TMS.Client.Views.WIN;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using TMS.Client.Models;

namespace TMS.Client.ViewModels
{
    public class IndexPageViewModel : NotificationObject 
    {
        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand SelectClientCommand { get; private set; }
        public DelegateCommand<object> CallCommand3 { get; private set; }
        public IndexPageViewModel()
        {
            this.QueryCommand = new DelegateCommand(Query);
            this.SelectClientCommand = new DelegateCommand(SelectClient);
        }

        private string _serviceProvider;
        public string ServiceProvider
        {
            get { return _serviceProvider; }
            set
            {
                this._serviceProvider = value;
                this.RaisePropertyChanged("ServiceProvider");
            }
        }
        private string _expressModel;
        public string ExpressModel
        {
            get { return _expressModel; }
            set
            {
                this._expressModel = value;
                this.RaisePropertyChanged("ExpressModel");
            }
        }

        private DataTable _dataTable;
        public DataTable DataTable
        {
            get { return _dataTable; }
            set
            {
                this._dataTable = value;
                this.RaisePropertyChanged("DataTable");
            }
        }
        /// <summary>
        /// No where clause is used, so every order row is read; an exception from the request shows
        /// its own text in place of the count message.
        /// </summary>
        public void Query()
        {
            try
            {
                this.DataTable = DataRequest.Query("Select t.client_id,t.waybill_num,t.transfer_num,t.create_date,t.weight,t.status from t_order t");
                MessageBox.Show("查询结果 列数：" + this.DataTable.Columns.Count.ToString() + "\t行数：" + this.DataTable.Rows.Count.ToString());
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message);
            }
        }
        /// <summary>
        /// The dialog's result is not read, so closing it changes nothing here; errors from
        /// creating or showing the window are caught and shown.
        /// </summary>
        public void SelectClient()
        {
            try
            {
                var test = new ClientSelectWindow();
                test.ShowDialog();
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message);
            }
        }

    }
}
