/*
 * Backs a dialog that records a shared cost for one waybill. The constructor reads the
 * comma-separated cost.type setting from t_config into Data as a one-column list of cost type
 * names. Save checks the cost type, allocation method, amount and waybill number, then posts them
 * as JSON to /fm/cost/share. A successful post sets the window's DialogResult to true, which
 * closes a window shown with ShowDialog and returns true to its caller; CloseWindown closes it
 * without setting a result.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels.FM
{
    class CostAllocationViewModel : NotificationObject
    {
        private DataTable _data;
        // 成本类型
        private string _costType;
        // 分摊方式
        private string _apportionType;
        // 总费用
        private decimal _amount;
        // 运单编号
        private string _waybillNum;

        /// <summary>
        /// 保存
        /// </summary>
        public DelegateCommand<Window> SaveCommand { get; private set; }
        /// <summary>
        /// 关闭
        /// </summary>
        public DelegateCommand<Window> CloseCommand { get; private set; }

        public DataTable Data
        {
            get { return _data; }
            set { _data = value; RaisePropertyChanged("Data"); }
        }
        /// <summary>
        /// 成本类型
        /// </summary>
        public string CostType
        {
            get { return _costType; }
            set { _costType = value; RaisePropertyChanged("CostType"); }
        }
        /// <summary>
        /// 分摊方式
        /// </summary>
        public string ApportionType
        {
            get { return _apportionType; }
            set { _apportionType = value; RaisePropertyChanged("ApportionType"); }
        }
        /// <summary>
        /// 总费用
        /// </summary>
        public decimal Amount
        {
            get { return _amount; }
            set { _amount = value; RaisePropertyChanged("Amount"); }
        }
        /// <summary>
        /// 运单编号
        /// </summary>
        public string WaybillNum
        {
            get { return _waybillNum; }
            set { _waybillNum = value; RaisePropertyChanged("WaybillNum"); }
        }

        private string _costNo;

        /// <summary>
        /// 费用编号
        /// </summary>
        public string CostNo
        {
            get { return _costNo; }
            set { _costNo = value; RaisePropertyChanged("CostNo"); }
        }


        public CostAllocationViewModel()
        {
            // 成本类型
            string sqlQuery = string.Format(@"select t.value from t_config t where t.key='cost.type'");
            // QueryOne returns the single value column of the matching t_config row, and the code
            // below treats it as names separated by commas.
            string Value = DataRequest.QueryOne<string>(sqlQuery, null);
            // 分割成多个
            string[] ss = Value.Split(',');
            // 成本类型数据
            Data = new DataTable();
            // Each comma-separated piece becomes one row in the Name column; for example, a
            // setting of "A,B,C" gives three rows, in that order.
            Data.Columns.Add("Name", typeof(string));
            // 填充成本类型
            foreach (var reply in ss)
            {
                var row = Data.NewRow();
                row["Name"] = reply.Convert<string>();
                Data.Rows.Add(row);
            }

            // 初始化命令
            SaveCommand = new DelegateCommand<Window>(Save);
            CloseCommand = new DelegateCommand<Window>(CloseWindown);
        }
        /// <summary>
        /// 保存
        /// </summary>
        public void Save(Window win)
        {
            // The anonymous type's property names become the JSON keys costType, share, amount and
            // waybillNum sent to the server.
            var obj = new { costType = CostType, share = ApportionType, amount = Amount, waybillNum = WaybillNum };
            // 校验必填项
            if (string.IsNullOrWhiteSpace(obj.costType.Convert<string>()))
            {
                MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.CostType"));
                return;
            }
            else if (string.IsNullOrWhiteSpace(obj.share.Convert<string>()))
            {
                MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.DistributionMethod"));
                return;
            }
            else if (string.IsNullOrWhiteSpace(obj.amount.Convert<string>()))
            {
                MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.TotalAmount"));
                return;
            }
            else
            {
                // Zero and negative totals are both rejected, so only a positive amount such as
                // 0.01 gets through to the waybill check.
                if (obj.amount <= 0)
                {
                    MessageBox.Show(Language.Get("Lang.TheAmountCannotBeLessThan0"));
                    return;
                }
            }
            if (string.IsNullOrWhiteSpace(obj.waybillNum.Convert<string>()))
            {
                MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.WaybillNumber"));
                return;
            }
            try
            {
                string json = JsonConvert.SerializeObject(obj);
                // 发送Http请求,返回请求对象
                var apiReply = DataRequest.Post<int?>("/fm/cost/share", json);
                // 处理结果
                if (apiReply.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                    win.DialogResult = true;
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.SaveFailed"));
                }
            }
            catch (Exception xx)
            {
                // Errors from serialization or the request are shown as their message, and the
                // dialog stays open with its entries kept.
                MessageBox.Show(xx.Message);
            }

        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="win"></param>
        public void CloseWindown(Window win)
        {
            win.Close();
        }
    }
}
