using Xunit;

namespace Program.Tests
{
    public class HaspTests
    {
        [Fact]
        public void LocalLoginWithNoKeyFails()
        {
            string status = "";
            Assert.False(new HaspDLL.HaspDLL().LogIn(ref status));
            Assert.Equal("HaspNotFound", status);
        }
    }
}
