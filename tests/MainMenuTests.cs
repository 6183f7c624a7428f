/*
 * Tests starting a free game from the main menu and the first change of day, driven by Game.Run
 * commands.
 */
using System.IO;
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
		// An empty tower name in option 19 must not start the game, so the demo keeps running.
		Game.Run("click mainMenuScript.BUTTON_NewGame", "set mainMenuScript.elementsOptions 19 ", "click mainMenuScript.BUTTON_NewGame_Start");
		Assert.True(Game.Get<mainScript>().DEMOMODE);
		Game.Run("set mainMenuScript.elementsOptions 19 Skyline", "set mainMenuScript.elementsOptions 39 0",
			"set mainMenuScript.elementsOptions 50 true", "click mainMenuScript.BUTTON_NewGame_Start", "wait 2");
		mainScript mS = Game.Get<mainScript>();
		Assert.False(mS.DEMOMODE);
		Assert.Equal("Skyline", mS.towerName);
		Assert.NotEmpty(Game.Get<mapScript>().arrayObjectScripts);
		Assert.True(mS.uhrzeit > 360);
		Assert.DoesNotContain("menus[", Game.Run("screen"));
	}

	[Fact]
	public void NewDayGivesTenantsWhileDemandLastsAndCollectsTheirRent()
	{
		Game.Start();
		Game.Run("click mainMenuScript.BUTTON_NewGame", "set mainMenuScript.elementsOptions 50 true", "click mainMenuScript.BUTTON_NewGame_Start", "wait 1");
		mainScript mS = Game.Get<mainScript>();
		mS.markt_office_m = 3;
		mS.uhrzeit = 1439;
		long money = mS.money;
		// With uhrzeit at 1439, 0.2 s rolls the game into day 2.
		Game.Run("wait 0.2");
		objectScript[] offices = Game.Get<mapScript>().arrayObjectScripts.Where(o => o.typ == 3).ToArray();
		Assert.Equal((2, 3, 0), (mS.day, offices.Count(o => o.myMieter), mS.markt_office_m));
		// Three offices filled from a market of 3 pay 3 × rent at once. The day's save lands in
		// savegame0.txt as a money= line.
		Assert.Equal(money + 3 * offices[0].miete, mS.money);
		Assert.True(Game.Get<menuScript>().sfx[12].isPlaying);
		Assert.Contains("money=" + mS.money + "\n", File.ReadAllText(Path.Combine(Application.persistentDataPath, "savegame0.txt")));
	}
}
