using TMS.Client.Utils;
using TMS.Client.ViewModels;
using Xunit;

namespace TMS.Tests
{
    /// <summary>
    /// 线路渠道管理: the price list screen's rules that run without WPF.
    /// </summary>
    [Collection("Environmental.Permission")]
    public class LineChannelRulesTests
    {
        static PriceListManagementViewModel NewPriceList()
        {
            // The permission is set before the view model is built, which gives PriceAuth
            // "Visible" below.
            Environmental.Permission = "W_Price";
            return new PriceListManagementViewModel();
        }

        /// <summary>
        /// Type 0 shows only the total price and null hides every input. The view model's own texts
        /// mix "visible" and "Collapsed".
        /// </summary>
        [Theory]
        [InlineData(0, "visible", "Collapsed", "Collapsed", "Collapsed", "Collapsed")]
        [InlineData(1, "Collapsed", "Collapsed", "visible", "visible", "visible")]
        [InlineData(2, "Collapsed", "visible", "visible", "visible", "Collapsed")]
        [InlineData(3, "Collapsed", "Collapsed", "Collapsed", "visible", "visible")]
        [InlineData(null, "Collapsed", "Collapsed", "Collapsed", "Collapsed", "Collapsed")]
        public void PriceList_PriceTypeShowsItsInputs(int? type, string total, string first, string unitWeight, string unitPrice, string additional)
        {
            var vm = NewPriceList();
            vm.PriceType = type;
            Assert.Equal(new[] { total, first, unitWeight, unitPrice, additional },
                new[] { vm.TotalPriceVisible, vm.FirstPriceVisible, vm.UnitWeightVisible, vm.UnitPriceVisible, vm.AdditionalPriceVisible });
        }

        [Fact]
        public void PriceList_CargoRadiosKeepTheKindChosenAndNoRowMeansAdd()
        {
            var vm = NewPriceList();
            Assert.Equal("Visible", vm.PriceAuth);
            // The default cargo type is 1. Choosing the bag gives 2 and clears the other two
            // radios.
            Assert.Equal(1, vm.CargoType);
            vm.TypeBag = true;
            vm.TypePackage = false;
            Assert.Equal(2, vm.CargoType);
            Assert.Equal(new bool?[] { false, false, true }, new[] { vm.TypeFile, vm.TypePackage, vm.TypeBag });
            // Any selected item index (here 3) means modify, and Clear goes back to add.
            vm.PriceItemSelectedIndex = 3;
            Assert.Equal("Visible", vm.IsModify);
            vm.ClearCommand.Execute();
            Assert.Equal(new[] { "Visible", "Collapsed" }, new[] { vm.IsAdd, vm.IsModify });
        }
    }
}
