/*
 * Plays stage 10 to its clear: the unground knife leaves ItemZenmai hidden, and grinding the knife
 * first lets it cut.
 */
using Xunit;

public class St10Test
{
	[Fact]
	public void TheKnifeGroundOnTheRockCutsTheZenmai()
	{
		Play.Start("st10");
		Assert.False(Play.Hit("ItemZenmai"));
		Play.Taps("ZoomKnife", "ItemNonGrindKinfe", "UseItem1", "Gimmic_UpZenmai", "Zenmai");
		Game.Wait(1f);
		Assert.False(Game.Find("ItemZenmai").activeInHierarchy);
		Game.Tap("BtnClose");
		// Five swipes that alternate -60 and 60 grind the knife.
		for (int i = 0; i < 5; i++) Game.Swipe("KinfeGrind", i % 2 == 0 ? -60f : 60f);
		Play.Taps("BtnClose2", "UseItem1", "Gimmic_UpZenmai", "Zenmai", "ItemZenmai");
		Play.AssertCleared(10);
	}
}
