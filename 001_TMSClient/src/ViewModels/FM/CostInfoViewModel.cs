/*
 * Edits the cost lines of one order and shows a combined total. Query, keyed by OrderId, loads the
 * order's header fields into Dic, the order's t_cost rows into Data, and the service-provider bill
 * amounts for the order's waybill into ServiceProviderData, then calls ComputingCosts. AddLine and
 * DeleteLine end in ComputingCosts, and RowSelectedCommand runs it directly; it sums both tables
 * into TotalCost. Save turns the rows of Data that have a cost type into JSON objects carrying the
 * order id from Dic and posts them to /fm/cost/update. Query must therefore have loaded the
 * current order before Save runs.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels.FM
{
    class CostInfoViewModel : NotificationObject
    {
        private DataTable _data;
        private DataTable _serviceProviderData;
        /// <summary>
        /// Holds the order row loaded by Query, keyed by column name; Save reads its ID entry as
        /// the order id for every posted line.
        /// </summary>
        private Dictionary<string, object> _dic;
        // 运单编号
        private string _wayBillNumber;
        // 成本类型
        private string _costType;
        // 分摊方式
        private string _apportionType;
        // 总费用
        private decimal _amount;
        // 合计总费用
        private decimal? _totalCost;
        // 运单编号
        private string _waybillNum;
        // 订单Id
        private int? _orderId;

        /// <summary>
        /// 添加分线
        /// </summary>
        public DelegateCommand AddLineCommand { get; private set; }
        /// <summary>
        /// 删除分线
        /// </summary>
        public DelegateCommand DeleteLineCommand { get; private set; }

        /// <summary>
        /// 查询
        /// </summary>
        public DelegateCommand QueryCommand { get; private set; }
        /// <summary>
        /// 保存
        /// </summary>
        public DelegateCommand<Window> SaveCommand { get; private set; }
        /// <summary>
        /// 关闭
        /// </summary>
        public DelegateCommand<Window> CloseCommand { get; private set; }

        /// <summary>
        /// 下载模板
        /// </summary>
        public DelegateCommand DownloadTemplateCommand { get; private set; }

        /// <summary>
        /// 导入
        /// </summary>
        public DelegateCommand ImportCommand { get; private set; }

        /// <summary>
        /// 导出
        /// </summary>
        public DelegateCommand ExportCommand { get; private set; }

        public DelegateCommand RowSelectedCommand { get; private set; }

        public DataTable Data
        {
            get { return _data; }
            set { _data = value; RaisePropertyChanged("Data"); }
        }
        /// <summary>
        /// 服务商
        /// </summary>
        public DataTable ServiceProviderData
        {
            get { return _serviceProviderData; }
            set { _serviceProviderData = value; RaisePropertyChanged("ServiceProviderData"); }
        }

        public Dictionary<string, object> Dic
        {
            get { return _dic; }
            set { _dic = value; RaisePropertyChanged("Dic"); }
        }

        /// <summary>
        /// 运单编号
        /// </summary>
        public string WayBillNumber
        {
            get { return _wayBillNumber; }
            set { _wayBillNumber = value; RaisePropertyChanged("WayBillNumber"); }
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
        /// 合计总费用
        /// </summary>
        public decimal? TotalCost
        {
            get { return _totalCost; }
            set { _totalCost = value; RaisePropertyChanged("TotalCost"); }
        }
        /// <summary>
        /// 运单编号
        /// </summary>
        public string WaybillNum
        {
            get { return _waybillNum; }
            set { _waybillNum = value; RaisePropertyChanged("WaybillNum"); }
        }
        /// <summary>
        /// 订单Id
        /// </summary>
        public int? OrderId
        {
            get { return _orderId; }
            set { _orderId = value; RaisePropertyChanged("OrderId"); }
        }


        public CostInfoViewModel()
        {
            // 成本类型
            string sqlQuery = string.Format(@"select t.value from t_config t where t.key='cost.type'");
            string Value = DataRequest.QueryOne<string>(sqlQuery, null);
            // 分割成多个
            string[] ss = Value.Split(',');
            // 成本类型数据
            Data = new DataTable();
            Data.Columns.Add("Name", typeof(string));
            // 填充成本类型
            foreach (var reply in ss)
            {
                var row = Data.NewRow();
                row["Name"] = reply.Convert<string>();
                Data.Rows.Add(row);
            }
            // 成本数据
            Data = new DataTable();
            Data.Columns.Add("CostType", typeof(string));
            Data.Columns.Add("Amount", typeof(decimal));
            Data.Columns.Add("IsSelected", typeof(bool));


            // 服务商数据
            ServiceProviderData = new DataTable();
            ServiceProviderData.Columns.Add("ServiceProviderName", typeof(string));
            ServiceProviderData.Columns.Add("ServiceProviderAmount", typeof(decimal));
            ServiceProviderData.Columns.Add("IsSelected", typeof(bool));

            // 初始化命令
            QueryCommand = new DelegateCommand(Query);
            SaveCommand = new DelegateCommand<Window>(Save);
            CloseCommand = new DelegateCommand<Window>(CloseWindown);
            AddLineCommand = new DelegateCommand(AddLine);
            DeleteLineCommand = new DelegateCommand(DeleteLine);
            // Selecting a row only recalculates TotalCost; nothing is reloaded.
            RowSelectedCommand = new DelegateCommand(ComputingCosts);

        }
        /// <summary>
        /// 查询
        /// </summary>
        public void Query()
        {
            // Returns without loading when OrderId converts to a null or empty string, which
            // leaves Dic, ServiceProviderData and Data as they were.
            if (string.IsNullOrEmpty(OrderId.Convert<string>())) return;
            string selectStr = string.Format(@"select o.id,o.waybill_num,o.transfer_num,o.total_amount from t_order o where o.id='{0}'", OrderId);
            // Dic receives the order's id, waybill_num, transfer_num and total_amount columns.
            Dic = DataRequest.QueryDictionary(selectStr);
            // 服务商总费用 
            string sqlcost = string.Format(@"select tp.name service_provider_name, 
                                                               pbi.service_provider_amount service_provider_amount
                                                              from t_service_provider_bill_item pbi,
                                                                   t_order o,
                                                                   (select pb.id, sp.name
                                                                      from t_service_provider_bill pb
                                                                      left join t_service_provider sp
                                                                        on pb.service_provider_id = sp.id) tp
                                                             where pbi.bill_id = tp.id
                                                               and pbi.waybill_num = o.waybill_num
                                                               and o.id ={0}",
                                                OrderId);
            // The SQL above links each bill item to the order through the waybill number, and to
            // the provider name through its bill. It yields one row per item with
            // service_provider_name and service_provider_amount, and ComputingCosts reads the
            // amount column by that name.
            ServiceProviderData = DataRequest.Query(sqlcost, DataColumnUtils.IsSelectedDefaultFalse);
            // 成本信息
            string sqlQuery = string.Format(@"select t.order_id,t.cost_type,t.amount from t_cost t where t.order_id={0}", OrderId);
            // Data now carries order_id, cost_type and amount from t_cost. Save reads these as
            // COST_TYPE and Amount, which resolve because DataTable column lookup falls back to a
            // case-insensitive match when no name matches exactly.
            Data = DataRequest.Query(sqlQuery, DataColumnUtils.IsSelectedDefaultFalse);
            ComputingCosts();
        }
        /// <summary>
        /// 添加一行
        /// </summary>
        public void AddLine()
        {
            // The new row is added to the current table with no values filled in.
            var row = Data.NewRow();
            Data.Rows.Add(row);
            // DefaultView.ToTable copies the rows into a new DataTable. Assigning that copy raises
            // the Data change notification with a new instance, so bindings reload the grid
            // including the added row.
            Data = Data.DefaultView.ToTable();
            ComputingCosts();
        }
        /// <summary>
        /// 删除一行
        /// </summary>
        public void DeleteLine()
        {
            // Selected rows are gathered first and removed afterwards, because removing from
            // Data.Rows while a foreach enumerates it throws InvalidOperationException.
            List<DataRow> rowToRemoves = new List<DataRow>();
            foreach (DataRow row in Data.Rows)
            {
                // The string test matches a boolean true. A DBNull value turns into an empty
                // string, so a row whose IsSelected was never set is kept.
                if (row["IsSelected"].ToString().Equals("True"))
                {
                    rowToRemoves.Add(row);
                }
            }
            foreach (DataRow rowToRemove in rowToRemoves)
            {
                Data.Rows.Remove(rowToRemove);
            }
            ComputingCosts();
        }
        /// <summary>
        ///    计算费用
        /// </summary>
        public void ComputingCosts()
        {
            // Both sums start at zero, and amounts that convert to null add zero. For example,
            // provider amounts 100 and empty plus cost amounts 20.5 and 30 give TotalCost 150.5.
            decimal? amount1 = 0;
            decimal? amount2 = 0;
            // 服务商总费用 
            foreach (DataRow Row in ServiceProviderData.Rows)
            {
                amount1 = amount1 + ((Row["service_provider_amount"].Convert<decimal?>() != null ? Row["service_provider_amount"].Convert<decimal?>() : 0));
            }
            // 成本总费用
            foreach (DataRow Row in Data.Rows)
            {
                // The name AMOUNT finds the amount column through the case-insensitive lookup,
                // whether Data came from the constructor or from Query.
                amount2 = amount2 + ((Row["AMOUNT"].Convert<decimal?>() != null ? Row["AMOUNT"].Convert<decimal?>() : 0));
            }
            TotalCost = amount1 + amount2;
        }

        /// <summary>
        /// 保存
        /// </summary>
        public void Save(Window win)
        {
            // 无数据，直接返回
            if (Data.Rows.Count == 0)
            {
                // An empty cost table posts nothing and shows no message, and the window stays
                // open.
                return;
            }
            List<Dictionary<string, object>> obj = new List<Dictionary<string, object>>();
            foreach (DataRow Row in Data.Rows)
            {
                // Rows without a cost type are skipped; the filled rows after them are still sent.
                if (string.IsNullOrWhiteSpace(Row["COST_TYPE"].Convert<string>()))
                {
                    continue;
                }
                // 公共参数
                Dictionary<string, object> pairs = new Dictionary<string, object>();
                // Every line carries the same orderId from Dic, so the posted list holds one
                // order's cost lines. For two filled rows and one blank row, the JSON is an array
                // of two objects with orderId, costType and amount.
                pairs.Add("orderId", Dic["ID"].Convert<int?>());
                pairs.Add("costType", Row["COST_TYPE"]);
                pairs.Add("amount", Row["Amount"]);
                obj.Add(pairs);
            }
            try
            {
                // The list is serialized as a JSON array even when every row was skipped, in which
                // case an empty array is posted.
                string json = JsonConvert.SerializeObject(obj);
                // 发送Http请求,返回请求对象
                var apiReply = DataRequest.Post<int?>("/fm/cost/update", json);
                // 处理结果
                if (apiReply.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                    win.DialogResult = true;
                }
                else
                {
                    // Unlike the success path, the failure message appends the server's Message
                    // text to the localized text.
                    MessageBox.Show(Language.Get("Lang.SaveFailed") + apiReply.Message);
                }
            }
            catch (Exception xx)
            {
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
