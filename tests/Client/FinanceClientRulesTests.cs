using System.Data;
using TMS.Client.ViewModels.FM;
using Xunit;

namespace TMS.Tests
{
    /// <summary>
    /// 财务管理 screens' rules that run without WPF.
    /// </summary>
    public class FinanceClientRulesTests
    {
        [Fact]
        public void Receivable_RemainAmountIsTheBillAmountLessWhatWasWithheld()
        {
            var bills = new DataTable();
            bills.Columns.Add("BILL_AMOUNT");
            bills.Columns.Add("WITHHOLD_AMOUNT");
            // The columns hold strings: 120.50 − 20 = 100.50.
            bills.Rows.Add("120.50", "20");
            var vm = new ReceivableViewModel { Row = bills.DefaultView[0] };

            vm.FindRemainAmount();
            Assert.Equal(100.50m, vm.RemainAmount);

            // With no row the result is null, not 0.
            vm.Row = null;
            vm.FindRemainAmount();
            Assert.Null(vm.RemainAmount);
        }
    }
}
