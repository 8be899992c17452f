using Xunit;

public class St22Test
{
	[Fact]
	public void TheFourWheelsOnTheCartCarryTheScrewThatClears()
	{
		Play.Start("st22");
		Play.Taps("WheelBtn0", "WheelBtn1", "WheelBtn1", "WheelBtn1", "WheelBtn3", "WheelBtn3");
		Play.Taps("GetWheel0", "Itemstwheel_green", "GetWheel1", "Itemstwheel_blue", "GetWheel2", "Itemstwheel_red");
		Play.Taps("UseItem1", "SetWheel0", "UseItem2", "SetWheel1", "TrunBox", "UseItem3", "SetWheel2");
		Play.Taps("GetWheel3", "Itemstwheel_yellow", "UseItem1", "SetWheel3");
		Play.Taps("ZoomCart", "ItemCart", "ZoomScrew", "UseItem1", "ItemScrew");
		Play.AssertCleared(22);
	}
}
