using Xunit;

public class St1Test
{
	[Fact]
	public void ShakingTheTreeThreeTimesDropsTheAppleThatClears()
	{
		Play.ClearStage1();
	}
}
