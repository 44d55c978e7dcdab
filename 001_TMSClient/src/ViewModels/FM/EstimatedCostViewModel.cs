/*
 * Estimates a provider's cost for a shipment. Run looks up the cost price table path stored on the
 * chosen service type and writes it into PriceList. It then posts that path with PriceList's
 * weight, destination, city, post code, total value and dimensions to
 * /serviceProvider/calculateCost. The returned value is written back into PriceList.Price. The
 * other PriceList values must already be filled, by the bound view, before Run is called.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Windows;
using TMS.Client.Models;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels.FM
{
    /// <summary>
    /// 预估成本: 用所选服务方式的成本价表 (t_service_type.cost_price_path) 经 /serviceProvider/calculateCost 试算成本
    /// </summary>
    internal class EstimatedCostViewModel : NotificationObject
    {
        public DelegateCommand RunCommand { get; private set; }

        private int? _serviceTypeId;
        /// <summary>
        /// 服务方式
        /// </summary>
        public int? ServiceTypeId
        {
            get { return _serviceTypeId; }
            set { _serviceTypeId = value; RaisePropertyChanged("ServiceTypeId"); }
        }

        /// <summary>
        /// Created at construction so the view can bind to its members right away. Run changes it
        /// in place and never replaces it.
        /// </summary>
        private PriceList _priceList = new PriceList();
        /// <summary>
        /// 试算的重量, 尺寸, 目的地和结果 Price
        /// </summary>
        public PriceList PriceList
        {
            get { return _priceList; }
            set { _priceList = value; RaisePropertyChanged("PriceList"); }
        }

        public EstimatedCostViewModel()
        {
            RunCommand = new DelegateCommand(Run);
        }

        /// <summary>
        /// 试算
        /// </summary>
        public void Run()
        {
            if (ServiceTypeId == null)
            {
                MessageBox.Show(Language.Get("Lang.ChooseServiceType"));
                return;
            }
            try
            {
                // A null or empty path means the service type has no cost price table, and no
                // request is sent.
                string path = DataRequest.QueryOne<string>("select t.cost_price_path from t_service_type t where t.id = ?", new object[] { ServiceTypeId });
                if (string.IsNullOrEmpty(path))
                {
                    MessageBox.Show(Language.Get("Lang.NoCostPrice"));
                    return;
                }
                PriceList.Path = path;
                var data = new { path = path, weight = PriceList.Weight, des = PriceList.Des, city = PriceList.City, postCode = PriceList.PostCode, totalValue = PriceList.TotalValue, length = PriceList.Length, width = PriceList.Width, height = PriceList.Height };
                var result = DataRequest.Post<string>("/serviceProvider/calculateCost", JsonConvert.SerializeObject(data), 60000);
                if (result.Status == "success")
                {
                    // The server returns the cost as a string, which is converted to a nullable
                    // decimal before being stored.
                    PriceList.Price = Converter.Convert<decimal?>(result.Data);
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.ExcuteFailed") + " " + result.Message);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
    }
}
