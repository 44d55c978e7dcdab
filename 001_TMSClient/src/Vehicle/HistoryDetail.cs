/*
 * Shows, in a shaped dialog, the history records of one vehicle for one chosen kind of business.
 * The four-argument constructor puts the plate number and owner name into the remark label, then
 * hands the kind code and id to getData. getData picks one loader by the code and sets the header
 * text. Each loader builds a web API URL from Program.WebApiUrl, the id and the logged-in user's
 * Owner, fetches JSON, turns it into a typed list, then replaces the grid's columns and adds one
 * numbered row per record. On a request error the loader shows a message box and leaves the grid
 * untouched.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TMS.Core.Client.Common;
using TMS.Core.Common;
using TMS.Core.DataService;
using TMS.Core.Utility;
using Telerik.WinControls.UI;
using TMS.Client.ClientHelp;

namespace TMS.Client.Vehicle
{
    public partial class HistoryDetail : ShapedForm
    {
        private Telerik.WinControls.UI.RadTitleBar radTitleBar1;
        private Telerik.WinControls.RoundRectShape roundRectShapeForm;
        private Telerik.WinControls.RoundRectShape roundRectShapeTitle;
        /// <summary>
        /// The one grid shared by every loader; each loader clears and re-adds its own columns
        /// before adding rows, so the layout follows the last loader that ran.
        /// </summary>
        private Telerik.WinControls.UI.RadGridView radGridViewDetail;
        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.Label labelRemark;
        private Telerik.WinControls.Themes.VisualStudio2012LightTheme visualStudio2012LightTheme1;
        /// <summary>
        /// Holds designer-created components that need disposal; it stays null when the designer
        /// adds none, and Dispose checks for that.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only builds the designer layout; nothing is loaded and the labels keep their designer
        /// text.
        /// </summary>
        public HistoryDetail()
        {
            InitializeComponent();
        }
        /// <summary>
        /// n is the kind code read by getData, num and name go only into the remark label, and id
        /// is sent to the server as the record key. InitializeComponent must run first because the
        /// label and grid fields are created there.
        /// </summary>
        public HistoryDetail(int n, string num, string name, string id)
        {
            InitializeComponent();
            labelRemark.Text = string.Format("车牌号：{0}，车主姓名：{1}", num, name);
            getData(n, id);
        }

        /// <summary>
        /// Routes by code: 88, 89, 91 and 92 each run a loader and set a header, 90 sets only the
        /// header, and any other code does neither, so the header keeps its designer text.
        /// </summary>
        private void getData(int n, string id)
        {
            // An empty id or the string "0" means there is no record: the grid field is set to
            // null and the method returns before any request or header change.
            if (string.IsNullOrEmpty(id) || id == "0")
            {
                radGridViewDetail = null;
                return;
            }
              // The header is set after the loader returns, so it changes even when the loader
              // stopped early on an error or a null list.
              switch (n)
              {
                  case 88:
                      getDataCheck(id);
                      labelHeader.Text = "审车历史记录详细";
                      break;
                  case 89:
                      getDateOperation(id);
                      labelHeader.Text = "营运信息办理历史记录详细";
                      break;
                  case 90:
                      labelHeader.Text = "二保办理历史记录详细";
                      break;
                  case 91:
                      getDateGPS(id);
                      labelHeader.Text = "GPS缴费历史记录详细";
                      break;
                  case 92:
                      getDateInsurance(id);
                      labelHeader.Text = "保险业务办理历史记录详细";
                      break;
              }

        }
        /// <summary>
        /// Loads GPS payment records for the id. RequestJsonGetMethod reports failure through
        /// errMsg, not an exception; any non-empty message stops here before the grid is touched.
        /// </summary>
        private void getDateGPS(string id)
        {
            string errMsg = "";
            string url = String.Format("{0}VehicleInfo/GetGPS?id={1}&owner={2}", Program.WebApiUrl, id, Program.LoginUser.Owner);
            string webApiJson = WebApiMethod.RequestJsonGetMethod(url, out errMsg);
            if (errMsg != "")
            {
                MessageBox.Show(errMsg);
                return;

            }
            // A null list leaves the existing columns and rows unchanged; an empty list still
            // rebuilds the columns but adds no rows.
            var dataList = JsonUtils.DeserializeJsonToList<GPSPrefessional>(webApiJson);
            if (dataList == null)
            {
                return;
            }
            // The values passed to Rows.Add below are positional and must stay in the same order
            // as these seven columns.
            radGridViewDetail.Columns.Clear();
            radGridViewDetail.Columns.Add("id", "序号");
            radGridViewDetail.Columns.Add("num", "车牌号");
            radGridViewDetail.Columns.Add("gpsprovider", "终端服务商");
            radGridViewDetail.Columns.Add("gpsmoney", "终端金额");
            radGridViewDetail.Columns.Add("dateGPSEnd", "截止日期");
            radGridViewDetail.Columns.Add("workdate", "办理日期");
            radGridViewDetail.Columns.Add("people", "业务员");
            // i is a 1-based display counter, not a record key: three records get 1, 2 and 3 in
            // the first column.
            int i = 1;
            foreach (var data in dataList)
            {
                radGridViewDetail.Rows.Add(
                    i, data.VehicleNumber, data.ServiceProvider,
                    data.Money, data.EndDate, data.WorkDate,
                    data.CreatedBy);
                i++;
            }
        }
        /// <summary>
        /// Same fetch-and-fill steps as getDateGPS, against the GetOperation endpoint and with
        /// eleven columns.
        /// </summary>
        private void getDateOperation(string id)
        {
            string errMsg = "";
            string url = String.Format("{0}VehicleInfo/GetOperation?id={1}&owner={2}", Program.WebApiUrl, id, Program.LoginUser.Owner);
            string webApiJson = WebApiMethod.RequestJsonGetMethod(url, out errMsg);
            if (errMsg != "")
            {
                MessageBox.Show(errMsg);
                return;

            }
            var dataList = JsonUtils.DeserializeJsonToList<Veh_OperationProfessional>(webApiJson);
            if (dataList == null)
            {
                return;
            }
            radGridViewDetail.Columns.Clear();
            radGridViewDetail.Columns.Add("id", "序号");
            radGridViewDetail.Columns.Add("num", "车牌号");
            radGridViewDetail.Columns.Add("process", "流程编号");
            radGridViewDetail.Columns.Add("operationnum", "营运证号");
            radGridViewDetail.Columns.Add("BusinessLicenseNumber", "经营许可证号");
            radGridViewDetail.Columns.Add("issorg", "所属运管站");
            radGridViewDetail.Columns.Add("dateonline", "上线日期");
            radGridViewDetail.Columns.Add("dateCertificateStart", "开始日期");
            radGridViewDetail.Columns.Add("dateCertificateEnd", "截止日期");
            radGridViewDetail.Columns.Add("workdate", "办理日期");
            radGridViewDetail.Columns.Add("people", "业务员");
            int i = 1;
            foreach (var data in dataList)
            {
                // Eleven values for eleven columns: OnlineDate, VaildDateStart and VaildDateEnd
                // land in the online, start and end date columns only by position, so a new column
                // needs its value inserted at the same place here.
                radGridViewDetail.Rows.Add(
                    i, data.Veh_VehicleNumber, data.ProcessNum,
                    data.OperationNumber, data.BusiLicenseNo, 
                    data.IssueOrg,data.OnlineDate,data.VaildDateStart,data.VaildDateEnd,
                    data.Veh_OLWorkDate,
                    data.CreatedBy);
                i++;
            }
        }
        /// <summary>
        /// Unlike the other loaders, the id is sent as the num query parameter of
        /// getCheckVehHistory.
        /// </summary>
        private void getDataCheck(string id)
        {
            string errMsg = "";
            string url = String.Format("{0}VehicleInfo/getCheckVehHistory?num={1}&owner={2}", Program.WebApiUrl, id, Program.LoginUser.Owner);
            string json = WebApiMethod.RequestJsonGetMethod(url, out errMsg);
            if (errMsg != "")
            {
                MessageBox.Show(errMsg);
                return;

            }
            var dataList = JsonUtils.DeserializeJsonToList<CheckResultModel>(json);
            if (dataList == null)
            {
                return;
            }
            radGridViewDetail.Columns.Clear();
            radGridViewDetail.Columns.Add("id", "序号");
            radGridViewDetail.Columns.Add("num", "车牌号");
            radGridViewDetail.Columns.Add("name", "车主姓名");
            radGridViewDetail.Columns.Add("phone", "车主手机");
            radGridViewDetail.Columns.Add("Process", "流程编号");
            // Process, type, xingh, chejia and fadongji are added and then hidden, yet still get
            // values below, so the data stays in each row while the visible grid shows only the
            // other eight columns.
            radGridViewDetail.Columns["Process"].IsVisible = false;
            radGridViewDetail.Columns.Add("type", "车辆类型");
            radGridViewDetail.Columns["type"].IsVisible = false;
            radGridViewDetail.Columns.Add("xingh", "品牌型号");
            radGridViewDetail.Columns["xingh"].IsVisible = false;
            radGridViewDetail.Columns.Add("chejia", "车架号");
            radGridViewDetail.Columns["chejia"].IsVisible = false;
            radGridViewDetail.Columns.Add("fadongji", "发动机号");
            radGridViewDetail.Columns["fadongji"].IsVisible = false;
            radGridViewDetail.Columns.Add("totalweight", "总质量");
            radGridViewDetail.Columns.Add("checkdate", "审车日期");
            radGridViewDetail.Columns.Add("people", "业务员");
            radGridViewDetail.Columns.Add("workdate", "办理日期");
            // Only this loader clears Rows itself. The thirteen values below follow the thirteen
            // columns in order, so VehCheckDate goes under checkdate, UserName under people and
            // CheckDate under workdate.
            radGridViewDetail.Rows.Clear();
            int i = 1;
            foreach(var data in dataList)
            {
                radGridViewDetail.Rows.Add(
                    i,data.VehNum,data.VehName,data.VehPhone,
                    data.Process,data.VehType,data.Vehx,data.VehCJ,data.VehFDJ,data.TotalZ,
                    data.VehCheckDate,data.UserName,data.CheckDate
                    );
                i++;
            }
        }
        /// <summary>
        /// Loads insurance records, each with a TFI part and a BI part, and shows both side by side
        /// on one row across sixteen columns.
        /// </summary>
        private void getDateInsurance(string id)
        {
            string errMsg = "";
            string url = String.Format("{0}VehicleInfo/GetInsurance?id={1}&owner={2}", Program.WebApiUrl, id, Program.LoginUser.Owner);
            string webApiJson = WebApiMethod.RequestJsonGetMethod(url, out errMsg);
            if (errMsg != "")
            {
                MessageBox.Show(errMsg);
                return;

            }
            var dataList = JsonUtils.DeserializeJsonToList<Veh_IPrefessional>(webApiJson);
            if (dataList == null)
            {
                return;
            }
            radGridViewDetail.Columns.Clear();
            radGridViewDetail.Columns.Add("id","序号");
            radGridViewDetail.Columns.Add("num","车牌号");
            radGridViewDetail.Columns.Add("Process","流程编号");
            radGridViewDetail.Columns.Add("InsuranceCompany","交强险公司");
            radGridViewDetail.Columns.Add("InsuranceNumber ","保险单号");
            radGridViewDetail.Columns.Add("InsuranceMoney","购买金额");
            radGridViewDetail.Columns.Add("VechileTaxMoney","车船金额");
            radGridViewDetail.Columns.Add("InsuranceStart","开始日期");
            radGridViewDetail.Columns.Add("InsuranceEnd","截止日期");
            radGridViewDetail.Columns.Add("TradeCompany","商业险公司");
            radGridViewDetail.Columns.Add("TradeNumber","保险单号");
            radGridViewDetail.Columns.Add("TradeMoney","购买金额");
            radGridViewDetail.Columns.Add("TradeStart","开始日期");
            radGridViewDetail.Columns.Add("IradeEnd","截止日期"); 
            radGridViewDetail.Columns.Add("workdate","办理日期");
            radGridViewDetail.Columns.Add("people", "业务员"); 
            
            int  i = 1;
            foreach(var item in dataList)
            {
                #region 交强险公司
                string TFICom = "";   
                // The record holds a company code; the InsuranceCompany dictionary for the user's
                // Owner is fetched, matched on ItemCode, and its ItemName is shown. The fetch runs
                // inside the loop, once for each record.
                IList<Sys_Dictionary>  dicListTFI = ClientHelp.Common.GetDictionaryDataItem("InsuranceCompany", Program.LoginUser.Owner, "1");
                // If the dictionary is null or empty, the record has no code, or no item matches,
                // the cell gets an empty string, not the raw code.
                if (dicListTFI != null && dicListTFI.Count>0 && !string.IsNullOrEmpty(item.TFICompany))
                {
                    Sys_Dictionary dic =dicListTFI.FirstOrDefault(c => c.ItemCode == item.TFICompany);
                    if (dic != null)
                    {
                        TFICom = dic.ItemName;
                    }
    
                }
                #endregion
                
                #region 商业险公司
                string BICom = "";
                // Same lookup as above with the same arguments, matched on BICompany instead.
                IList<Sys_Dictionary> dicListBI = ClientHelp.Common.GetDictionaryDataItem("InsuranceCompany", Program.LoginUser.Owner, "1");
                if (dicListBI != null && dicListBI.Count > 0 && !string.IsNullOrEmpty(item.BICompany))
                {
                    Sys_Dictionary dic = dicListBI.FirstOrDefault(c => c.ItemCode == item.BICompany);
                    if (dic != null)
                    {
                        BICom = dic.ItemName;
                    }
                }
                #endregion

                // Sixteen values for sixteen columns in order; CreatedDate fills workdate and
                // CreatedBy fills people.
                radGridViewDetail.Rows.Add(
                    i,item.Veh_VehicleNumber, item.ProcessNum, 
                    TFICom, item.TFINumber, item.TFIPrice, item.VSTTaxPrice, item.TFIStartDate,item.TFIEndDate,
                    BICom, item.BINumber, item.BIPrice, item.BIStartDate, item.BIEndDate, 
                    item.CreatedDate, item.CreatedBy);
                i++;
            }
        }

        /// <summary>
        /// Frees the designer components only on an explicit dispose, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
