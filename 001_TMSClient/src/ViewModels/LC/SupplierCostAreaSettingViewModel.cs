/*
 * Edits the area (partition) rows attached to one price list, identified by Id. Query fills Data
 * from t_area joined to t_des for that price id, and Add appends a blank row. Save posts the
 * selected Row as a new area, or hands it to Update when the row already carries a PRICE_ID.
 * Delete posts each ticked row for removal. A destination text, Des, is filled from the selected
 * row by PriceSelect or typed by the user. It drives both the name sent by Update and the
 * SelectDes filter that narrows DataDes from SaveDataDes.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using TMS.Client.Data;
using TMS.Client.Models;
using TMS.Client.Utils;
using TMS.Client.Views;
using Newtonsoft.Json;
namespace TMS.Client.ViewModels.LC
{
    public class SupplierCostAreaSettingViewModel : NotificationObject
    {
        /// <summary>
        /// 查询
        /// </summary>
        public DelegateCommand QueryCommand { get; private set; }
        /// <summary>
        /// 添加
        /// </summary>
        public DelegateCommand AddCommand { get; private set; }
        /// <summary>
        /// 保存
        /// </summary>
        public DelegateCommand SaveCommand { get; private set; }
        /// <summary>
        /// 删除
        /// </summary>
        public DelegateCommand DeleteCommand { get; private set; }
        /// <summary>
        /// 筛选传入Des
        /// </summary>
        public DelegateCommand SelectDesCommand { get; private set; }
        /// <summary>
        /// 更改
        /// </summary>
        public DelegateCommand UpdateCommand { get; private set; }
        /// <summary>
        /// 筛选
        /// </summary>
        public DelegateCommand PriceSelectedCommand { get; private set; }





        /// <summary>
        /// Price list id that scopes every query and post. Save, Update and Delete each treat 0 as
        /// no price list chosen.
        /// </summary>
        public int Id { get; set; }
        private string _name;

        public string Name
        {
            get { return _name; }
            set { _name = value; RaisePropertyChanged("Name"); }
        }
        private DataTable _data;

        public DataTable Data
        {
            get { return _data; }
            set { _data = value; RaisePropertyChanged("Data"); }
        }

        private DataRowView _row;

        public DataRowView Row
        {
            get { return _row; }
            // Editable is computed from whether a row is selected, so it is raised together with
            // Row.
            set { _row = value; RaisePropertyChanged("Row"); RaisePropertyChanged("Editable"); }
        }
        #region 列表
        /// <summary>
        /// 是否编辑
        /// </summary>
        public bool Editable
        {
            get { return this.Row != null; }
        }
        /// <summary>
        /// DataDes is the list shown in the destination drop-down and is replaced by SelectDes.
        /// SaveDataDes holds the full list that SelectDes filters from.
        /// </summary>
        private List<Destination> _dataDes;

        public List<Destination> DataDes
        {
            get
            {
                return _dataDes;
            }
            set { _dataDes = value; RaisePropertyChanged("DataDes"); }
        }
        private List<Destination> _saveDataDes;

        public List<Destination> SaveDataDes
        {
            get
            {
                return _saveDataDes;
            }
            set { _saveDataDes = value; RaisePropertyChanged("SaveDataDes"); }
        }

        private string _des;
        public bool IsDropDownOpen
        {
            get { return _isDropDownOpen; }
            set { _isDropDownOpen = value; RaisePropertyChanged("IsDropDownOpen"); }
        }
        private bool _isDropDownOpen;

        public string Des
        {
            // Reading Des also updates IsEditable: true when Des is null or empty, false
            // otherwise. The flag is therefore only refreshed when something reads Des.
            get
            {
                if (string.IsNullOrEmpty(_des))
                {
                    IsEditable = true;
                }
                else
                {
                    IsEditable = false;
                }
                return _des;
            }
            set { _des = value; RaisePropertyChanged("Des"); }
        }
        private bool _isEditable = true;

        public bool IsEditable
        {
            get { return _isEditable; }
            set { _isEditable = value; RaisePropertyChanged("IsEditable"); }
        }


        private int _status = 1;
        public int Status
        {
            get { return _status; }
            set { _status = value; RaisePropertyChanged("Status"); }
        }
        #endregion

        public SupplierCostAreaSettingViewModel()
        {
            // Both destination lists start from DynamicDataProvider.Destination. Only DataDes is
            // later reassigned by SelectDes.
            this.SaveDataDes = new DynamicDataProvider().Destination;
            this.DataDes = new DynamicDataProvider().Destination;
            this.QueryCommand = new DelegateCommand(Query);
            this.AddCommand = new DelegateCommand(Add);
            this.SaveCommand = new DelegateCommand(Save);
            this.DeleteCommand = new DelegateCommand(Delete);
            this.SelectDesCommand = new DelegateCommand(SelectDes);
            this.PriceSelectedCommand = new DelegateCommand(PriceSelect);
        }

        public void Query()
        {
            // is_valid is 1 when a t_des row with the same name exists, otherwise 0.
            string sql = @"
                select t.area_id,
                       t.status,
                       t.name,
                       t.estimated_time,
                       t.weight_limit,
                       t.length_limit,
                       t.volume_limit,
                       t.description,
                       t.price_id,
                       (case when t2.id is null then 0 else 1 end) as is_valid
                  from t_area t
                  left join t_des t2
                    on t.name = t2.name
                 where t.price_id = ?
                ";
            // Data is replaced wholesale, so any unsaved rows appended by Add are dropped.
            Data = DataRequest.Query(sql, new object[]{Id },DataColumnUtils.IsSelectedDefaultFalse);
        }


        /// <summary>
        /// 新增保存
        /// </summary>
        public void Save()
        {
            if (Row == null)
                return;

            // Rows returned by Query carry the price id they were selected by, while rows appended
            // by Add start blank. A row that already has PRICE_ID is therefore sent to Update
            // instead of being added again.
            if (Converter.Convert<int?>(this.Row["PRICE_ID"]) != null)
            {
                Update();
                return;
            }

            // priceId comes from Id, not from the row. These property names become the JSON keys
            // posted to /area/add.
            var param = new
            {
                areaId = Converter.Convert<int?>(this.Row["AREA_ID"]),
                name = Converter.Convert<string>(this.Row["NAME"]),
                estimatedTime = Converter.Convert<string>(this.Row["ESTIMATED_TIME"]),
                weightLimit = Converter.Convert<decimal?>(this.Row["WEIGHT_LIMIT"]),
                lengthLimit = Converter.Convert<decimal?>(this.Row["LENGTH_LIMIT"]),
                volumeLimit = Converter.Convert<decimal?>(this.Row["VOLUME_LIMIT"]),
                priceId = Converter.Convert<int?>(Id),
                description = Converter.Convert<string>(this.Row["DESCRIPTION"]),
            };

            // Checks run in this order: price list, area, duplicate, then name. The first failure
            // shows a message and stops the save.
            if (param.priceId == 0)
            {
                MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.PriceList"));
                return;
            }

            if (!param.areaId.HasValue)
            {
                MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.Partition"));
                return;
            }

            string sql = @" 
                                              select t.area_id,
                                               t.status,
                                               t.name,
                                               t.estimated_time,
                                               t.weight_limit,
                                               t.length_limit,
                                               t.volume_limit,
                                               t.description,
                                               t.price_id,
                                               (case t2.id when null then 0 else 1 end) as is_valid
                                          from t_area t
                                          left join t_des t2
                                            on t.name = t2.name
                                             where t.price_id=? and t.area_id=? and t.name=?";
            // An existing t_area row with the same price id, area id and name blocks the add.
            var existRes = DataRequest.Query(sql, new object[] { Id, param.areaId, param.name }, DataColumnUtils.IsSelectedDefaultFalse);
            if (existRes.Rows.Count > 0)
            {
                MessageBox.Show(Language.Get("Lang.Alert.Existed", "Lang.Partition"));
                return;
            }


            if (string.IsNullOrWhiteSpace(param.name))
            {
                MessageBox.Show(Language.Get("Lang.Alert.Select", "Lang.Des"));
                return;
            }

            // Exceptions from the post are shown as their message. A reply whose Status is not
            // "success" shows the failure text followed by the server's Message.
            var data = JsonConvert.SerializeObject(param);
            try
            {
                var res = DataRequest.Post<int?>("/area/add", data);
                if (res.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                    Query();
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.SaveFailed") + res.Message);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Reached through Save for rows that already exist. The new name is taken from Des, while
        /// the row's stored NAME travels as oldName. The status is passed through from the row. An
        /// areaId of 0 or an Id of 0 is refused before posting.
        /// </summary>
        public void Update()
        {
            if (Row == null)
                return;

            var param = new
            {
                areaId = Converter.Convert<int?>(this.Row["AREA_ID"]),
                name = Converter.Convert<string>(Des),
                estimatedTime = Converter.Convert<string>(this.Row["ESTIMATED_TIME"]),
                weightLimit = Converter.Convert<decimal?>(this.Row["WEIGHT_LIMIT"]),
                lengthLimit = Converter.Convert<decimal?>(this.Row["LENGTH_LIMIT"]),
                volumeLimit = Converter.Convert<decimal?>(this.Row["VOLUME_LIMIT"]),
                priceId = Converter.Convert<int?>(Id),
                description = Converter.Convert<string>(this.Row["DESCRIPTION"]),
                oldName= Converter.Convert<string>(this.Row["NAME"]),
                status = Converter.Convert<int?>(this.Row["STATUS"]),
            };

            if (string.IsNullOrWhiteSpace(param.name))
            {
                MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Des"));
                return;
            }
            if (param.areaId == 0)
            {
                MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Partition"));
                return;
            }
            if (Id==0)
            {
                MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.PriceList"));
                return;
            }
            var data = JsonConvert.SerializeObject(param);
            try
            {
                var res = DataRequest.Post<int?>("/area/update", data);
                if (res.Status == "success")
                {
                   
                    MessageBox.Show(Language.Get("Lang.UpdateSuccess"));
                    // Reloading through Query also discards any other unsaved edits in Data.
                    Query();
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.UpdateFailed") + res.Message);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// Copies the selected row's NAME into Des, which Update then sends as the new name. A null
        /// NAME gives an empty Des.
        /// </summary>
        public void PriceSelect()
        {
            if (Row == null)
                return;
            Des = Row["NAME"] == null ? "" : Row["NAME"].ToString();
        }

        /// <summary>
        /// Appends an empty row to Data for the user to fill in and then Save. Data must already
        /// have been loaded by Query.
        /// </summary>
        public void Add()
        {
            var newRow = this.Data.NewRow();
            this.Data.Rows.Add(newRow);
        }

        /// <summary>
        /// Does nothing without a price list. Ticked rows are gathered first and removed
        /// afterwards, because removing rows from Data.Rows while enumerating it would break the
        /// foreach.
        /// </summary>
        public void Delete()
        {
            string errorMessage = "";

            if (Id == 0)
                return;

            var selectRows = new List<DataRow>();
            foreach (DataRow row in Data.Rows)
            {
                // A row counts as ticked only when its IsSelected value equals the string "True".
                if (row["IsSelected"].Equals("True"))
                {
                    selectRows.Add(row);
                }
            }
            foreach (var itemRow in selectRows)
            {
                // Each row is posted separately with its name and the price id. Some rows may
                // therefore be removed while others fail.
                var param = new { name = itemRow["NAME"] == null ? "" : itemRow["NAME"].ToString(), priceId = Id };
                var jsondata = JsonConvert.SerializeObject(param);
                var res = DataRequest.Post<int?>("/area/delete", jsondata);
                if (res.Status == "success")
                {
                    Data.Rows.Remove(itemRow);
                }
                else
                {
                    // Failures are collected as the name plus the server message, one per line,
                    // and shown together after the loop.
                    errorMessage += (itemRow["NAME"] == null ? "" : itemRow["NAME"].ToString()) + res.Message + "\r\n";
                }
            }
            if (errorMessage != "")
            {
                MessageBox.Show(errorMessage);
            }
        }
        /// <summary>
        /// An empty Des restores the full list. Otherwise DataDes is reassigned for every
        /// character, so the last character decides the match. If it falls in the CJK ideograph
        /// range 0x4E00–0x9FBB, the filter is a Name substring match on Des as typed. Otherwise it
        /// is a Code substring match on Des upper-cased and trimmed. For example, Des "sh" keeps
        /// destinations whose Code contains "SH". The drop-down is opened in every case that does
        /// not throw.
        /// </summary>
        private void SelectDes()
        {
            try
            {
                if (Des == "")
                {
                    DataDes = SaveDataDes;
                }
                else
                {

                    char[] arr = Des.ToCharArray();

                    for (int i = 0; i < arr.Length; i++)
                    {
                        if (arr[i] >= 0x4E00 && arr[i] <= 0x9FBB)
                        {

                            DataDes = SaveDataDes.Where(P => P.Name.Contains(Des)).ToList();
                        }
                        else
                        {

                            DataDes = SaveDataDes.Where(P => !string.IsNullOrEmpty(P.Code) && P.Code.Contains(Des.ToUpper().Trim())).ToList();
                        }
                    }
                }
                IsDropDownOpen = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Closes the given window without saving anything.
        /// </summary>
        public void Cancel(Window window)
        {
            window.Close();
        }
    }

    /// <summary>
    /// Plain field container whose names match the keys of the payload Save serializes, plus memo.
    /// </summary>
    public class AreaAddParam
    {
        public int areaId;
        public string name;
        public string memo;
        public string estimatedTime;
        public decimal weightLimit;
        public decimal lengthLimit;
        public decimal volumeLimit;
        public int priceId;
        public string description;
    }
}
