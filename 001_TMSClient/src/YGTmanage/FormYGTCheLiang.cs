/*
 * Fetches vehicle records from a web API and shows them in one grid, with two separate lookups:
 * one by transport certificate number and business number, the other by plate number and plate
 * colour. The constructor builds the controls, then defines the grid's fixed columns. Each search
 * button builds a GET URL on Program.WebApiUrl, turns the JSON reply into a CheLiangModel and,
 * when its status code is "1", binds its Table to the grid, replacing whatever the other search
 * showed. Failures appear in a message box.
 */
using System;
using System.Windows.Forms;
using TMS.Core.Utility;
using TMS.Core.Model;
using TMS.Core.Client.Common;


namespace TMS.Client.YGTmanage
{
    public partial class FormYGTCheLiang : Telerik.WinControls.UI.ShapedForm
    {
        public FormYGTCheLiang()
        {
            InitializeComponent();
            // initData must run after InitializeComponent, because it configures the grid that the
            // designer code creates.
            initData();
        }

        private void initData()
        {
            radGridViewData.Columns.Clear();
            radGridViewData.Rows.Clear();
            // With automatic generation off, a bound table shows only these predefined columns
            // rather than one per source column.
            radGridViewData.MasterTemplate.AutoGenerateColumns = false;
            radGridViewData.Columns.Add("bianhao", "序号");
            radGridViewData.Columns.Add("SuoShuZhan", "所属站");
            radGridViewData.Columns.Add("XuKeZhengHao", "许可证号");
            radGridViewData.Columns.Add("YeHuMC", "业户名称");
            radGridViewData.Columns.Add("CheLiangDLYSZH", "车辆道路运输证");
            radGridViewData.Columns.Add("ChePaiHM", "车牌号码");
            radGridViewData.Columns.Add("ChePaiYS", "车牌颜色");
            radGridViewData.Columns.Add("JingYingFW", "车辆经营范围");
            radGridViewData.Columns.Add("CheLiangYYXL", "车辆运营线路");
            radGridViewData.Columns.Add("ZuiHouYCNSNF", "年审年份");
            radGridViewData.Columns.Add("ZuiHouYCNSRQ", "最后一次年审日期");
            radGridViewData.Columns.Add("CheLiangTBJZSJ", "车辆投保终止时间");
            radGridViewData.Columns.Add("YouXiaoQSRQ", "有效起始日期");
            radGridViewData.Columns.Add("YouXiaoJZRQ", "有效终止日期");
            radGridViewData.Columns.Add("CheLiangZT", "车辆状态");
            radGridViewData.Columns.Add("CheLiangSYND", "年审年份");
            radGridViewData.Columns.Add("xingnengjcrq", "最后一次性能检测日期");
        }

        private void radButtonSelect_Click(object sender, EventArgs e)
        {
            try
            {
                string error = "";
                string strOut = string.Format("{0}ygtApiData/GetCheLiangXX?CheLiangDLYSZH={1}&YeHuBH={2}",
                    Program.WebApiUrl, radTextBoxyunshZH.Text, radTextBoxYeWuBH.Text);
                // A non-empty error from the request means there is no usable reply, so the method
                // reports it and returns before parsing.
                string jsonData = WebApiMethod.RequestJsonGetMethod(strOut, out error);
                if (!string.IsNullOrEmpty(error))
                {
                    MessageBox.Show(error);
                    return;
                }

                CheLiangModel retmodel = JsonUtils.DeserializeJsonToObject<CheLiangModel>(jsonData);

                // Only status "1" counts as success; any other value leaves the grid's current
                // rows in place and shows the server's message.
                if (retmodel.StatusCode == "1")
                {
                    this.radGridViewData.DataSource = retmodel.Table;
                }
                else
                {
                    MessageBox.Show(retmodel.ErrorMessage);
                }

            }
            catch (Exception ex)
            {
                // Exceptions from the request, the deserialization or the binding all end here as
                // a message box.
                MessageBox.Show(ex.Message);
            }
        }

        private void radButtonSelect2_Click(object sender, EventArgs e)
        {
            try
            {
                string error = "";
                string strOut = string.Format("{0}ygtApiData/GetCheLiangXXByCP?ChePaiHM={1}&ChePaiYS={2}",
                    Program.WebApiUrl, radTextBoxChePaiH.Text, radTextBoxChePaiYS.Text);
                // Same flow as radButtonSelect_Click; only the endpoint differs, with plate number
                // and colour sent as the query parameters.
                string jsonData = WebApiMethod.RequestJsonGetMethod(strOut, out error);

                if (!string.IsNullOrEmpty(error))
                {
                    MessageBox.Show(error);
                    return;
                }
                CheLiangModel retmodel = JsonUtils.DeserializeJsonToObject<CheLiangModel>(jsonData);
                if (retmodel.StatusCode == "1")
                {
                    this.radGridViewData.DataSource = retmodel.Table;
                }
                else
                {
                    MessageBox.Show(retmodel.ErrorMessage);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
