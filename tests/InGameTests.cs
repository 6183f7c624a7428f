/*
 * In-game tests of building, demolishing, lifts, unlocks, stars, orders and weather, driven
 * through menuScript commands. M, Map and Main fetch their component on every access, so they
 * follow each restart. Tower starts a new game with option 50 on. Build picks a room type and
 * clicks Build at one column for each listed floor. Shaft reads mapTypTransport for floors 10 to
 * 14 of a column. Upgrade selects the lift at floor 12 and answers the upgrade dialog.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InGameTests
{
	static menuScript M => Game.Get<menuScript>();
	static mapScript Map => Game.Get<mapScript>();
	static mainScript Main => Game.Get<mainScript>();
	static bool On(int i) => Game.Gui(i).activeSelf;

	static void Tower()
	{
		Game.Start();
		Game.Run("click mainMenuScript.BUTTON_NewGame", "set mainMenuScript.elementsOptions 50 true", "click mainMenuScript.BUTTON_NewGame_Start", "wait 1");
	}

	static void Click(string method, int x, int y)
	{
		// The pointer is set before each click, because Build and Pick act where it stands.
		Game.Run("mouse " + x + " " + y, "click menuScript." + method);
	}

	static void Build(int typ, int x, params int[] floors)
	{
		Game.Run("click menuScript.ButtonBuildTyp " + typ);
		foreach (int y in floors) Click("Build", x, y);
	}

	/// <summary>
	/// Range(10, 5) yields floors 10 to 14, the five floors of the starting lift.
	/// </summary>
	static int[] Shaft(int x) => Enumerable.Range(10, 5).Select(y => Map.mapTypTransport[x, y]).ToArray();

	static void Upgrade(int x, string answer)
	{
		Click("Pick false", x, 12);
		// answer is Ja or Nein and completes the name of the dialog button that is pressed.
		Game.Run("click menuScript.BUTTON_UpdateLift", "click menuScript.BUTTON_UpdateLift_" + answer, "wait 1");
	}

	[Fact]
	public void BuildPanelHelpersSetLabelsCharactersDropdownsAndFocus()
	{
		Game.Start(true);
		Game.Run("click menuScript.EnableBuildMenu 1", "click menuScript.RenderGuiCharacter 1");
		string screen = Game.Run("screen");
		Assert.Contains("guiObjects[199] \"Lifts & stairs\"", screen);
		Assert.Contains("guiObjects[207] \"Offices\"", screen);
		Assert.True(On(209) && On(211) && !On(210));
		Game.Run("click menuScript.RenderGuiCharacter 0");
		Assert.True(On(210) && !On(211));
		Game.Run("click menuScript.DisableGuiCharacters");
		Assert.False(On(209) || On(210) || On(211));
		Dropdown d = Game.Gui(369).GetComponent<Dropdown>();
		d.expanded = true;
		Game.Run("click menuScript.CloseAllDropdowns");
		Assert.False(d.expanded);
		Assert.False(M.IsInputFieldFocus());
		M.guiInputField[0].GetComponent<InputField>().isFocused = true;
		Assert.True(M.IsInputFieldFocus());
	}

	[Fact]
	public void DebugTowerBuildsLobbyOfficesAndSkyLobbies()
	{
		// Scenes.debug is static and only needed while the scenes start, so it is reset at once to
		// keep later tests out of debug mode.
		Scenes.debug = true;
		Game.Start(true);
		Scenes.debug = false;
		Game.Run("click menuScript.BuildDebugTower", "wait 25");
		// [279,10] still holds 1 while [280,10] is 0, so the lobby is expected to end at column
		// 279.
		Assert.Equal(new[] { 1, 1, 0, 3, 3, 7 }, new[] { Map.mapTyp[41, 10], Map.mapTyp[279, 10], Map.mapTyp[280, 10], Map.mapTyp[41, 11], Map.mapTyp[280, 24], Map.mapTyp[41, 25] });
	}

	[Fact]
	public void TypeColoursFollowTheToggleFromTheStartAndDropDemolishedRooms()
	{
		Tower();
		Build(3, 121, 15);
		Assert.Contains("type colours 0\n", Game.Run("wait 0.1", "screen"));
		int n = Map.arrTypColorScript.length;
		// Demolishing object 50 and opening guiObjects[51] must drop one entry from
		// arrTypColorScript and from the screen's type colours line.
		Game.Run("click menuScript.DemolishObject 50 false", "set menuScript.guiObjects 51 true");
		Assert.Equal(n - 1, Map.arrTypColorScript.length);
		Assert.Contains("type colours " + (n - 1) + "\n", Game.Run("screen"));
	}

	[Fact]
	public void DemolishingARoomPaysBackAllWhileBuildingAndAQuarterAfter()
	{
		Game.Start(true);
		// Type 7 costs 20,000 here, so 100,000 becomes 80,000.
		Build(7, 121, 10);
		Assert.Equal(80000, Main.money);
		// Demolished while still under construction, the room refunds the full 20,000, and column
		// 123 inside it is freed to -1.
		Game.Run("click menuScript.DemolishObject 0 true");
		Assert.Equal(100000, Main.money);
		Assert.Contains("FlyingMoney \"$20,000\"", Game.Run("screen"));
		Assert.Equal(-1, Map.mapID[123, 10]);
		Build(7, 121, 10);
		// After 21 s the second room, id 1, is finished, and only a quarter comes back: 80,000 +
		// 5,000 = 85,000.
		Game.Run("wait 21", "click menuScript.DemolishObject 1 true");
		Assert.Equal(85000, Main.money);
	}

	[Fact]
	public void LiftUpgradeWidensTheShaftAndShowsTheNewLift()
	{
		Tower();
		Upgrade(122, "Nein");
		// Each upgrade widens the shaft by one column to the right. The first adds column 123 with
		// 113 on every floor, and the second adds 124 with 115. After that the upgrade button is
		// disabled.
		Assert.Equal(new[] { 113, 113, 113, 113, 113 }, Shaft(123));
		Assert.Contains("\"Lift L / Floors 0 to 4\"", Game.Run("screen"));
		Upgrade(122, "Nein");
		Assert.Equal(new[] { 115, 115, 115, 115, 115 }, Shaft(124));
		Assert.False(Game.Gui(52).GetComponent<Button>().interactable);
	}

	[Fact]
	public void LiftUpgradeRefusesLeavingTheBuildingAndHandlesStairs()
	{
		Tower();
		Build(6, 159, 10, 11, 12, 13, 14);
		// Widening at column 159 would leave the building, so it is refused and the shaft stays
		// type 6.
		Upgrade(159, "Ja");
		Assert.Contains("The lift would leave the building.", Game.Run("screen"));
		Assert.Equal(new[] { 6, 6, 6, 6, 6 }, Shaft(159));
		Main.money = 10000000;
		foreach (int x in new[] { 124, 130, 136 })
		{
			// A type 5 room right of each shaft on floor 12 stands where the widening would go.
			// Shaft shows it on floors 12 and 13.
			Build(5, x + 1, 12);
			Build(6, x, 10, 11, 12, 13, 14);
		}
		Upgrade(124, "Nein");
		Upgrade(130, "Ja");
		Game.Run("set menuScript.guiObjects 480 true");
		Upgrade(136, "Ja");
		// Rows are floors 10 to 14 of the column right of each shaft. Nein keeps the room on
		// floors 12 and 13. Ja keeps it and leaves floor 14 at 0. Ja with guiObjects[480] open
		// puts 113 on all five floors.
		Assert.Equal(new[] { 113, 113, 5, 5, 113 }, Shaft(125));
		Assert.Equal(new[] { 113, 113, 5, 5, 0 }, Shaft(131));
		Assert.Equal(new[] { 113, 113, 113, 113, 113 }, Shaft(137));
		Build(5, 143, 10);
		Build(6, 142, 10, 11, 12, 13, 14);
		Game.Run("set menuScript.guiObjects 480 false");
		Upgrade(142, "Ja");
		// With guiObjects[480] closed again, neither guiObjects[45] nor [477] may stay open.
		Assert.False(On(45) || On(477));
	}

	[Fact]
	public void DemolishingALiftAsksAndRemovesEverySegment()
	{
		Tower();
		long money = Main.money;
		Game.Run("click menuScript.Open_Wirklich_LiftAbreissen 122 12");
		Assert.True(On(359));
		// Answering No closes the dialog and leaves all five segments.
		Game.Run("click menuScript.BUTTON_Wirklich_LiftAbreissen_No");
		Assert.False(On(359));
		Assert.Equal(new[] { 6, 6, 6, 6, 6 }, Shaft(122));
		Click("Pick false", 122, 12);
		Game.Run("click menuScript.Open_Wirklich_LiftAbreissen 122 12", "click menuScript.BUTTON_Wirklich_LiftAbreissen_Yes");
		// After Yes, every floor of the column is 0 and 10,000 is refunded.
		Assert.Equal(new int[5], Shaft(122));
		Assert.False(On(45));
		Assert.Equal(money + 10000, Main.money);
	}

	[Fact]
	public void ClosingSkillsRecomputesSupplyProblemsAndStatisticsPanelsClose()
	{
		Tower();
		Game.Run("click menuScript.BUTTON_Open_Skills");
		Assert.True(On(96));
		objectScript room = Map.arrayObjectScripts[50];
		// Cleared by hand; closing the skills panel must recompute supply and set it again.
		room.keinStrom = false;
		Game.Run("click menuScript.BUTTON_Close_Skills");
		Assert.False(On(96));
		Assert.True(room.keinStrom);
		Game.Run("set menuScript.guiObjects 112 true", "click menuScript.BUTTON_Close_Statistics_Miete");
		Assert.True(On(104) && !On(112));
	}

	[Fact]
	public void UnlocksShowOneAtATimeAndSkipScenarioLockedTypes()
	{
		Game.Start(true);
		// Type 12 is locked by the scenario, so its unlock is skipped. Types 14 and 57 queue up
		// and show one after another, each after guiObjects[40] is closed.
		Main.scenario_cant_unlock[12] = true;
		Game.Run("click menuScript.AddUnlock 12", "click menuScript.AddUnlock 14", "click menuScript.AddUnlock 57", "wait 1");
		Assert.False(Main.unlock[12]);
		Assert.True(Main.unlock[57]);
		Assert.Contains("Icon_ObjectPic (image Pic14)\n    Text_Unlock \"Power station unlocked!\"", Game.Run("screen"));
		Assert.Contains("Multimedia center unlocked!", Game.Run("set menuScript.guiObjects 40 false", "wait 1", "screen"));
		Game.Run("set menuScript.guiObjects 40 false", "wait 1");
		Assert.False(On(40));
	}

	[Fact]
	public void StarPopupAndTooltipFollowTheStars()
	{
		Game.Start(true);
		Main.stars = 1;
		Game.Run("click menuScript.ShowNewStar");
		Assert.Contains("guiObjects[57] (image) (blinking)\n", Game.Run("screen"));
		Assert.False(On(58));
		string tooltip = Game.Run("hover guiObjects[56]", "screen");
		// Index 1 of both amount arrays, the current value of stars, gives the figures for the
		// next star.
		Assert.Contains("Prestige <color=blue>" + Main.starUnlockAmountPrestige[1] + "</color> / Tenants <color=blue>" + Main.starUnlockAmount[1], tooltip);
		Assert.Contains("Power station / Water works / Multimedia center / Security / Medical center / Janitor /  / </color>", tooltip);
		Assert.Contains("★★★★★</color></size> from floor 100", tooltip);
	}

	[Fact]
	public void AStarNeedsTenantsPrestigeAndFinishedRoomsAndUnlocksTheNextRooms()
	{
		Tower();
		(Main.markt_office_m, Main.starUnlockAmountPrestige[0]) = (3, 0);
		Build(14, 121, 15);
		Build(60, 124, 15);
		Build(57, 127, 15);
		// Each round ends a day. Round one asks for 3 tenants right after building and gives no
		// star. Round two asks for 4, more than the 3-office market yields. Round three asks for 3
		// again and gives the star.
		foreach ((int tenants, int stars) in new[] { (3, 0), (4, 0), (3, 1) })
		{
			Main.starUnlockAmount[0] = tenants;
			Main.uhrzeit = 1439;
			Game.Run("wait 21");
			Assert.Equal(stars, Main.stars);
		}
		// The first star is expected to unlock types 31 and 33 and show the Security notice.
		Assert.True(On(62) && On(57) && !On(58) && Main.unlock[31] && Main.unlock[33]);
		Assert.Contains("Security unlocked!", Game.Run("screen"));
	}

	[Fact]
	public void DebugPanelFollowsTheDebugFlag()
	{
		Scenes.debug = true;
		Game.Start(true);
		Scenes.debug = false;
		Assert.Contains("guiObjects[41]", Game.Run("wait 0.1", "screen"));
		Main.DEBUG = false;
		Game.Run("wait 0.1");
		Assert.False(On(41));
	}

	[Fact]
	public void AttentionButtonsBlinkAndJumpToTheRoomsInTurn()
	{
		Tower();
		Game.Run("set mainMenuScript.elementsOptions 37 true", "click mainMenuScript.TOGGLE_AutoRenovierung");
		Build(3, 121, 15);
		string screen = Game.Run("wait 0.5", "screen");
		Assert.Contains("guiObjects[71] (image) (blinking)", screen);
		Assert.Contains("guiObjects[291] (image) (blinking)", screen);
		Game.Run("click menuScript.BUTTON_KeinMieter 2");
		Assert.True(On(42));
		// The camera jumps to the room's floor plus 0.5.
		Assert.Equal(15.5f, GameObject.Find("Camera").transform.position.y);
		Build(5, 124, 11);
		// Pressed twice, button 0 moves on to the next room, here the one built at column 124 on
		// floor 11.
		Game.Run("click menuScript.BUTTON_KeinMieter 0", "click menuScript.BUTTON_KeinMieter 0");
		Assert.Equal(new Vector3(125.5f, 11.5f, -60), GameObject.Find("Camera").transform.position);
		Assert.True(On(42) && !On(47));
		objectScript room = Map.arrayObjectScripts[0];
		room.isOnRenovierung = true;
		long money = Main.money;
		// With automatic renovation on, the flagged room is renovated within 0.5 s for 100.
		Game.Run("wait 0.5");
		Assert.False(room.isOnRenovierung);
		Assert.Equal(money - 100, Main.money);
		Game.Run("wait 21");
		Assert.Equal(Color.black, Game.Gui(291).GetComponent<Image>().color);
	}

	[Fact]
	public void WeatherIconsShowMoonRainOrSun()
	{
		Game.Start(true);
		// Option 40 sets the ambience through DROPDOWN_Ambience. Value 2 shows icon 166, and value
		// 1 shows icon 165, which turns into 167 after 84 s.
		Game.Run("set mainMenuScript.elementsOptions 40 2", "click mainMenuScript.DROPDOWN_Ambience", "wait 1.1");
		Assert.True(On(166) && !On(165) && !On(167));
		Game.Run("set mainMenuScript.elementsOptions 40 1", "click mainMenuScript.DROPDOWN_Ambience", "wait 1.1");
		Assert.True(On(165) && !On(166));
		Game.Run("wait 84");
		Assert.True(On(167) && !On(165));
		float time = Main.uhrzeit;
		// With option 68 on, one second is expected to advance uhrzeit by 30 to 31.
		Game.Run("set mainMenuScript.elementsOptions 68 true", "wait 1");
		Assert.InRange(Main.uhrzeit - time, 30, 31);
	}

	[Fact]
	public void PlotsArePaidRefusedWhenOwnedOrTooExpensiveAndNeededForBuilding()
	{
		Game.Start(true);
		Build(7, 201, 10);
		Assert.Contains("You can only build on your own plots", Game.Run("screen"));
		Game.Run("click menuScript.BUTTON_KaufeGrundstueck 5");
		// Plot 5 costs 50,000 of the starting 100,000. With 30,000 left after building, plot 6
		// cannot be bought.
		Assert.Equal(50000, Main.money);
		Assert.Contains("You already own this plot", Game.Run("click menuScript.BUTTON_KaufeGrundstueck 5", "screen"));
		Build(7, 201, 10);
		Assert.Equal(30000, Main.money);
		Assert.Contains("Not enough money", Game.Run("click menuScript.BUTTON_KaufeGrundstueck 6", "screen"));
		Assert.False(Main.grundstuecke[6]);
	}

	[Fact]
	public void OrderSlotsShowOrdersAndSlideOnPointer()
	{
		Game.Start(true);
		auftragsScript a = Game.Get<auftragsScript>();
		a.auftragID[1] = -1;
		a.auftragID[0] = 3;
		Game.Run("wait 0.2");
		Assert.True(On(181) && !On(182));
		Assert.Equal("Build: Office", Game.TextOf(Game.Gui(178)));
		Assert.Equal("$7,500", Game.TextOf(Game.Gui(351)));
		bool[] hide = M.bufferAuftragHide;
		// Leaving slot 0 hides it, and entering slot 1 keeps slot 1 shown. While guiObjects[187]
		// is open, leaving must not hide.
		Game.Run("hover guiObjects[181]", "hover guiObjects[56]", "click menuScript.PointerEnter_Auftrag 1");
		Assert.True(hide[0] && !hide[1]);
		Game.Run("wait 0.5", "hover guiObjects[181]", "set menuScript.guiObjects 187 true", "hover guiObjects[56]");
		Assert.False(hide[0]);
		Game.Run("click menuScript.PointerExit_Auftrag 2", "click menuScript.EntsperreAuftragsSlots");
		Assert.False(hide[2]);
		a.auftragID[2] = -1;
		(long money, int xp, int reward) = (Main.money, Main.xp, a.auftragXP[0]);
		Build(3, 121, 10);
		// Building the office order's room pays 7,500 and adds order 0's XP reward, and every
		// emptied slot is refilled.
		Assert.Equal((money - 7500, xp + reward), (Main.money, Main.xp));
		Assert.DoesNotContain(-1, a.auftragID);
	}

	[Fact]
	public void ChartBarsAreCreatedAndRemoved()
	{
		Game.Start(true);
		Game.Run("click menuScript.CreateBalken 104", "click menuScript.CreateBalken 104");
		// Each CreateBalken adds one child to guiObjects[104]; DestroyOldBalken removes them all.
		Assert.Equal(2, Game.Gui(104).transform.childCount);
		Game.Run("click menuScript.DestroyOldBalken 104");
		Assert.Equal(0, Game.Gui(104).transform.childCount);
	}
}
