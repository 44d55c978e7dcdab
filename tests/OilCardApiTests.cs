/*
 * Exercises the OilCard endpoints through the shared ApiFixture under an owner unique to each
 * test. BuySellExchange records buys, sales and a return in a fixed order. The tests read back
 * stock, monthly lists and yearly statistics, or check that bad entries are refused without
 * changing stock.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace TMS.Tests
{
    [Collection("server")]
    public class OilCardApiTests
    {
        private readonly ApiFixture api;
        private readonly string owner = "oc-" + Guid.NewGuid().ToString("N").Substring(0, 8);

        public OilCardApiTests(ApiFixture api)
        {
            this.api = api;
        }

        private string Post(string action, string card, string date, int? amount = null)
        {
            // Amount may be null; sales are sent without one and each counts as one card, as the
            // stock figures show.
            return (string)JToken.Parse(api.Post("OilCard/" + action, new { OilCardNumber = card, BuyDate = date, Amount = amount, Owner = owner }));
        }

        private JArray Get(string query)
        {
            return JArray.Parse(api.Get("OilCard/" + query + "&Owner=" + owner));
        }

        private static string Stock(JArray rows)
        {
            // Renders rows as "card=amount" pairs joined by commas, in the order the endpoint
            // returns them.
            return string.Join(",", rows.Select(r => (string)r["OilCardNumber"] + "=" + (long)r["Amount"]));
        }

        /// <summary>A(3 in Nov, 1 in Dec), B(2 in Dec); Dec: A sold once, B twice, one B returned.</summary>
        private void BuySellExchange()
        {
            Assert.Equal("成功", Post("AddOilCardInfo", "A", "2019-11-03", 3));
            Assert.Equal("成功", Post("AddOilCardInfo", "B", "2019-12-02", 2));
            Assert.Equal("成功", Post("AddOilCardInfo", "A", "2019-12-04", 1));
            Assert.Equal("成功", Post("AddSalesInfo", "A", "2019-12-05"));
            Assert.Equal("成功", Post("AddSalesInfo", "B", "2019-12-06"));
            Assert.Equal("成功", Post("AddSalesInfo", "B", "2019-12-07"));
            Assert.Equal("成功", Post("AddExChangeInfo", "B", "2019-12-09", 1));
        }

        [Fact]
        public void StockFollowsBuysSalesAndReturns()
        {
            BuySellExchange();
            // A: 3 + 1 bought − 1 sold = 3. B: 2 bought − 2 sold + 1 returned = 1.
            Assert.Equal("A=3,B=1", Stock(Get("FindInStockByList?OilCardNumber=")));
            // Stock is taken as of the end of November, when only A's first buy of 3 exists.
            Assert.Equal("A=3", Stock(Get("FindInStockByListForMonth?Year=2019&Month=11&OilCardNumber=")));
            Assert.Equal("B=1", Stock(Get("FindOilCardByNumber?OilCardNumber=B")));
            Assert.Equal(2, Get("FindByBuyList?Year=2019&Month=12&OilCardNumber=").Count);
            // Month=0 covers the whole year, giving B's two December sales.
            Assert.Equal(2, Get("FindBySalesList?Year=2019&Month=0&OilCardNumber=B").Count);
            Assert.Single(Get("FindExChangeByList?Year=2019&Month=12&OilCardNumber="));
        }

        [Fact]
        public void StatisticsCountEachMonthAndStockAtMonthEnd()
        {
            BuySellExchange();
            var rows = Get("FindByStaticsList?Year=2019").ToDictionary(r => (string)r["BuKindName"],
                r => string.Join(",", new[] { "Month10Num", "Month11Num", "Month12Num", "MonthTotalNum" }.Select(k => (int)r[k])));
            Assert.Equal("0,3,3,6", rows["购买"]);
            Assert.Equal("0,0,3,3", rows["出售"]);
            Assert.Equal("0,0,1,1", rows["退换"]);
            // Month-end stock: November 3, December 3 + 3 − 3 + 1 = 4. MonthTotalNum is the
            // December stock, not a sum of the months.
            Assert.Equal("0,3,4,4", rows["库存"]);
        }

        [Theory]
        [InlineData("AddOilCardInfo", "", 1, "油卡卡号不能为空")]
        [InlineData("AddSalesInfo", "C", null, "该油卡没有库存")]
        [InlineData("AddExChangeInfo", "C", 2, "退换数量超过已出售数量")]
        public void Refused(string action, string card, int? amount, string message)
        {
            // Card C is bought once and sold once, so its stock is 0 and one card has been sold.
            // An empty number, a sale with no stock, or a return of 2 against 1 sold is then
            // refused.
            Assert.Equal("成功", Post("AddOilCardInfo", "C", "2019-01-01", 1));
            Assert.Equal("成功", Post("AddSalesInfo", "C", "2019-01-02"));
            Assert.Equal(message, Post(action, card, "2019-01-03", amount));
            // Every refusal leaves C's stock at 0, so nothing refused is written.
            Assert.Equal("C=0", Stock(Get("FindOilCardByNumber?OilCardNumber=C")));
        }
    }
}
