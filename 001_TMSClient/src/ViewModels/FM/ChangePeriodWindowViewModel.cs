/*
 * Changes the due date of a client bill in a dialog, in one of two modes chosen by Isbool. When
 * Isbool is false, the new date is computed by adding PayDays weekdays to BillDate and posted
 * together with Memo to the bill update endpoint. When it is true, BillDate itself is posted to a
 * separate date-only endpoint. The caller fills BillId, BillDate and the other properties before
 * showing the dialog and learns the outcome from DialogResult.
 */
using System;
using System.Windows;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using TMS.Client.Utils;


namespace TMS.Client.ViewModels.FM
{
    internal class ChangePeriodWindowViewModel : NotificationObject
    {
        private bool _isbool;
        private string _visilP;
        private string _billId;
        private string _billNum;
        private DateTime? _billDate;
        private int _payDays;
        private string _memo;

        /// <summary>
        /// 保存按钮
        /// </summary>
        public DelegateCommand<Window> SaveCommand { get; private set; }

        /// <summary>
        /// 取消
        /// </summary>
        public DelegateCommand<Window> CancelCommand { get; private set; }


        /// <summary>
        /// 是否直接修改账期日期
        /// </summary>
        public bool Isbool
        {
            get
            {
                return _isbool;
            }
            set
            {
                _isbool = value;
                // Setting the mode also sets VisilP to a WPF Visibility name. Whatever is bound to
                // it is hidden when the date is edited directly and shown otherwise.
                if (_isbool)
                {
                    VisilP = "Collapsed";
                }
                else
                {
                    VisilP = "Visible";
                }

                this.RaisePropertyChanged("Isbool");
            }
        }

        /// <summary>
        /// Holds the text "Collapsed" or "Visible" as set by the Isbool setter, for binding to a
        /// Visibility.
        /// </summary>
        public string VisilP
        {
            get
            {
                return _visilP;
            }
            set
            {
                _visilP = value;
                this.RaisePropertyChanged("VisilP");
            }
        }

        /// <summary>
        /// id
        /// </summary>
        public string BillId
        {
            get
            {
                return _billId;
            }
            set
            {
                _billId = value;
                this.RaisePropertyChanged("BillId");
            }
        }

        /// <summary>
        /// 账单编号
        /// </summary>
        public string BillNum
        {
            get
            {
                return _billNum;
            }
            set
            {
                _billNum = value;
                this.RaisePropertyChanged("BillNum");
            }
        }

        /// <summary>
        /// 账期
        /// </summary>
        public DateTime? BillDate
        {
            get
            {
                return _billDate;
            }
            set
            {
                _billDate = value;
                this.RaisePropertyChanged("BillDate");
            }
        }

        /// <summary>
        /// 账期天数
        /// </summary>
        public int PayDays
        {
            get
            {
                return _payDays;
            }
            set
            {
                _payDays = value;
                this.RaisePropertyChanged("PayDays");
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string Memo
        {
            get
            {
                return _memo;
            }
            set
            {
                _memo = value;
                this.RaisePropertyChanged("Memo");
            }
        }


        public ChangePeriodWindowViewModel()
        {
            SaveCommand = new DelegateCommand<Window>(Save);

            CancelCommand = new DelegateCommand<Window>(Cancel);
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="win"></param>
        public void Save(Window win)
        {
            try
            {
                if (!Isbool)
                {
                    // In this mode the posted date is derived rather than taken as is: BillDate,
                    // converted to a non-nullable DateTime, plus PayDays weekdays as computed by
                    // DateUtils.AddWeekdays.
                    DateTime billDate = DateUtils.AddWeekdays(Converter.Convert<DateTime>(BillDate), this.PayDays);
                    var body = new
                    {
                        id = BillId,
                        billDate = billDate,
                        memo = Memo
                    };
                    // Serializes as id, billDate and memo; Memo is sent in this mode only.
                    string bodys = JsonConvert.SerializeObject(body);
                    
                    Result<object> result = DataRequest.Post<object>("/fm/clientBill/update", bodys);
                    if (result.Status == "success")
                    {
                        MessageBox.Show(Language.Get("Lang.UpdateSuccess"));
                        win.DialogResult = true;
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.UpdateFailed") + ":" + result.Message);
                        return;
                    }
                }
                else
                {
                    var body = new
                    {
                        id = BillId,
                        billDate = BillDate,
                    };

                    // Only this direct-date mode checks for a missing date. A missing date shows a
                    // localized alert, and nothing is posted.
                    if (body.billDate == null)
                    {
                        MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.Status.PaymentMethod.2"));
                        return;

                    }
                    string bodys = JsonConvert.SerializeObject(body);
                    Result<object> rs = DataRequest.Post<object>("/fm/clientBill/updateBillDate", bodys);
                    if (rs.Status == "success")
                    {
                        MessageBox.Show(Language.Get("Lang.UpdateSuccess"));
                        win.DialogResult = true;
                    }
                    else
                    {
                        MessageBox.Show(Language.Get("Lang.UpdateFailed") + ":" + rs.Message);
                        return;
                    }
                }
            }
            catch (System.Exception)
            {
                // Exceptions from serialization or the request are rethrown unchanged to the
                // command's caller, so no message box is shown for them here.
                throw;
            }
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="win"></param>
        public void Cancel(Window win)
        {
            // Setting DialogResult to false closes a window shown with ShowDialog and reports
            // cancellation to the caller.
            win.DialogResult = false;
        }



    }
}
