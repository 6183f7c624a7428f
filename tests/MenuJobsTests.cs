/*
 * Main-menu tests covering the splash and saved screen settings, the demo map, new-game and
 * scenario setup, the options confirmation, saving, loading, credits and the pause menu. Play
 * rewrites M. to mainMenuScript. and splits on semicolons. Shown reads whether a main-menu panel
 * is active. Slot reads the label of one save or load slot button.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuJobsTests
{
	/// <summary>
	/// Every M. is replaced, so a command cannot contain that text for any other purpose.
	/// </summary>
	static string Play(string lines) => Game.Run(lines.Replace("M.", "mainMenuScript.").Split(';'));
	static bool Shown(int menu) => Game.Get<mainMenuScript>().menus[menu].activeSelf;
	static string Slot(int list, int i) => Game.TextOf(Game.Option(list).transform.Find("Button_Slot" + i).Find("Text").gameObject);

	[Fact]
	public void SplashAppliesTheSavedScreenSettingsAndF12DeletesThem()
	{
		Game.Start();
		// A second Host.Start without Game.Start keeps the same data folder.
		Host.Start();
		// F12 first removes any settings file. Then resolution 1 and windowed mode are chosen and
		// confirmed twice.
		Play("key F12;wait 1;click M.BUTTON_Options;set M.elementsOptions 15 1;click M.DROPDOWN_Resolution;set M.elementsOptions 14 false;click M.TOGGLE_Fullscreen;" +
			"click M.BUTTON_Options_Yes;click M.BUTTON_Optionen_Uebernehmen_Yes");
		Screen.SetResolution(1920, 1080, true);
		Host.Start();
		Assert.Equal("Splash\n", Play("wait 2;screen"));
		// After the restart, resolution choice 1 is expected to give 1600 × 900 windowed,
		// overriding the mode forced just before.
		Assert.Equal((1600, 900, false), (Screen.width, Screen.height, Screen.fullScreen));
		// F12 again deletes settings.txt and leaves the main menu up.
		Play("key F12;wait 1");
		Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "settings.txt")));
		Assert.True(Shown(1));
	}

	[Fact]
	public void MainMenuOpensOverTheDemoMapWithItsListsFilled()
	{
		Game.Start();
		// Dropdowns 40, 70 and 71 hold 3 entries. The CPU-speed list 42 holds 5, starting with
		// Very slow.
		Assert.Equal(new[] { 3, 3, 3, 5 }, new[] { 40, 70, 71, 42 }.Select(i => Game.Option(i).GetComponent<Dropdown>().options.Count));
		Assert.Equal("Very slow", Game.Option(42).GetComponent<Dropdown>().options[0].text);
		float time = Game.Get<mainScript>().uhrzeit;
		Play("wait 20");
		Assert.True(Game.Get<mainScript>().DEMOMODE && Shown(0) && Shown(1));
		// The main menu's demo map keeps its clock still and spawns no car.
		Assert.Equal(time, Game.Get<mainScript>().uhrzeit);
		Assert.Null(Host.Script("carScript"));
	}

	[Fact]
	public void NewGameDifficultyPlotsAndSpecialSettingsTakeEffect()
	{
		Game.Start();
		// Chooses difficulty 2 plus special-settings toggles 0, 2 and 3. Escape then closes panel
		// 15 back to panel 5.
		Play("click M.BUTTON_NewGame;set M.elementsOptions 18 2;click M.DROPDOWN_Schwierigkeit;click M.BUTTON_Spieleinstellungen;" +
			"set M.elementsOptions 32 true;click M.TOGGLE_Spieleinstellungen 0;set M.elementsOptions 34 true;click M.TOGGLE_Spieleinstellungen 2;" +
			"set M.elementsOptions 35 true;click M.TOGGLE_Spieleinstellungen 3;key Escape");
		Assert.True(Shown(5) && !Shown(15));
		Play("click M.BUTTON_NewGame_Start;wait 1");
		mainScript mS = Game.Get<mainScript>();
		// Difficulty 2 asks for 120 tenants for the first star, against 80 otherwise, and 1,200
		// prestige for the fifth.
		Assert.Equal((120, 1200), (mS.starUnlockAmount[0], mS.starUnlockAmountPrestige[4]));
		Assert.True(mS.unlock.All(u => u) && mS.stars == 5 && mS.money == 100000000 && mS.hasSondereinstellungen);
		// Each plot choice in option 39 maps to the owned plot indices written as digits; for
		// example, choice 1 owns plots 3 and 4. Every new game here drops the special settings
		// again.
		foreach ((int choice, string plots) in new[] { (0, "3"), (1, "34"), (2, "2345"), (3, "123456") })
		{
			Play("key Escape;click M.BUTTON_LeaveGame;click M.BUTTON_LeaveGame_Yes;wait 1;click M.BUTTON_NewGame;set M.elementsOptions 39 " + choice + ";click M.BUTTON_NewGame_Start;wait 1");
			mS = Game.Get<mainScript>();
			Assert.Equal(plots, string.Concat(Enumerable.Range(0, 8).Where(i => mS.grundstuecke[i])));
			Assert.False(mS.hasSondereinstellungen || mS.money != 100000 || mS.starUnlockAmount[0] != 80);
		}
	}

	[Fact]
	public void ScenarioStartsFromTheNewGameMenuAndItsEndKeepsTheBestStars()
	{
		Game.Start();
		Assert.Contains("30 days", Play("click M.BUTTON_NewGame;set M.elementsOptions 27 1;set M.elementsOptions 19 Alpha;wait 0.1;screen"));
		Play("click M.BUTTON_NewGame_Start;wait 1");
		mainScript mS = Game.Get<mainScript>();
		Assert.Equal((1, 30, "Alpha", 250000L, false), (mS.scenario, mS.scenario_days, mS.towerName, mS.money, mS.DEMOMODE));
		// The tooltip's rooms and as many rooms as the tenants the first star asks fill, within the markets.
		mS.money = 1000000;
		// For i 0 to 2 the rooms are types 14, 60 and 57; later ones cycle 3 + i % 6 through the
		// rest. Columns step by 3 from 121 and wrap every 26 builds to the next floor. For
		// example, i = 27 builds type 3 at column 124 on floor 16.
		for (int i = 0; i < 41; i++)
			Play("click menuScript.ButtonBuildTyp " + new[] { 14, 60, 57, 47, 2, 16, 3, 50, 17 }[i < 3 ? i : 3 + i % 6] + ";mouse " + (121 + i % 26 * 3) + " " + (15 + i / 26) + ";click menuScript.Build");
		// One scenario day is left. 21 s let the rooms finish, and then the day is ended.
		mS.scenario_days = 1;
		Play("wait 21");
		mS.uhrzeit = 1439;
		Play("wait 0.2");
		// The scenario end panel opens, the game stops and one star is earned.
		Assert.True(Game.Gui(507).activeSelf && mS.speed == 0 && mS.stars == 1);
		Assert.Contains("★☆☆☆☆ Small beginnings", Play("click menuScript.BUTTON_ScenarioEnd_Close;wait 1;click M.BUTTON_NewGame;set M.elementsOptions 27 1;wait 0.1;screen"));
		// settings.scenario[1], the result kept for scenario 1, holds the 1 star.
		Assert.Equal(1, Game.Get<settingsScript>().scenario[1]);
	}

	[Fact]
	public void OptionsAreKeptOnlyWhenConfirmedInTime()
	{
		// A known 1920-wide screen lets the checks tell a revert from a kept change.
		Screen.SetResolution(1920, 1080, true);
		Game.Start();
		const string change = "click M.BUTTON_Options;set M.elementsOptions 3 true;click M.TOGGLE_DisableSound;set M.elementsOptions 26 1";
		// Without the second confirmation, the 16 s wait reverts everything: sound comes back on
		// and the width returns to 1920.
		Play(change + ";set M.elementsOptions 15 1;click M.BUTTON_Options_Yes;wait 16");
		Assert.True(Shown(1) && !Game.Get<settingsScript>().soundDisabled && Screen.width == 1920);
		Play(change + ";set M.elementsOptions 15 0;click M.BUTTON_Options_Yes;click M.BUTTON_Optionen_Uebernehmen_Yes");
		// Once confirmed, option 26 value 1 stays, and the scenario text reads Freies Spiel.
		Assert.Equal("Freies Spiel", Game.Get<textScript>().scenario[0]);
		Play("click M.BUTTON_Options;set M.elementsOptions 3 false;click M.TOGGLE_DisableSound;set M.elementsOptions 15 2;click M.BUTTON_Options_Yes;key Escape;wait 0.1");
		// Escape after the first confirmation keeps the new values. The sfx[12] volume of 0
		// follows from soundDisabled in settingsScript.SetSettings.
		Assert.True(Shown(1) && Game.Get<settingsScript>().soundDisabled && Game.Option(3).GetComponent<Toggle>().isOn && Game.Get<menuScript>().sfx[12].volume == 0);
		Assert.Equal((1280, 0), (Screen.width, Game.Option(15).GetComponent<Dropdown>().value));
	}

	[Fact]
	public void EveryOptionControlIsSavedAndShownAgain()
	{
		Game.Start();
		mainMenuScript mm = Game.Get<mainMenuScript>();
		GameObject[] controls = mm.elementsOptions.Where(g => g.transform.parent == mm.menus[4].transform).ToArray();
		Play("click M.BUTTON_Options");
		// ToArray runs the lazy Select once; enumerating it again would flip every toggle back.
		bool[] flipped = controls.Select(g => g.GetComponent<Toggle>()).Where(t => t).Select(t => t.isOn = !t.isOn).ToArray();
		foreach (Slider s in controls.Select(g => g.GetComponent<Slider>()).Where(s => s)) s.value = 0.25f;
		// Calls every parameterless TOGGLE_ and SLIDER_ handler so the script takes in the changed
		// controls.
		Game.Run(typeof(mainMenuScript).GetMethods().Where(m => m.GetParameters().Length == 0 && (m.Name.StartsWith("TOGGLE_") || m.Name.StartsWith("SLIDER_")))
			.Select(m => "click mainMenuScript." + m.Name).ToArray());
		// After saving, reopening the options and pressing No must show the stored values.
		Play("set M.elementsOptions 40 2;click M.DROPDOWN_Ambience;set M.elementsOptions 42 4;click M.DROPDOWN_CpuSpeed;" +
			"click M.BUTTON_Options_Yes;click M.BUTTON_Optionen_Uebernehmen_Yes;click M.BUTTON_Options;click M.BUTTON_Options_No");
		Assert.Equal((2, 4), (Game.Option(40).GetComponent<Dropdown>().value, Game.Option(42).GetComponent<Dropdown>().value));
		Assert.Equal(flipped, controls.Select(g => g.GetComponent<Toggle>()).Where(t => t).Select(t => t.isOn));
		Assert.All(controls.Select(g => g.GetComponent<Slider>()).Where(s => s), s => Assert.Equal(0.25f, s.value));
	}

	[Fact]
	public void SaveFillsAnEmptySlotAndAsksBeforeOverwriting()
	{
		Game.Start(true);
		string name = Game.Get<mainScript>().towerName;
		// Saving into empty slot 2 closes the menu without asking.
		Play("key Escape;click M.BUTTON_InGame_Save;click M.BUTTON_SaveGame 2");
		Assert.False(Game.Get<mainMenuScript>().IsMainMenuActiv());
		Play("key Escape;click M.BUTTON_InGame_Save");
		Assert.Equal(name, Slot(54, 2));
		Game.Get<mainScript>().money = 5;
		Play("click M.BUTTON_SaveGame 2");
		// Saving onto a filled slot opens the overwrite prompt, panel 12.
		Assert.True(Shown(12));
		string file = Path.Combine(Application.persistentDataPath, "savegame2.txt");
		Play("click M.BUTTON_Ueberschreiben_No");
		Assert.DoesNotContain("money=5\n", File.ReadAllText(file));
		Play("click M.BUTTON_SaveGame 2;click M.BUTTON_Ueberschreiben_Yes");
		Assert.Contains("money=5\n", File.ReadAllText(file));
		// Deleting clears both the slot label and savegame2.txt.
		Play("key Escape;click M.BUTTON_InGame_Save;click M.BUTTON_Save_Delete 2;click M.BUTTON_Save_Delete_Yes");
		Assert.True(Shown(7) && Slot(54, 2) == "" && !File.Exists(file));
	}

	[Fact]
	public void LoadRestoresTheSavedGameThroughTheSceneReload()
	{
		Game.Start();
		// After 110 s, a type 14 room is built at column 121 on floor 15 and picked before saving
		// in slot 1.
		Play("click M.BUTTON_NewGame;set M.elementsOptions 50 true;click M.BUTTON_NewGame_Start;wait 110;click menuScript.ButtonBuildTyp 14;mouse 121 15;click menuScript.Build;click menuScript.ButtonPick;" +
			"key Escape;click M.BUTTON_InGame_Save;click M.BUTTON_SaveGame 1");
		mainScript mS = Game.Get<mainScript>();
		var saved = (mS.money, mS.day, string.Join(",", mS.grundstuecke), Game.Get<mapScript>().arrayObjectScripts.Length);
		Play("key Escape;click M.BUTTON_LeaveGame;click M.BUTTON_LeaveGame_Yes;wait 1;click M.BUTTON_InGame_Load;wait 0.1");
		Assert.Equal(mS.towerName, Slot(56, 0));
		Play("click M.BUTTON_LoadGame 1;wait 0.1");
		mS = Game.Get<mainScript>();
		Assert.Equal(saved, (mS.money, mS.day, string.Join(",", mS.grundstuecke), Game.Get<mapScript>().arrayObjectScripts.Length));
		Assert.False(mS.DEMOMODE || Game.Get<mainMenuScript>().IsMainMenuActiv());
		// keinStrom is expected to be set on the first loaded room.
		Assert.True(Game.Get<mapScript>().arrayObjectScripts[0].keinStrom);
		Play("key Escape;click M.BUTTON_InGame_Load;click M.BUTTON_Load_Delete 1;click M.BUTTON_Load_Delete_Yes");
		// Deleting slot 1 leaves slot 0, which also listed the tower name, in place.
		Assert.True(Shown(8) && Slot(56, 1) == "" && Slot(56, 0) != "");
	}

	[Fact]
	public void CreditsScrollAndCloseByButtonOrEscape()
	{
		Game.Start();
		Play("click M.BUTTON_Credits;wait 1");
		Assert.True(Game.Get<creditsScroll>().yPos > 0);
		Play("key Escape");
		Assert.True(Shown(1) && !Shown(3));
		Play("click M.BUTTON_Credits;click M.BUTTON_CreditsExit");
		Assert.True(Shown(1) && !Shown(3));
	}

	[Fact]
	public void EscapeTogglesThePauseMenuAndLeavingReturnsToTheMainMenu()
	{
		Game.Start(true);
		Play("key Escape;wait 0.1");
		// Escape pauses, showing panel 6 over panel 0 with speed 0. Pressed again, it resumes.
		Assert.True(Shown(6) && Shown(0) && Game.Get<mainScript>().speed == 0);
		Play("key Escape;wait 0.1");
		Assert.False(Game.Get<mainMenuScript>().IsMainMenuActiv());
		// With guiObjects[96] open, Escape does not bring up the pause menu.
		Play("set menuScript.guiObjects 96 true;key Escape");
		Assert.False(Shown(6));
		Play("set menuScript.guiObjects 96 false;click menuScript.BUTTON_Speed 1;wait 1");
		Assert.Equal(1, Game.Get<mainScript>().speed);
		// Answering No on both prompts keeps the pause menu and the application running.
		Play("key Escape;click M.BUTTON_ExitToOs;click M.BUTTON_ExitToOs_No;click M.BUTTON_LeaveGame;click M.BUTTON_LeaveGame_No");
		Assert.True(Shown(6) && !Application.hasQuit);
		Play("click M.BUTTON_LeaveGame;click M.BUTTON_LeaveGame_Yes;wait 1;key Escape");
		Assert.True(Game.Get<mainScript>().DEMOMODE && Shown(1) && !Shown(6));
		Play("click M.BUTTON_LeaveGame;click M.BUTTON_LeaveGame_No");
		Assert.True(Shown(1));
		// From the main menu, confirming BUTTON_LeaveGame quits the application.
		Play("click M.BUTTON_LeaveGame;click M.BUTTON_LeaveGame_Yes");
		Assert.True(Application.hasQuit);
	}
}
