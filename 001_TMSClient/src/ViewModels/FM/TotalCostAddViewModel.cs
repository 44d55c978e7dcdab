/*
 * Edits one merged cost record in a dialog. The caller sets Id, or leaves it null for a new
 * record, and the query command loads the stored name, amount, type, number, mark and memo into
 * the bound properties. Save checks the required fields in a fixed order. For a site-forwarding
 * cost it also confirms that the number is an existing forwarding batch. It then posts every field
 * to /fm/cost/addMergedCost and closes the dialog with a true result on success. The close command
 * closes it without a result.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Windows;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels.FM
{
    /// <summary>
    /// 总成本新增/修改: Id 为空时新增, 否则载入并修改该条 t_merged_cost
    /// </summary>
    internal class TotalCostAddViewModel : NotificationObject
    {
        public DelegateCommand QueryCommand { get; private set; }
        /// <summary>
        /// Both window commands take the hosting window as their parameter, so the view model can
        /// set its result or close it.
        /// </summary>
        public DelegateCommand<Window> SaveCommand { get; private set; }
        public DelegateCommand<Window> CloseCommand { get; private set; }

        private int? _id;
        /// <summary>
        /// 总成本ID
        /// </summary>
        public int? Id
        {
            get { return _id; }
            set { _id = value; RaisePropertyChanged("Id"); }
        }

        private string _name;
        /// <summary>
        /// 费用名称
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; RaisePropertyChanged("Name"); }
        }

        private decimal? _amount;
        /// <summary>
        /// 金额
        /// </summary>
        public decimal? Amount
        {
            get { return _amount; }
            set { _amount = value; RaisePropertyChanged("Amount"); }
        }

        private string _type;
        /// <summary>
        /// 金额类型
        /// </summary>
        public string Type
        {
            get { return _type; }
            set { _type = value; RaisePropertyChanged("Type"); }
        }

        private string _num;
        /// <summary>
        /// 费用编号
        /// </summary>
        public string Num
        {
            get { return _num; }
            set { _num = value; RaisePropertyChanged("Num"); }
        }

        private string _mark;
        /// <summary>
        /// 标记
        /// </summary>
        public string Mark
        {
            get { return _mark; }
            set { _mark = value; RaisePropertyChanged("Mark"); }
        }

        private string _memo;
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo
        {
            get { return _memo; }
            set { _memo = value; RaisePropertyChanged("Memo"); }
        }

        public TotalCostAddViewModel()
        {
            QueryCommand = new DelegateCommand(Query);
            SaveCommand = new DelegateCommand<Window>(Save);
            CloseCommand = new DelegateCommand<Window>(CloseWindown);
        }

        /// <summary>
        /// 载入要修改的总成本
        /// </summary>
        public void Query()
        {
            // A null Id means the dialog is adding a record, so there is nothing to load.
            if (Id == null)
            {
                return;
            }
            try
            {
                Dictionary<string, object> data = DataRequest.QueryDictionary("select t.name, t.amount, t.type, t.num, t.mark, t.memo from t_merged_cost t where t.id = ?", new object[] { Id });
                // Keys are upper-case column names. A null result, meaning no matching row, leaves
                // every field as it was.
                if (data != null)
                {
                    Name = Converter.Convert<string>(data["NAME"]);
                    Amount = Converter.Convert<decimal?>(data["AMOUNT"]);
                    Type = Converter.Convert<string>(data["TYPE"]);
                    Num = Converter.Convert<string>(data["NUM"]);
                    Mark = Converter.Convert<string>(data["MARK"]);
                    Memo = Converter.Convert<string>(data["MEMO"]);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 保存: 校验同总成本导入, 新增与修改都提交 /fm/cost/addMergedCost (修改时带 id)
        /// </summary>
        public void Save(Window win)
        {
            // Checks stop at the first failure. Required fields come before the zero test, so a
            // missing amount gives the required message rather than the zero message.
            if (string.IsNullOrWhiteSpace(Name))
            {
                MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.CostName"));
                return;
            }
            if (Amount == null)
            {
                MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Money"));
                return;
            }
            if (string.IsNullOrWhiteSpace(Type))
            {
                MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.AmountTypes"));
                return;
            }
            if (string.IsNullOrWhiteSpace(Num))
            {
                MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.CostNo"));
                return;
            }
            // Only an amount of exactly zero is stopped by this test.
            if (Amount == 0)
            {
                MessageBox.Show(Language.Get("Lang.TheAmountCannotBeLessThan0"));
                return;
            }
            // 站点转发的费用编号须是已有的中转批次号
            if (Type == "站点转发" && DataRequest.QueryOne<string>("select t.batch_num from t_site_forwarding t where t.batch_num = ?", new object[] { Num }) == null)
            {
                // Because of the &&, the batch lookup queries the database only for that one type;
                // any other type accepts any number.
                MessageBox.Show(Language.Get("Lang.Alert.NotExist", "Lang.CostNumber"));
                return;
            }
            try
            {
                // Mark and Memo are sent even when empty, as they are the only fields not checked
                // above.
                var param = new { id = Id, name = Name, amount = Amount, type = Type, num = Num, mark = Mark, memo = Memo };
                // The wait passed here is 300 * 1000, five times the 60000 passed by the other
                // requests in these view models.
                var result = DataRequest.Post<int?>("/fm/cost/addMergedCost", JsonConvert.SerializeObject(param), 300 * 1000);
                if (result.Status == "success")
                {
                    Toast.Show(Language.Get("Lang.SaveSuccess"));
                    // Setting DialogResult on a window opened with ShowDialog closes it and
                    // returns true to the caller.
                    win.DialogResult = true;
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.SaveFailed") + " " + result.Message);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void CloseWindown(Window win)
        {
            // Closes without setting DialogResult, so the caller's ShowDialog returns false.
            win.Close();
        }
    }
}
