using System.Data;
using System.Linq;
using TMS.Client.Utils;
using TMS.Client.ViewModels;
using Xunit;

namespace TMS.Tests
{
    /// <summary>
    /// 客户管理: the ticks the registration review's delete and review rest on, without WPF.
    /// </summary>
    [Collection("Environmental.Permission")]
    public class CustomerRulesTests
    {
        /// <summary>
        /// This shares a collection with other tests that set the static Environmental.Permission,
        /// so they never run in parallel.
        /// </summary>
        [Fact]
        public void RegistrationReview_SelectAllTicksEveryRowAndTheMixedStateLeavesThem()
        {
            Environmental.Permission = "W_ClientAuditing";
            var table = new DataTable();
            table.Columns.Add("ID");
            table.Columns.Add(DataColumnUtils.IsSelectedDefaultFalse);
            table.Rows.Add("1", true);
            table.Rows.Add("2", false);
            var vm = new CustomerRegistrationReviewListViewModel { DataTable = table };
            Assert.Equal("Visible", vm.ClientAuditingAuth);
            // Null, the mixed state, leaves each tick as it was; only true ticks every row.
            vm.IsSelectAll = null;
            Assert.Equal(new[] { "True", "False" }, table.Rows.Cast<DataRow>().Select(r => r["IsSelected"].ToString()));
            vm.IsSelectAll = true;
            Assert.Equal(new[] { "True", "True" }, table.Rows.Cast<DataRow>().Select(r => r["IsSelected"].ToString()));
        }
    }
}
