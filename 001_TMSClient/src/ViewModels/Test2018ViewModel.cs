/*
 * Holds data for a test view: Query loads up to 99 rows of t_order into Data, and SetValue puts a
 * fixed text into WaybillNum. No command runs on construction, so Data stays null until
 * QueryCommand executes.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System.Linq;
using TMS.Client.Models;
using TMS.Client.Utils;
using System.Data;

namespace TMS.Client.ViewModels
{
    public class Test2018ViewModel:NotificationObject
    {
        public DelegateCommand QueryCommand{get;private set; }
        public DelegateCommand SetValueCommand { get; private set; }

        public Test2018ViewModel()
        {
            QueryCommand = new DelegateCommand(Query);
            SetValueCommand = new DelegateCommand(SetValue);
        }
        public void Query()
        {
            // rownum < 100 limits the result to 99 rows. The table is replaced whole, and Data's
            // setter raises the change.
            this.Data = DataRequest.Query(@"select * from t_order where rownum < 100");
        }
        public void SetValue()
        {
            WaybillNum = "JNT3058";
        }

        private string _waybillNum;
        /// <summary>
        /// The setter only stores the value and raises no change notification, unlike the other
        /// properties here.
        /// </summary>
        public string WaybillNum
        {
            get
            {
                return _waybillNum;
            }
            set
            {
               _waybillNum= value;
            }
        }
        private int? _serviceTypeId;
        /// <summary>
        /// ServiceTypeId and SelectedItem are stored with change notification; nothing in this
        /// class reads them.
        /// </summary>
        public int? ServiceTypeId
        {
            get
            {
                return _serviceTypeId;
            }
            set
            {
                _serviceTypeId = value;
                RaisePropertyChanged("ServiceTypeId");
            }
        }
        private ServiceType _selectedItem;
        public ServiceType SelectedItem
        {
            get
            {
                return _selectedItem;
            }
            set
            {
                _selectedItem = value;
                RaisePropertyChanged("SelectedItem");
            }
        }
        private DataTable _data;
        public  DataTable Data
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
    }
}
