using TMS.Core;
using Xunit;

namespace TMS.Tests
{
    public class CoreRulesTests
    {
        [Fact]
        public void CheckIsInt_GivesTheNumberOrNull()
        {
            int? data;
            Assert.True(CommonHelp.checkIsInt("42", out data));
            Assert.Equal(42, data);
            // A non-integer string returns false and also resets the out value to null.
            Assert.False(CommonHelp.checkIsInt("4.2", out data));
            Assert.Null(data);
        }
    }
}
