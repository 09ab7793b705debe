/*
 * Expects online when any listed host answers; nohost.invalid uses a reserved domain that never
 * resolves, so alone it means offline.
 */
using PalettePlayer;
using Xunit;

namespace Paltte_Tests
{
    public class CheckNetWorkTests
    {
        [Fact]
        public void OnlineWhenAnyHostAnswers()
        {
            Assert.True(CheckNetWork.CheckInternetStatus(new string[] { "nohost.invalid", "localhost" }));
            Assert.False(CheckNetWork.CheckInternetStatus(new string[] { "nohost.invalid" }));
        }
    }
}
