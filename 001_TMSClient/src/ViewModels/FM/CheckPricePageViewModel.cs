/*
 * Produces a price quote. The user picks a client in a selection dialog, then fills in the express
 * type, destination, weight and optional dimensions. The query command posts these as JSON to
 * /order/price. The server answers with a dictionary of fee items, which is kept in Fee for
 * display, and twelve of those items are added into TotalAmount. Every property raises a change
 * notification so bound controls follow. Validation problems, server refusals and thrown errors
 * are all reported in message boxes rather than passed to the caller.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Windows;
using TMS.Client.Utils;
using TMS.Client.Views.WIN;

namespace TMS.Client.ViewModels.FM
{
    /// <summary>
    /// 查价: 按客户, 快递类型, 目的地, 重量和尺寸向 /order/price 试算各项运费
    /// </summary>
    internal class CheckPricePageViewModel : NotificationObject
    {
        /// <summary>
        /// Bound to the query button. It runs Query with no parameter and no can-execute check.
        /// </summary>
        public DelegateCommand QueryCommand { get; private set; }
        public DelegateCommand ClientCommand { get; private set; }

        /// <summary>
        /// Nullable, so a quote can be requested without choosing a client; the null is sent as it
        /// is.
        /// </summary>
        private int? _clientId;
        public int? ClientId
        {
            get { return _clientId; }
            set { _clientId = value; RaisePropertyChanged("ClientId"); }
        }

        private string _clientName;
        public string ClientName
        {
            get { return _clientName; }
            set { _clientName = value; RaisePropertyChanged("ClientName"); }
        }

        private string _expressModelCode;
        /// <summary>
        /// 快递类型代码
        /// </summary>
        public string ExpressModelCode
        {
            get { return _expressModelCode; }
            set { _expressModelCode = value; RaisePropertyChanged("ExpressModelCode"); }
        }

        private string _des;
        /// <summary>
        /// 目的地
        /// </summary>
        public string Des
        {
            get { return _des; }
            set { _des = value; RaisePropertyChanged("Des"); }
        }

        private decimal? _weight;
        public decimal? Weight
        {
            get { return _weight; }
            set { _weight = value; RaisePropertyChanged("Weight"); }
        }

        private decimal? _length;
        public decimal? Length
        {
            get { return _length; }
            set { _length = value; RaisePropertyChanged("Length"); }
        }

        private decimal? _width;
        public decimal? Width
        {
            get { return _width; }
            set { _width = value; RaisePropertyChanged("Width"); }
        }

        private decimal? _height;
        public decimal? Height
        {
            get { return _height; }
            set { _height = value; RaisePropertyChanged("Height"); }
        }

        /// <summary>
        /// Keys are the fee item names returned by the server. Query reads them by exact name, so a
        /// missing key throws and is reported by Query's catch block.
        /// </summary>
        private Dictionary<string, object> _fee;
        /// <summary>
        /// 服务器返回的各项费用 (baseFee, fuelFee, customsFee ...)
        /// </summary>
        public Dictionary<string, object> Fee
        {
            get { return _fee; }
            set { _fee = value; RaisePropertyChanged("Fee"); }
        }

        private decimal? _totalAmount;
        /// <summary>
        /// 总金额
        /// </summary>
        public decimal? TotalAmount
        {
            get { return _totalAmount; }
            set { _totalAmount = value; RaisePropertyChanged("TotalAmount"); }
        }

        public CheckPricePageViewModel()
        {
            QueryCommand = new DelegateCommand(Query);
            ClientCommand = new DelegateCommand(Client);
        }

        public void Client()
        {
            // ShowDialog returns a nullable bool. Only an explicit true copies the chosen client,
            // so cancelling keeps the previous selection.
            var win = new ClientSelectWindow();
            if (win.ShowDialog() == true)
            {
                ClientId = win.ClientId;
                ClientName = win.ClientName;
            }
        }

        /// <summary>
        /// 查价
        /// </summary>
        public void Query()
        {
            // Checks run in order and stop at the first failure, so each attempt shows at most one
            // message.
            if (string.IsNullOrEmpty(ExpressModelCode))
            {
                MessageBox.Show(Language.Get("Lang.ChooseExpressCode"));
                return;
            }
            if (string.IsNullOrWhiteSpace(Des))
            {
                MessageBox.Show(Language.Get("Lang.ChooseDes"));
                return;
            }
            // Weight is the only required number. Length, Width and Height may stay null and are
            // passed through unchanged.
            if (Weight == null || Weight <= 0)
            {
                MessageBox.Show(Language.Get("Lang.WeightFormatError"));
                return;
            }
            try
            {
                var param = new OrderUpdateParam
                {
                    clientId = ClientId,
                    expressModelCode = ExpressModelCode,
                    des = Des,
                    weight = Weight,
                    length = Length,
                    width = Width,
                    height = Height
                };
                var result = DataRequest.Post<Dictionary<string, object>>("/order/price", JsonConvert.SerializeObject(param), 60000, true);
                // Any status other than "success" shows the server message, and Fee and
                // TotalAmount keep their previous values.
                if (result.Status == "success")
                {
                    // Fee is replaced before the total is computed, so if a fee key is missing the
                    // new fees still show while TotalAmount keeps its old value. The total uses
                    // lifted decimal? addition. If any one converted fee is null, the whole total
                    // is null: with baseFee 100, fuelFee 20 and one null item, the result is null,
                    // not 120.
                    Fee = result.Data;
                    // 总金额同订单的十二项费用之和 (不含折扣)
                    TotalAmount = Converter.Convert<decimal?>(Fee["baseFee"]) + Converter.Convert<decimal?>(Fee["checkFee"]) + Converter.Convert<decimal?>(Fee["customsFee"])
                        + Converter.Convert<decimal?>(Fee["tariffFee"]) + Converter.Convert<decimal?>(Fee["nonStandardFee"]) + Converter.Convert<decimal?>(Fee["fuelFee"])
                        + Converter.Convert<decimal?>(Fee["insuranceFee"]) + Converter.Convert<decimal?>(Fee["otherFee"]) + Converter.Convert<decimal?>(Fee["packFee"])
                        + Converter.Convert<decimal?>(Fee["pickFee"]) + Converter.Convert<decimal?>(Fee["remoteFee"]) + Converter.Convert<decimal?>(Fee["shipFee"]);
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.ExcuteFailed") + " " + result.Message);
                }
            }
            catch (Exception ex)
            {
                // Catches anything thrown while building, sending or reading the request,
                // including the fee conversions, and shows only its message.
                MessageBox.Show(ex.Message);
            }
        }
    }
}
