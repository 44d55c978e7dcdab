/*
 * Edits the individual fees of a batch of orders in a grid and saves them back in one request.
 * Query turns the comma-separated Ids into a parameterised IN list and loads each order's fees
 * into Data, showing zero fees as empty cells. The user can then type, paste or clear values, or
 * have ReCalc fetch recalculated fees for each order from the server. Save sends every row's id
 * and fees as one list and, on success, reloads through Query. Query and ReCalc run on
 * BackgroundWorker threads and toggle IsLoading, and ReCalc writes into rows through the
 * dispatcher.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels
{
    public class OrderFeeBatchViewModel : NotificationObject
    {
        public DelegateCommand RefreshCommand { get; private set; }
        public DelegateCommand SaveCommand { get; private set; }
        public DelegateCommand ReCalcCommand { get; private set; }
        public DelegateCommand<DataGrid> KeyDownPasteCommand { get; private set; }
        public DelegateCommand<DataGrid> KeyDownDeleteCommand { get; private set; }

        /// <summary>
        /// Comma-separated order ids. Query loads nothing while this is null or blank.
        /// </summary>
        private string _ids;

        public string Ids
        {
            get { return _ids; }
            set
            {
                _ids = value;
                this.RaisePropertyChanged("Ids");
            }
        }

        private bool _isLoading = false;

        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                this.RaisePropertyChanged("IsLoading");
            }
        }

        private DataTable _data;

        public DataTable Data
        {
            get { return _data; }
            set
            {
                _data = value;
                this.RaisePropertyChanged("Data");
            }
        }

        public OrderFeeBatchViewModel()
        {
            RefreshCommand = new DelegateCommand(Query);
            SaveCommand = new DelegateCommand(Save);
            ReCalcCommand = new DelegateCommand(ReCalc);
            KeyDownPasteCommand = new DelegateCommand<DataGrid>(KeyDownPaste);
            KeyDownDeleteCommand = new DelegateCommand<DataGrid>(KeyDownDelete);
        }

        public void Query()
        {
            if (this.Ids == null || string.IsNullOrWhiteSpace(this.Ids))
            {
                return;
            }
            // Example: "12,15" gives parameters ["12","15"] and sqlParameters ",?,?". Substring(1)
            // drops the leading comma, giving in(?,?). Only the whole string is trimmed, so spaces
            // around individual ids stay in the parameters.
            string[] ids = Regex.Split(this.Ids.Trim(), ",", RegexOptions.IgnoreCase);
            List<object> parameters = new List<object>();
            string sqlParameters = "";
            foreach (string id in ids)
            {
                parameters.Add(id);
                sqlParameters += ",?";
            }
            // Clears the old rows at once, on the calling thread, before the new query starts.
            this.Data?.Clear();
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += (sender, e) =>
            {
                try
                {
                    this.IsLoading = true;
                    // decode(x,0,null,x) turns a zero fee into null so it shows as an empty cell.
                    // Each _old column loads the same value a second time.
                    string sql = $@"
                        select o.id,   
                           o.waybill_num,                                
                           o.total_amount,
                           to_number(decode(o.base_fee,0,null,o.base_fee)) as base_fee,
                           to_number(decode(o.fuel_fee,0,null,o.fuel_fee)) as fuel_fee,
                           to_number(decode(o.customs_fee,0,null,o.customs_fee)) as customs_fee,
                           to_number(decode(o.pick_fee,0,null,o.pick_fee)) as pick_fee,
                           to_number(decode(o.ship_fee,0,null,o.ship_fee)) as ship_fee,
                           to_number(decode(o.pack_fee,0,null,o.pack_fee)) as pack_fee,
                           to_number(decode(o.check_fee,0,null,o.check_fee)) as check_fee,
                           to_number(decode(o.remote_fee,0,null,o.remote_fee)) as remote_fee,
                           to_number(decode(o.other_fee,0,null,o.other_fee)) as other_fee,
                           to_number(decode(o.insurance_fee,0,null,o.insurance_fee)) as insurance_fee,
                           to_number(decode(o.tariff_fee,0,null,o.tariff_fee)) as tariff_fee,
                           to_number(decode(o.non_standard_fee,0,null,o.non_standard_fee)) as non_standard_fee,
                           to_number(decode(o.base_fee,0,null,o.base_fee)) as base_fee_old,
                           to_number(decode(o.fuel_fee,0,null,o.fuel_fee)) as fuel_fee_old,
                           to_number(decode(o.customs_fee,0,null,o.customs_fee)) as customs_fee_old,
                           to_number(decode(o.pick_fee,0,null,o.pick_fee)) as pick_fee_old,
                           to_number(decode(o.ship_fee,0,null,o.ship_fee)) as ship_fee_old,
                           to_number(decode(o.pack_fee,0,null,o.pack_fee)) as pack_fee_old,
                           to_number(decode(o.check_fee,0,null,o.check_fee)) as check_fee_old,
                           to_number(decode(o.remote_fee,0,null,o.remote_fee)) as remote_fee_old,
                           to_number(decode(o.other_fee,0,null,o.other_fee)) as other_fee_old,
                           to_number(decode(o.insurance_fee,0,null,o.insurance_fee)) as insurance_fee_old,
                           to_number(decode(o.tariff_fee,0,null,o.tariff_fee)) as tariff_fee_old,
                           to_number(decode(o.non_standard_fee,0,null,o.non_standard_fee)) as non_standard_fee_old,
                           o.discount                                                   
                        from t_order o
                       where o.id in({sqlParameters.Substring(1)})";
                    // Data is replaced inside DoWork itself; RunWorkerCompleted only clears
                    // IsLoading.
                    this.Data = DataRequest.Query(sql, parameters.ToArray(), DataColumnUtils.IsSelectedDefaultFalse,true);
                }
                catch (Exception ex)
                {

                    MessageBox.Show(ex.Message);
                }
            };
            bw.RunWorkerCompleted += (sender, e) =>
            {
                this.IsLoading = false;
            };
            bw.RunWorkerAsync();
        }

        public void Save()
        {
            if (this.Data == null)
            {
                return;
            }
            List<object> list = new List<object>();
            // Every loaded row is sent, edited or not, as its id plus twelve fees. The anonymous
            // property names become the JSON keys.
            foreach (DataRow row in this.Data.Rows)
            {
                object map = new
                {
                    id = Converter.Convert<int?>(row["ID"]),
                    baseFee = Converter.Convert<decimal?>(row["BASE_FEE"]),
                    fuelFee = Converter.Convert<decimal?>(row["FUEL_FEE"]),
                    customsFee = Converter.Convert<decimal?>(row["CUSTOMS_FEE"]),
                    pickFee = Converter.Convert<decimal?>(row["PICK_FEE"]),
                    shipFee = Converter.Convert<decimal?>(row["SHIP_FEE"]),
                    packFee = Converter.Convert<decimal?>(row["PACK_FEE"]),
                    checkFee = Converter.Convert<decimal?>(row["CHECK_FEE"]),
                    remoteFee = Converter.Convert<decimal?>(row["REMOTE_FEE"]),
                    otherFee = Converter.Convert<decimal?>(row["OTHER_FEE"]),
                    insuranceFee = Converter.Convert<decimal?>(row["INSURANCE_FEE"]),
                    tariffFee = Converter.Convert<decimal?>(row["TARIFF_FEE"]),
                    nonStandardFee = Converter.Convert<decimal?>(row["NON_STANDARD_FEE"]),
                };
                list.Add(map);
            }
            try
            {
                string json = JsonConvert.SerializeObject(list);
                var res = DataRequest.Post<int?>("/order/update/fee/batch", json, 60000, true);
                if (res.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                    // Reloads on success, so the grid shows the fees as stored after the update.
                    Query();
                }
                else
                {
                    MessageBox.Show(Language.Get("Lang.SaveFailed")+res.Message);
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
            }
        }

        public void ReCalc()
        {
            if (this.Data == null)
            {
                return;
            }
            // Rows are processed one after another, with one request per order, so the run time
            // grows with the row count.
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += (sender, e) =>
            {
                try
                {
                    this.IsLoading = true;
                    // A thrown exception leaves the loop, so the rows after it keep their old
                    // fees. A non-success status only reports that waybill and moves on to the
                    // next row.
                    foreach (DataRow row in this.Data.Rows)
                    {
                        string waybillNum = Converter.Convert<string>(row["WAYBILL_NUM"]);
                        var map = new
                        {
                            id = Converter.Convert<int?>(row["ID"]),
                        };
                        string json = JsonConvert.SerializeObject(map);
                        var res = DataRequest.Post<Dictionary<string, object>>("/order/recalculatePrice", json, 60000, true);
                        if (res.Status == "success")
                        {
                            var calcPrice = res.Data;//json转map
                            // The rows belong to the table bound to the grid, so they are written
                            // on the UI thread. Invoke waits for the writes before the next order
                            // is requested.
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                // DBValue maps null and zero to DBNull, matching the empty cells
                                // Query produces for zero fees.
                                row["BASE_FEE"] = DBValue(Converter.Convert<decimal?>(calcPrice["baseFee"]));
                                row["FUEL_FEE"] = DBValue(Converter.Convert<decimal?>(calcPrice["fuelFee"]));
                                row["CUSTOMS_FEE"] = DBValue(Converter.Convert<decimal?>(calcPrice["customsFee"]));
                                row["PICK_FEE"] = DBValue(Converter.Convert<decimal?>(calcPrice["pickFee"]));
                                row["SHIP_FEE"] = DBValue(Converter.Convert<decimal?>(calcPrice["shipFee"]));
                                row["PACK_FEE"] = DBValue(Converter.Convert<decimal?>(calcPrice["packFee"]));
                                row["CHECK_FEE"] = DBValue(Converter.Convert<decimal?>(calcPrice["checkFee"]));
                                row["REMOTE_FEE"] = DBValue(Converter.Convert<decimal?>(calcPrice["remoteFee"]));
                                row["OTHER_FEE"] = DBValue(Converter.Convert<decimal?>(calcPrice["otherFee"]));
                                row["INSURANCE_FEE"] = DBValue(Converter.Convert<decimal?>(calcPrice["insuranceFee"]));
                                row["TARIFF_FEE"] = DBValue(Converter.Convert<decimal?>(calcPrice["tariffFee"]));
                                row["NON_STANDARD_FEE"] = DBValue(Converter.Convert<decimal?>(calcPrice["nonStandardFee"]));
                            }));
                        }
                        else
                        {
                            MessageBox.Show(waybillNum + Language.Get("Lang.RunFailed"));
                        }

                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

            };
            bw.RunWorkerCompleted += (sender, e) =>
            {
                this.IsLoading = false;
            };
            bw.RunWorkerAsync();

        }
        /// <summary>
        /// Parses the clipboard once and writes that number into every selected cell. Text that is
        /// not a single decimal, such as "abc" or a tab-separated multi-cell copy, changes nothing.
        /// </summary>
        private void KeyDownPaste(DataGrid dg)
        {
            string paste = System.Windows.Clipboard.GetText();
            decimal value;
            if (decimal.TryParse(paste, out value))
            {
                foreach (DataGridCellInfo cell in dg.SelectedCells)
                {
                    try
                    {
                        // The column's clipboard binding path names the DataTable column, for
                        // example BASE_FEE. A cell with no plain Binding, one not backed by a
                        // DataRowView, or one whose column rejects the value throws here and is
                        // skipped.
                        System.Windows.Data.Binding binding = cell.Column.ClipboardContentBinding as System.Windows.Data.Binding;
                        string bindingPath = binding.Path.Path;  //通过binding得到想要的单元格的bingding属性
                        (cell.Item as DataRowView).Row[bindingPath] = value;
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Empties each selected cell by writing DBNull, using the same column lookup and skipping
        /// as KeyDownPaste.
        /// </summary>
        private void KeyDownDelete(DataGrid dg)
        {
            foreach (DataGridCellInfo cell in dg.SelectedCells)
            {
                try
                {
                    System.Windows.Data.Binding binding = cell.Column.ClipboardContentBinding as System.Windows.Data.Binding;
                    string bindingPath = binding.Path.Path;  //通过binding得到想要的单元格的bingding属性
                    (cell.Item as DataRowView).Row[bindingPath] = DBNull.Value;
                }
                catch (Exception)
                {
                    continue;
                }
            }
        }
        /// <summary>
        /// Converts a recalculated fee into a cell value. Null, int 0 and decimal 0 become DBNull,
        /// and anything else passes through, so 8.5m stays 8.5m. A boxed nullable arrives as null
        /// or as the plain number, which is why these is-checks match non-null values.
        /// </summary>
        private object DBValue(object value)
        {
            if (value == null)
            {
                return DBNull.Value;
            }
            else if (value is int? && (value as int?) == 0)
            {
                return DBNull.Value;
            }
            else if (value is decimal? && (value as decimal?) == 0)
            {
                return DBNull.Value;
            }
            else
            {
                return value;
            }
        }
    }
}
