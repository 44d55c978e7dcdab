/*
 * Drives a dialog that adds or edits a cost configuration. A configuration is either a set of
 * ticked price entries (Type 1) or a formula text (Type 2). Load builds a tickable price table,
 * and in "Mod" mode InitData fills the name, type and formula from the t_cost_config row for
 * CostId. QueryPrice filters that table by name into a separate copy, and SyncSelection copies
 * ticks from the copy back to the full table before it is replaced or read. RadioChecked switches
 * Type and which editor is shown, and Save posts JSON to the add or update endpoint.
 */
using ICSharpCode.AvalonEdit.Document;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using TMS.Client.Data;
using TMS.Client.Models;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels.LC
{
    public class AddCostViewModel : NotificationObject
    {

        /// <summary>
        /// Receives the filter text typed by the user and runs QueryPrice with it.
        /// </summary>
        public DelegateCommand<string> QueryPriceCommand { get; set; }

        public DelegateCommand LoadCommand { get; set; }
        public DelegateCommand QueryCommand { get; set; }
        /// <summary>
        /// Save and Cancel take the dialog Window as parameter so they can close it themselves.
        /// </summary>
        public DelegateCommand<Window> SaveCommand { get; set; }
        public DelegateCommand<Window> CancleCommand { get; set; }
        public DelegateCommand<string> RadioCheckedCommand { get; set; }
        /// <summary>
        /// Bound to the formula radio button; only InitData sets it, to true when the stored Type
        /// is 2.
        /// </summary>
        private bool _checked;
        public bool Checked
        {
            get { return _checked; }
            set
            {
                _checked = value;
                this.RaisePropertyChanged("Checked");
            }

        }


        /// <summary>
        /// Bound to the price-table radio button and starts true, matching the default Type of 1.
        /// </summary>
        private bool _isChecked = true;
        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                this.RaisePropertyChanged("IsChecked");
            }

        }

        private string _operType;
        /// <summary>
        /// Starts as "Add" from the constructor; Load and Save treat "Mod" as editing the
        /// configuration identified by CostId.
        /// </summary>
        public string OperType
        {
            get { return _operType; }
            set
            {
                _operType = value;
                RaisePropertyChanged("OperType");
            }
        }




        private DataRowView _row;
        public DataRowView Row

        {
            get { return _row; }
            set
            {
                _row = value;
                RaisePropertyChanged("Row");
            }
        }

        /// <summary>
        /// Holds the formula editor's text; InitData writes into the existing document's Text
        /// rather than replacing the document.
        /// </summary>
        private TextDocument _costFormula = new TextDocument();
        public TextDocument CostFormula {
            get { return _costFormula; }
            set
            {
                _costFormula = value;
                RaisePropertyChanged("CostFormula");
            }
        }


        private string _costName;
        public string CostName
        {
            get { return _costName; }
            set
            {
                _costName = value;
                RaisePropertyChanged("CostName");
            }
        }

        private int? _serveTypeId;
        public int? ServeTypeId
        {
            get { return _serveTypeId; }
            set
            {
                _serveTypeId = value;
                RaisePropertyChanged("Id");
            }
        }

        private int? _costeId;
        public int? CostId
        {
            get { return _costeId; }
            set
            {
                _costeId = value;
                RaisePropertyChanged("CosteId");
            }
        }

        /// <summary>
        /// The table the view shows: either the same object as SavePriceData, or a filtered copy
        /// built by QueryPrice.
        /// </summary>
        private DataTable _priceData;
        public DataTable PriceData
        {
            get { return _priceData; }
            set
            {
                _priceData = value;
                RaisePropertyChanged("PriceData");
            }
        }
        /// <summary>
        /// The full price table from Load; Save reads ticks only from here, so they must first be
        /// synced from any filtered copy.
        /// </summary>
        private DataTable _savePriceData;
        public DataTable SavePriceData
        {
            get { return _savePriceData; }
            set
            {
                _savePriceData = value;
                RaisePropertyChanged("SavePriceData");
            }
        }

        /// <summary>
        /// 1 means a cost built from ticked prices, 2 means a formula; in add mode any other value
        /// makes Save show the add-failed message.
        /// </summary>
        private int _type = 1;
        public int Type
        {
            get { return _type; }
            set
            {
                _type=value;
                RaisePropertyChanged("Type");
            }
        }




        private Visibility _isVisi;
        public Visibility IsVisi
        {
            get { return _isVisi; }
            set
            {
                _isVisi = value;
                this.RaisePropertyChanged("IsVisi");
            }

        }

        /// <summary>
        /// Label of the currently chosen mode, kept in step with Type by RadioChecked and InitData.
        /// </summary>
        private string _text = Language.Get("Lang.CostTable");
        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                this.RaisePropertyChanged("Text");
            }

        }
        /// <summary>
        /// The two visibilities start in the Type 1 layout: price list shown, formula editor
        /// collapsed.
        /// </summary>
        private Visibility _isCostPriceVisibility = Visibility.Visible;
        public Visibility IsCostPriceVisibility
        {
            get { return _isCostPriceVisibility; }
            set
            {
                _isCostPriceVisibility = value;
                this.RaisePropertyChanged("IsCostPriceVisibility");
            }

        }
        private Visibility _isCostFormulaVisibility = Visibility.Collapsed;
        public Visibility IsCostFormulaVisibility
        {
            get { return _isCostFormulaVisibility; }
            set
            {
                _isCostFormulaVisibility = value;
                this.RaisePropertyChanged("IsCostFormulaVisibility");
            }

        }

        public AddCostViewModel()
        {

            this.QueryPriceCommand = new DelegateCommand<string>(QueryPrice);

            this.LoadCommand = new DelegateCommand(Load);

            this.CancleCommand = new DelegateCommand<Window>(Cancle);
            this.RadioCheckedCommand = new DelegateCommand<string>(RadioChecked);
            this.SaveCommand = new DelegateCommand<Window>(Save);
   
            OperType = "Add";


        }

        /// <summary>
        /// Ticks made in the current filtered view are copied back first, because the filtered
        /// table is discarded below. An empty filter shows the full table object itself. Otherwise
        /// Clone copies only the columns, and ImportRow adds copies of matching rows. For example,
        /// with master rows (1, "Fuel") and (2, "Toll"), text "Fu" yields a new table holding a
        /// copy of row 1 only. Matching uses string Contains, so it is case-sensitive.
        /// </summary>
        public void QueryPrice(string text)
        {
            SyncSelection();


            if (string.IsNullOrEmpty(text))
            {
                this.PriceData = this.SavePriceData;
                return;
            }

            this.PriceData = this.SavePriceData.Clone();
            List<DataRow> list = this.SavePriceData.AsEnumerable().Where(i => i["Name"].ToString().Contains(text)).ToList<DataRow>();
            foreach (DataRow i in list)
            {
                this.PriceData.ImportRow(i);
            }


        }


        /// <summary>
        /// Rows are matched by Id with a nested loop over both tables. The method returns early
        /// when either table is missing or both names refer to the same object, since then ticks
        /// are already in the master table. For example, ticking the copy of Id 1 in a filtered
        /// view sets IsSelected on the master row with Id 1.
        /// </summary>
        private void SyncSelection()
        {
            if (PriceData == null || SavePriceData == null || ReferenceEquals(PriceData, SavePriceData)) return;
            foreach (DataRow r in PriceData.Rows)
                foreach (DataRow s in SavePriceData.Rows)
                    if (s["Id"].Equals(r["Id"])) s["IsSelected"] = r["IsSelected"];
        }

        /// <summary>
        /// Builds a three-column table with every row unticked. The same instance goes to both
        /// PriceData and SavePriceData, so SyncSelection does nothing until a filter is applied.
        /// </summary>
        public void Load()
        {
            DataTable table = new DataTable();
            table.Columns.Add("IsSelected", typeof(Boolean));
            table.Columns.Add("Id", typeof(int));
            table.Columns.Add("Name", typeof(String));
            List<Price> list = new DynamicDataProvider().Price;
            // In edit mode InitData loads the stored name, type and formula before the table is
            // assigned.
            if (OperType == "Mod")
            {
                list = list.Where(i => i.Id.Equals(CostId)).ToList<Price>();
                InitData();
            }

            foreach (Price i in new DynamicDataProvider().Price)
            {
                DataRow row = table.NewRow();
                row["Id"] = i.Id.ToString();
                row["Name"] = i.Name.ToString();
                row["IsSelected"] = false;
                table.Rows.Add(row);
            }

            this.PriceData = table;
            this.SavePriceData = table;
        }




        /// <summary>
        /// 当是在修改票面成本的时候，数据的初始化加载
        /// </summary>
        public void InitData()
        {
            // Nothing is loaded when CostId is null. Fields are set from each returned row in
            // turn, so with several rows the last one wins. Only stored types 1 and 2 change the
            // radio buttons, label and visibilities; any other value keeps them as they were,
            // while the formula text is still copied.
            if (CostId.HasValue)
            {
                string sql = string.Format("select * from t_cost_config where id='{0}'", CostId);
                foreach (DataRow i in DataRequest.Query(sql).Rows)
                {
                    CostName = i["NAME"].ToString();
                    Type = Converter.Convert<int>(i["TYPE"].ToString());
                    if (Type.Equals(1))
                    {
                        IsChecked = true;
                        Checked = false;
                        IsCostPriceVisibility = Visibility.Visible;
                        IsCostFormulaVisibility = Visibility.Collapsed;
                        Text = Language.Get("Lang.CostTable");
                    }

                    if (Type.Equals(2))
                    {
                        IsChecked = false;
                        Checked = true;
                        IsCostPriceVisibility = Visibility.Collapsed;
                        IsCostFormulaVisibility = Visibility.Visible;
                        Text = Language.Get("Lang.Express");
                    }
                    this.CostFormula.Text = i["COST_FORMULA"].ToString();
                }
            }

        }
        public void Cancle(Window win)
        {
            win.Close();
        }
        public void Save(Window win)
        {
            // OperType is compared with Equals, so it must not be null; the constructor sets it to
            // "Add".
            if (OperType.Equals("Add"))
            {
                if (Type.Equals(1))
                {
                    string ss = null;

                    // Rows ticked in the full table, including those hidden by a filter, are sent.
                    // The check compares against the string "True", which is how a Boolean cell
                    // formats.
                    SyncSelection();
                    // The query is deferred, so it is evaluated once by Count and again by the
                    // foreach. If no row is ticked, nothing is posted and no message appears.
                    var qq = SavePriceData?.AsEnumerable().Where(i => i["IsSelected"].ToString() == "True").Select(i => i["Id"].ToString());
                    if (qq?.Count() > 0)

                    {

                        if (string.IsNullOrEmpty(CostName))
                        {
                            MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Name"));
                            return;
                        }

                        // One addConfig request is sent per ticked price Id. Each failure's
                        // message is appended to ss, so a single dialog lists all errors after
                        // every request has run.
                        foreach (var i in qq)
                        {
                            var p = new
                            {
                                serveTypeId = ServeTypeId,
                                name = CostName,
                                type = Type,
                                priceId = i
                            };
                            string postData = JsonConvert.SerializeObject(p);
                            Result<int?> result = DataRequest.Post<int?>("/fm/cost/addConfig", postData, 300000, true);
                            if (result.Status == "success")
                            {
                            }
                            else
                            {
                                ss += result.Message.ToString();
                            }
                        }

                        // A null ss means every call succeeded. Only then does the dialog close;
                        // otherwise it stays open with the joined errors.
                        if (ss == null)
                        {
                            MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                            win.Close();
                        }
                        else
                        {
                            MessageBox.Show(Language.Get("Lang.SaveFailed") + ss);
                        }

                    }

                }
                else if (Type.Equals(2))
                {
                    // With an empty formula nothing is sent and no message is shown. The name is
                    // checked only after the formula is found non-empty. On success or failure the
                    // window stays open here.
                    if (!string.IsNullOrEmpty(CostFormula.Text))
                    {

                        var p = new
                        {
                            serveTypeId = ServeTypeId,
                            name = CostName,
                            type = Type,
                            costFormula = CostFormula.Text
                        };

                        if (string.IsNullOrEmpty(p.name))
                        {
                            MessageBox.Show(Language.Get("Lang.Alert.Required", "Lang.Name"));
                            return;
                        }
                        string postData = JsonConvert.SerializeObject(p);
                        Result<int?> result = DataRequest.Post<int?>("/fm/cost/addConfig", postData, 300000, true);
                        if (result.Status == "success")
                        {
                            MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                        }
                        else
                        {
                            MessageBox.Show(result.Message.ToString());
                        }

                    }
                }

                else
                {
                    MessageBox.Show(Language.Get("Lang.AddFailed"));
                }

            }



            // The update request sends the formula and CostId for both types. The Type 1 message
            // above does not return, so the request is still posted afterwards. The window closes
            // only when the server reports success.
            if (OperType.Equals("Mod"))   //修改
            {

                var p = new
                {
                    serveTypeId = ServeTypeId,
                    name = CostName,
                    type = Type,
                    costFormula = CostFormula.Text,
                    id = CostId
                };
                if (p.type == 1)
                {
                    MessageBox.Show(Language.Get("Lang.Alert.CannotUpdate", "Lang.Permission.R_Price"));
                }
                string postData = JsonConvert.SerializeObject(p);
                Result<int?> result = DataRequest.Post<int?>("/fm/cost/updateConfig", postData, 300000, true);
                if (result.Status == "success")
                {
                    MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                    win.Close();
                }
                else
                {
                    MessageBox.Show(result.Message.ToString());
                }

            }
        }


        /// <summary>
        /// The view passes the radio button's displayed label, so it is compared against the
        /// localized strings. Null or empty content and unmatched labels leave Type and the layout
        /// unchanged. Unlike InitData, this method does not set Checked or IsChecked.
        /// </summary>
        public void RadioChecked(string content)
        {


            if (string.IsNullOrEmpty(content)) { }
            else
            {
                if (content.Equals(Language.Get("Lang.CostTable")))
                {



                    Type = 1;
                    Text = Language.Get("Lang.CostTable");
                    IsCostFormulaVisibility = Visibility.Collapsed;
                    IsCostPriceVisibility = Visibility.Visible;
                }

                if (content.Equals(Language.Get("Lang.Express")))
                {


                    Type = 2;
                    Text = Language.Get("Lang.Express");
                    IsCostFormulaVisibility = Visibility.Visible;
                    IsCostPriceVisibility = Visibility.Collapsed;
                }

            }


        }




    }
}
