/*
 * Plays stage 22 to its clear: the wheel buttons release no wheel on 0, 1, 1, 1, 3 and do after
 * one more 3. Three wheels go on first and the yellow one is fetched after, since the item box
 * holds three; the cart then yields the screw.
 */
using Xunit;

public class St22Test
{
	[Fact]
	public void TheFourWheelsOnTheCartCarryTheScrewThatClears()
	{
		Play.Start("st22");
		Assert.False(Play.Hit("ZoomCart") || Play.Hit("ItemScrew"));
		Play.Taps("Gimmic_UpWheels", "WheelBtn0", "WheelBtn1", "WheelBtn1", "WheelBtn1", "WheelBtn3");
		Assert.False(Play.Hit("GetWheel0"));
		Play.Taps("WheelBtn3", "GetWheel0", "Itemstwheel_green", "GetWheel1", "Itemstwheel_blue", "GetWheel2", "Itemstwheel_red", "BtnClose");
		Play.Taps("UseItem1", "SetWheel0", "UseItem2", "SetWheel1", "TrunBox", "UseItem3", "SetWheel2");
		Play.Taps("Gimmic_UpWheels", "GetWheel3", "Itemstwheel_yellow", "BtnClose", "UseItem1", "SetWheel3");
		Play.Taps("ZoomCart", "ItemCart", "ZoomScrew", "UseItem1", "ItemScrew");
		Play.AssertCleared(22);
	}
}
