using CPS_NoneDisplay.Tools;
using Xunit;

namespace CPS_NoneDisplay.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void ToneCodesHoldOffCtcssAndDcs()
        {
            CommonFuncticon.InitCodes();
            Assert.Equal("关闭", CommonFuncticon.Codes[0]);
            Assert.Contains("88.5", CommonFuncticon.Codes);
            Assert.Contains("D023N", CommonFuncticon.Codes);
            Assert.Contains("D754I", CommonFuncticon.Codes);
        }
    }
}
