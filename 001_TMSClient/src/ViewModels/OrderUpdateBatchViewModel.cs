/*
 * Backs a dialog that applies one field value to a batch of orders named by a list of numbers.
 * Field selects which of Value1 to Value4 is sent, and NumberType and Numbers say which orders.
 * Save validates these and posts them in one request; on success it sets DialogResult to true,
 * which closes the dialog. SelectNetwork fills Value3 from a picker window, and Cancel closes the
 * dialog without a result.
 */
using System;
using System.Windows;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using TMS.Client.Utils;
using TMS.Client.Views.WIN;

namespace TMS.Client.ViewModels
{
    public class OrderUpdateBatchViewModel : NotificationObject
    {
        public DelegateCommand<Window> SaveCommand { get; set; }
        public DelegateCommand<Window> CancelCommand { get; set; }
        public DelegateCommand SelectNetworkCommand { get; private set; }
        private string _numbers;
        public string Numbers
        {
            get { return _numbers; }
            set
            {
                _numbers = value;
                this.RaisePropertyChanged("Numbers");
            }
        }
        private int _numberType;
        public int NumberType
        {
            get { return _numberType; }
            set
            {
                _numberType = value;
                this.RaisePropertyChanged("NumberType");
            }
        }
        private int _field;
        public int Field
        {
            get { return _field; }
            set
            {
                _field = value;
                this.RaisePropertyChanged("Field");
            }
        }
        private int? _value1;
        public int? Value1
        {
            get { return _value1; }
            set
            {
                _value1 = value;
                this.RaisePropertyChanged("Value1");
            }
        }
        private int? _value2;
        public int? Value2
        {
            get { return _value2; }
            set
            {
                _value2 = value;
                this.RaisePropertyChanged("Value2");
            }
        }
        private string _value3;
        public string Value3
        {
            get { return _value3; }
            set
            {
                _value3 = value;
                this.RaisePropertyChanged("Value3");
            }
        }
        private string _value4;
        public string Value4
        {
            get { return _value4; }
            set
            {
                _value4 = value;
                this.RaisePropertyChanged("Value4");
            }
        }

        public OrderUpdateBatchViewModel()
        {
            SaveCommand = new DelegateCommand<Window>(Save);
            CancelCommand = new DelegateCommand<Window>(Cancel);
            SelectNetworkCommand = new DelegateCommand(SelectNetwork);

        }

        public void Save(Window win)
        {
            try
            {
                object value = null;
                // Field 1 to 4 picks the matching Value property. Any other Field leaves value
                // null, which the check below reports as a missing value.
                if (Field == 1)
                {
                    value = Value1;
                }
                else if (Field == 2)
                {
                    value = Value2;
                }
                else if (Field == 3)
                {
                    value = Value3;
                }
                else if (Field == 4)
                {
                    value = Value4;
                }

                // Numbers is trimmed before the check, so a box holding only spaces or line breaks
                // counts as empty.
                var map = new
                {
                    numberType = NumberType,
                    numbers = Numbers?.Trim(), //去掉首尾的回车
                    field = Field,
                    value = value
                };
                if (string.IsNullOrWhiteSpace(map.numbers))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Number"));
                    return;
                }
                if (map.value == null)
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Value"));
                    return;
                }
                // Value3 and Value4 are strings, so blank text is rejected as well. Value1 and
                // Value2 only need to be non-null.
                if (map.value is string && string.IsNullOrWhiteSpace(map.value as string))
                {
                    MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Value"));
                    return;
                }
                string json = JsonConvert.SerializeObject(map);

                var res = DataRequest.Post<string>("/order/update/batch", json, 60000, true);
                if (res.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.RunSuccess"));
                    // Setting DialogResult on a window opened with ShowDialog closes it and
                    // returns true to the caller.
                    win.DialogResult = true;
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.RunFailed") + " " + res.Message);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void SelectNetwork()
        {
            TrackNetworkSelectWindow win = new TrackNetworkSelectWindow();
            bool? isOk = win.ShowDialog();
            // Value3 changes only when the picker returns true.
            if (isOk == true)
            {
                Value3 = (win.DataContext as TrackNetworkSelectWindowViewModel).Result;
            }
        }

        public void Cancel(Window win)
        {
            // Closing without setting DialogResult makes ShowDialog return false to the caller.
            win.Close();
        }
    }
}
