using Xunit;

public class StartTests
{
    [Fact]
    public void MatchStartsWithPlayerAndAiTanks()
    {
        var output = new Host().Play("guidance off", "mode Endless", "scene 1", "seconds 6", "tanks");
        var tanks = Host.Lines(output, "tank ");
        Assert.Contains(tanks, t => t.StartsWith("tank 1 "));
        Assert.True(tanks.Length >= 3, output);
    }
}
