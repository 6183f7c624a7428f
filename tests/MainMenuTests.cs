using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests
{
	[Fact]
	public void NewFreeGameStartsFromTheMainMenu()
	{
		Assert.Contains("mainMenuScript.BUTTON_NewGame", Game.Start());
		Game.Run("click mainMenuScript.BUTTON_NewGame", "set mainMenuScript.elementsOptions 19 Skyline", "set mainMenuScript.elementsOptions 39 0",
			"set mainMenuScript.elementsOptions 50 true", "click mainMenuScript.BUTTON_NewGame_Start", "wait 2");
		mainScript mS = Game.Get<mainScript>();
		Assert.False(mS.DEMOMODE);
		Assert.Equal("Skyline", mS.towerName);
		Assert.NotEmpty(Game.Get<mapScript>().arrayObjectScripts);
		Assert.True(mS.uhrzeit > 360);
		Assert.DoesNotContain("menus[", Game.Run("screen"));
	}
}
