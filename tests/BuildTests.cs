using Xunit;

namespace FieldTerminal.Tests
{
    public class HiddenStringTests
    {
        [Fact]
        public void LookupsGiveBackTheirNumber()
        {
            Assert.Equal("1550427150", StringTable.GetString(1550427150));
            Assert.Equal("-12", StringTable.au(-12));
            Assert.Equal("3000000000", StringTable.Get(3000000000u));
            Assert.Equal("7", LocalizedStrings.au(7));
        }
    }
}
