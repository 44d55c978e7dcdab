/*
 * Loads and stores the bag-number and bag-rule lists kept in OrderInputPreSettingModel for one of
 * two bag types, chosen by VisiIn. The type is "Site" when VisiIn is "Collapsed" and "Out"
 * otherwise. Load shows the matching entries as CRLF-separated text in BagNumber and BagRule,
 * along with the voice flag in IsChecked. Add, bound to SaveCommand, replaces that type's rows
 * with one row per text line, writes the voice flag only for Out, saves through SerializeUtils and
 * closes the dialog. Rows of the other bag type are left in the tables.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using TMS.Client.Models;
using TMS.Client.Models.Settings;
using TMS.Client.Utils;

namespace TMS.Client.ViewModels.OM
{
    //封发出局 自动做带设置
    public class OutSettingViewModel : NotificationObject
    {
        public DelegateCommand<Window> SaveCommand { get; private set; }
        public DelegateCommand<Window> CloseCommand { get; private set; }
        public DelegateCommand LoadCommand { get; private set; }
        /// <summary>
        /// Visibility string that also selects the bag type. Any value other than "Collapsed" means
        /// Out.
        /// </summary>
        private string _visiIn = "Visible";
        public string VisiIn
        {
            get { return _visiIn; }
            set { _visiIn = value; RaisePropertyChanged("VisiIn"); }
        }
        private string _bagNumber;
        public string BagNumber
        {
            get { return _bagNumber; }
            set { _bagNumber = value; RaisePropertyChanged("BagNumber"); }
        }

        private string _bagRule;
        public string BagRule
        {
            get { return _bagRule; }
            set { _bagRule = value; RaisePropertyChanged("BagRule"); }
        }

        private bool _isChecked;
        public bool IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; RaisePropertyChanged("IsChecked"); }
        }
        public OutSettingViewModel()
        {
            this.LoadCommand = new DelegateCommand(Load);
            this.SaveCommand = new DelegateCommand<Window>(Add);
            this.CloseCommand = new DelegateCommand<Window>(CloseWindown);
        }
        public void Load()
        {
            try
            {
                OrderInputPreSettingModel hawbset = SerializeUtils.Get<OrderInputPreSettingModel>();
                IsChecked = hawbset.IsReadOutVoice;
                string site = "";
                string asset = "";
                string rent = "";
                // Each settings table keeps rows of both types in a BagType column, so entries are
                // filtered to the current type before being shown.
                if (VisiIn != "Collapsed")
                {
                    site = "Out";
                }
                else {
                    site = "Site";
                }
                // BagNumber is only cleared here when there is no number table. It is filled
                // further down, in the branch that runs only when a rule table exists.
                if (hawbset.BagNumData == null)
                {
                    BagNumber = "";
                }
                if (hawbset.BagRuleData == null)
                {
                    BagRule = "";
                }
                else {
                    var ruleList = hawbset.BagRuleData.AsEnumerable().Where(i => i["BagType"].ToString() == site).Select(i => i["BagRule"].ToString()).ToList();
                    if (ruleList != null) {
                        foreach (var s in ruleList) {
                            rent += s + "\r\n";
                        }
                    }
                    // Each entry gets a trailing CRLF, and the final one is cut off. For example,
                    // rules A and B become "A\r\nB\r\n" and then "A\r\nB". An empty list leaves an
                    // empty string.
                    BagRule = rent.Length >= 2 ? rent.Substring(0, rent.Length - 2) : rent;
                    var numList = hawbset.BagNumData.AsEnumerable().Where(i => i["BagType"].ToString() == site).Select(i => i["BagNum"].ToString()).ToList();
                    if (numList != null)
                    {
                        foreach (var s in numList)
                        {
                            asset += s + "\r\n";
                        }
                    }
                    BagNumber = asset.Length >= 2 ? asset.Substring(0, asset.Length - 2) : asset;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public void Add(Window win)
        {
            try
            {

                // Tables missing from the settings object are created here empty, with no columns.
                OrderInputPreSettingModel hawbset = SerializeUtils.Get<OrderInputPreSettingModel>();
                if (hawbset.BagNumData == null)
                {
                    hawbset.BagNumData = new DataTable();
                }
                if (hawbset.BagRuleData == null)
                {
                    hawbset.BagRuleData = new DataTable();
                }
                // Existing rows of the current bag type are removed first, so the edited text
                // replaces them instead of adding to them.
                if (hawbset.BagNumData.Rows.Count > 0) {
                    string filter = "";
                    if (VisiIn != "Collapsed")
                    {
                        filter = "BagType='Out'";
                    }
                    else
                    {
                        filter = "BagType='Site'";
                    }
                    DataRow[] selectRow = hawbset.BagNumData.Select(filter, "");
                    foreach (var row in selectRow)
                        hawbset.BagNumData.Rows.Remove(row);
                }
                if (hawbset.BagRuleData.Rows.Count > 0) {
                    string filter = "";
                    if (VisiIn != "Collapsed")
                    {
                        filter = "BagType='Out'";
                    }
                    else
                    {
                        filter = "BagType='Site'";
                    }
                    DataRow[] selectRow = hawbset.BagRuleData.Select(filter, "");
                    foreach (var row in selectRow)
                        hawbset.BagRuleData.Rows.Remove(row);
                }
                // Each CRLF-separated line becomes one row, so an empty BagNumber still yields one
                // row with an empty number.
                string[] numStr = Regex.Split(this.BagNumber, "\r\n", RegexOptions.IgnoreCase);
                DataTable numData = new System.Data.DataTable();
                numData.Columns.Add("BagType", typeof(string));
                numData.Columns.Add("BagNum", typeof(string));
                foreach (var str in numStr)
                {
                    DataRow row = numData.NewRow();
                    if (VisiIn != "Collapsed")
                    {
                        row["BagType"] = "Out";
                    }
                    else
                    {
                        row["BagType"] = "Site";
                    }
                    row["BagNum"] = str;
                    // The stored table may have no rows, either because it is new and column-less
                    // or because the removal above emptied it. In that case rows are built in
                    // numData, which has the BagType and BagNum columns, and numData then replaces
                    // the stored table. Otherwise the values are copied into the stored table
                    // through ItemArray, because a DataRow can only be added to the table that
                    // created it.
                    if (hawbset.BagNumData.Rows.Count == 0)
                    {
                        numData.Rows.Add(row);
                    }
                    else
                    {
                        hawbset.BagNumData.Rows.Add(row.ItemArray);
                    }
                }
                if (numData.Rows.Count > 0)
                {
                    if (hawbset.BagNumData.Rows.Count == 0)
                    {
                        hawbset.BagNumData = numData;
                    }
                }
                // Rules go through the same replace-or-append steps as the numbers.
                string[] ruleStr = Regex.Split(this.BagRule, "\r\n", RegexOptions.IgnoreCase);
                DataTable ruleData = new System.Data.DataTable();
                ruleData.Columns.Add("BagType", typeof(string));
                ruleData.Columns.Add("BagRule", typeof(string));
                foreach (var str in ruleStr)
                {
                    DataRow row = ruleData.NewRow();
                    if (VisiIn != "Collapsed")
                    {
                        row["BagType"] = "Out";
                    }
                    else
                    {
                        row["BagType"] = "Site";
                    }
                    row["BagRule"] = str;
                    if (hawbset.BagRuleData.Rows.Count == 0)
                    {
                        ruleData.Rows.Add(row);
                    }
                    else
                    {
                        hawbset.BagRuleData.Rows.Add(row.ItemArray);
                    }
                }
                if (ruleData.Rows.Count > 0)
                {
                    if (hawbset.BagRuleData.Rows.Count == 0)
                    {
                        hawbset.BagRuleData = ruleData;
                    }
                }
                // The voice flag is only written for the Out type, so saving in Site mode keeps
                // whatever value was stored.
                if (VisiIn != "Collapsed")
                {
                    hawbset.IsReadOutVoice = IsChecked;
                }
                SerializeUtils.Save<OrderInputPreSettingModel>();
                MessageBox.Show(Language.Get("Lang.SaveSuccess"));
                // Setting DialogResult closes a window shown with ShowDialog and reports true to
                // its caller. An exception anywhere above shows its message and leaves the window
                // open.
                win.DialogResult = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        public void CloseWindown(Window win)
        {
            win.Close();
        }
    }
}
