using UnityEngine.Hosting;
using Xunit;

public class SmokeTests
{
	[Fact]
	public void MenuShowsItsScreen()
	{
		Play.Start("testeGUI");
		Assert.Equal("MainMenu", NguiManager.Instance.AtuaScreen.ScreenId);
		Assert.Empty(Host.Exceptions);
	}
}
