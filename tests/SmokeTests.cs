using RenreTix.Utilities;
using Xunit;

public class SmokeTests
{
    [Fact]
    public void Builds() { Assert.Equal(0, Constants.ZERO); }
}
