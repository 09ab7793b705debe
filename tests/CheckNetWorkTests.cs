using PalettePlayer;
using Xunit;

namespace Paltte_Tests
{
    public class CheckNetWorkTests
    {
        [Fact]
        public void OnlineOnlyWhenEveryHostAnswers()
        {
            Assert.True(CheckNetWork.CheckInternetStatus(new string[] { "localhost" }));
            Assert.False(CheckNetWork.CheckInternetStatus(new string[] { "localhost", "nohost.invalid" }));
        }
    }
}
