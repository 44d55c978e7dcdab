/*
 * Drives the finance endpoints (BlanceSheet, FixedaAssets, ProFitTable, SalaryPayment) through the
 * shared ApiFixture. Every test writes under an owner of its own, then reads its rows back by year
 * or month. The assertions check derived totals, row order and updates against those reads. Add
 * and update calls answer a JSON string, unwrapped by Post, and reads answer a JSON array, parsed
 * by Get.
 */
using System;
using Newtonsoft.Json.Linq;
using Xunit;

namespace TMS.Tests
{
    [Collection("server")]
    public class FinanceApiTests
    {
        private readonly ApiFixture api;
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets a fresh eight-character
        /// owner. Its per-owner reads then see only its own rows.
        /// </summary>
        private readonly string owner = "fin-" + Guid.NewGuid().ToString("N").Substring(0, 8);

        public FinanceApiTests(ApiFixture api)
        {
            this.api = api;
        }

        private string Post(string path, object body)
        {
            // The answer body is a JSON string, so it is parsed and then cast to unwrap the
            // quotes.
            return (string)JToken.Parse(api.Post(path, body));
        }

        private JArray Get(string query)
        {
            return JArray.Parse(api.Get(query));
        }

        [Fact]
        public void BlanceSheet_AddedReadForItsYearInLineOrder_Updated()
        {
            // Line numbers are strings, and "10" is added before "2". The read must return "2"
            // first, so the sort is numeric; a string order would put "10" first.
            Assert.Equal("成功", Post("BlanceSheet/AddBlanceSheet", new { Assets = "货币资金", AssetsLineNo = "10", AssetsEndYear = 200m, Owner = owner, CreatedDate = "2019-12-31" }));
            Assert.Equal("成功", Post("BlanceSheet/AddBlanceSheet", new { Assets = "流动资产", AssetsLineNo = "2", Owner = owner, CreatedDate = "2019-06-30" }));
            // Only rows whose CreatedDate falls in the requested year are returned. Both rows are
            // in 2019, and the 2020 read that follows is empty.
            JArray rows = Get("BlanceSheet/GetBlanceSheet?Owner=" + owner + "&Year=2019");
            Assert.Equal(new[] { "2", "10" }, new[] { (string)rows[0]["AssetsLineNo"], (string)rows[1]["AssetsLineNo"] });
            Assert.Empty(Get("BlanceSheet/GetBlanceSheet?Owner=" + owner + "&Year=2020"));
            // rows[1] is the line-10 row. Its AssetsEndYear goes from 200 to 300, and the re-read
            // at the same position shows the change.
            Assert.Equal("成功", Post("BlanceSheet/UpdateBlanceSheet", new { Id = (long)rows[1]["Id"], Assets = "货币资金", AssetsLineNo = "10", AssetsEndYear = 300m }));
            Assert.Equal(300m, (decimal)Get("BlanceSheet/GetBlanceSheet?Owner=" + owner + "&Year=2019")[1]["AssetsEndYear"]);
        }

        [Fact]
        public void FixedaAssets_TotalIsCountTimesPrice_OnAddAndUpdate()
        {
            // The lower-case name, price and id are the property names these endpoints read. Total
            // is expected to be 3 × 1200.50 = 3601.50.
            Assert.Equal("成功", Post("FixedaAssets/AddFixedaAssets", new { name = "电脑", Count = 3, price = 1200.50m, Owner = owner }));
            JToken row = Get("FixedaAssets/GetFixedaAssets?Owner=" + owner)[0];
            Assert.Equal(3601.50m, (decimal)row["Total"]);
            // The total is recomputed on update: 4 × 1200.50 = 4802.
            Assert.Equal("成功", Post("FixedaAssets/UpdateFixedaAssets", new { id = (long)row["id"], name = "电脑", Count = 4, price = 1200.50m }));
            Assert.Equal(4802m, (decimal)Get("FixedaAssets/GetFixedaAssets?Owner=" + owner)[0]["Total"]);
        }

        [Fact]
        public void ProFit_AddedReadForItsYear_Updated()
        {
            Assert.Equal("成功", Post("ProFitTable/AddProFit", new { Project = "主营业务收入", CurrentAmount = 5000m, Owner = owner, CreatedDate = "2019-03-01" }));
            JToken row = Get("ProFitTable/FindProFit?Owner=" + owner + "&Year=2019")[0];
            Assert.Equal("主营业务收入", (string)row["Project"]);
            Assert.Equal("成功", Post("ProFitTable/UpdateProFit", new { Id = (long)row["Id"], Project = "主营业务收入", CurrentAmount = 5500m }));
            Assert.Equal(5500m, (decimal)Get("ProFitTable/FindProFit?Owner=" + owner + "&Year=2019")[0]["CurrentAmount"]);
            // An Id that matches no row is answered with a not-found message instead of the
            // success string.
            Assert.Equal("记录不存在", Post("ProFitTable/UpdateProFit", new { Id = -1 }));
        }

        [Fact]
        public void Salary_TotalsFollowTheAmounts_ReadForItsMonth()
        {
            // The expected sums: yingfaheji = baseSalary + jiabanSalary = 3000 + 500 = 3500;
            // koukuanheji = qingjia = 100; shifaSalary = 3500 − 100 = 3400.
            Assert.Equal("成功", Post("SalaryPayment/AddSalary", new { name = "张三", baseSalary = 3000m, jiabanSalary = 500m, qingjia = 100m, SalaryDate = "2019-05-05", Owner = owner }));
            JToken row = Get("SalaryPayment/GetSalaryPayment?Year=2019&Month=5&Owner=" + owner)[0];
            Assert.Equal(new[] { 3500m, 100m, 3400m }, new[] { (decimal)row["yingfaheji"], (decimal)row["koukuanheji"], (decimal)row["shifaSalary"] });
            // The read is filtered by the month of SalaryDate, so June finds nothing.
            Assert.Empty(Get("SalaryPayment/GetSalaryPayment?Year=2019&Month=6&Owner=" + owner));
            // This update omits jiabanSalary and qingjia and adds butie and qita. The new totals
            // are 3000 + 200 = 3200, 50 and 3150, so the omitted amounts no longer count.
            Assert.Equal("成功", Post("SalaryPayment/UpdateSalary", new { id = (long)row["id"], name = "张三", baseSalary = 3000m, butie = 200m, qita = 50m, SalaryDate = "2019-05-05" }));
            // Month=0 still returns the May row, so the read is expected to cover the whole year
            // when the month is 0.
            row = Get("SalaryPayment/GetSalaryPayment?Year=2019&Month=0&Owner=" + owner)[0];
            Assert.Equal(new[] { 3200m, 50m, 3150m }, new[] { (decimal)row["yingfaheji"], (decimal)row["koukuanheji"], (decimal)row["shifaSalary"] });
        }
    }
}
