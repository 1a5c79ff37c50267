using LanreVex.Base.Extensions;
using Xunit;

public class LanreVexBaseTests
{
    [Fact]
    public void Numbers_are_shortened_only_above_a_thousand_and_a_million()
    {
        Assert.StartsWith("1,5", 1500.0.ToNumeric(true));
        Assert.EndsWith("K", 1500.0.ToNumeric(true));
        Assert.EndsWith("M", 2500000.0.ToNumeric(true));
        Assert.Equal(1000.0.ToNumeric(), 1000.0.ToNumeric(true));
        Assert.Equal((-5000.0).ToNumeric(), (-5000.0).ToNumeric(true));
    }
}
