using Xunit;

public class St10Test
{
	[Fact]
	public void TheKnifeGroundOnTheRockCutsTheZenmai()
	{
		Play.Start("st10");
		Play.Taps("ZoomKnife", "ItemNonGrindKinfe", "UseItem1");
		for (int i = 0; i < 5; i++) Game.Swipe("KinfeGrind", i % 2 == 0 ? -60f : 60f);
		Play.Taps("BtnClose2", "UseItem1", "Zenmai", "ItemZenmai");
		Play.AssertCleared(10);
	}
}
