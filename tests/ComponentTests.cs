/*
 * xUnit tests that start the game for each scenario, drive it with the text commands Game.Run
 * forwards, and then check component state. They cover achievements, cars, the billboard, button
 * colours, the camera's ambient light and complaint icons. The constants hold command prefixes.
 * StartWithBuilding starts a new game with option 50 switched on, and Cars gathers every live
 * carScript among the engine's objects.
 */
using System.Linq;
using Steamworks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ComponentTests
{
	/// <summary>
	/// Unlock ends in a space so the achievement number can be appended as its argument.
	/// </summary>
	const string NewGame = "click mainMenuScript.BUTTON_NewGame", Start = "click mainMenuScript.BUTTON_NewGame_Start", Unlock = "click achivementsScript.UnlockAchivement ";

	static void StartWithBuilding()
	{
		Game.Start();
		Game.Run(NewGame, "set mainMenuScript.elementsOptions 50 true", Start, "wait 1");
	}

	/// <summary>
	/// Where(c =&gt; c) relies on Unity's Object truth test and drops objects that have no
	/// carScript.
	/// </summary>
	static carScript[] Cars() => Engine.Objects.Select(g => g.GetComponent<carScript>()).Where(c => c).ToArray();

	[Fact]
	public void AchievementIsSetOnceAndNotInDemoOrSpecialGames()
	{
		Game.Start();
		// Sent first while the main menu's demo runs, where the unlock must not count.
		Game.Run(Unlock + 7, NewGame, Start, "wait 1");
		Assert.DoesNotContain("ACH_7", SteamUserStats.achievements);
		Game.Run(Unlock + 7);
		// The counter is static and shared by all tests, so the check compares with its value just
		// before the repeated unlock rather than with an absolute count.
		int stored = SteamUserStats.stored;
		Game.Run(Unlock + 7);
		Assert.Contains("ACH_7", SteamUserStats.achievements);
		Assert.Equal(stored, SteamUserStats.stored);
		// The achievement set survives Game.Start, so this part uses achievement 8 to check that a
		// game with option 32 and toggle 0 refuses it.
		Game.Start();
		Game.Run(NewGame, "set mainMenuScript.elementsOptions 32 true", "click mainMenuScript.TOGGLE_Spieleinstellungen 0", Start, "wait 1", Unlock + 8);
		Assert.DoesNotContain("ACH_8", SteamUserStats.achievements);
	}

	[Fact]
	public void CarsDriveInARunningGameWithLightsAtNight()
	{
		Game.Start();
		Game.Run("wait 12");
		Assert.Empty(Cars());
		Game.Run(NewGame, Start, "wait 10.5");
		carScript[] cars = Cars();
		Assert.InRange(cars.Length, 2, 6);
		Assert.All(cars, c => Assert.Null(c.transform.Find("CarLight")));
		foreach (carScript c in cars)
			Assert.True(c.transform.position.y == 9.6f && c.transform.eulerAngles.y == 90 || c.transform.position.y == 9.8f && c.transform.eulerAngles.y == 270);
		float x = cars[0].transform.position.x;
		Game.Get<mainScript>().speed = 0;
		Game.Run("wait 12");
		Assert.Equal(x, cars[0].transform.position.x);
		Assert.Equal(cars.Length, Cars().Length);
		// The test treats uhrzeit 1300 as night, so the car spawned next must carry a CarLight
		// child.
		Game.Get<mainScript>().uhrzeit = 1300;
		Game.Run("click carSpawn.UpdateSpawn 3");
		carScript car = Cars().Last();
		Assert.Equal(10f, car.transform.position.x, 2);
		Assert.NotNull(car.transform.Find("CarLight"));
	}

	[Fact]
	public void BillboardFacesTheCamera()
	{
		Game.Start();
		Transform billboard = Game.Get<billboardScript>().transform;
		Assert.Equal(146.31f, billboard.eulerAngles.y, 2);
		GameObject.Find("Camera").transform.position = new Vector3(100, 30, -60);
		Game.Run("wait 0.1");
		Assert.Equal(new Vector3(0, 180, 0), billboard.eulerAngles);
	}

	[Fact]
	public void ButtonColoursFadeAndClickSound()
	{
		StartWithBuilding();
		// Selects the lift at column 122. guiObjects[52] is the button that the BUTTON_UpdateLift
		// hovers and clicks below act on.
		Game.Run("mouse 122 11", "click menuScript.Pick false");
		settingsScript settings = Game.Get<settingsScript>();
		buttonScript script = Game.Gui(52).GetComponent<buttonScript>();
		Text text = script.transform.Find("Text").gameObject.GetComponent<Text>();
		Image striche = script.transform.Find("Striche").gameObject.GetComponent<Image>();
		Game.Run("hover menuScript.BUTTON_UpdateLift");
		Assert.Equal(settings.buttonTextcolorEnter, text.color);
		Assert.Equal(settings.buttonTextcolorEnter, striche.color);
		Game.Run("hover guiObjects[56]");
		Assert.Equal(settings.buttonTextcolorExit, text.color);
		script.overwriteColor = true;
		script.colorHover = Color.green;
		script.gameObject.GetComponent<Button>().interactable = false;
		// With overwriteColor set, hover takes colorHover even on a disabled button. Its stripes
		// drop to alpha 0.3 and its click plays no sound.
		Game.Run("hover menuScript.BUTTON_UpdateLift", "click menuScript.BUTTON_UpdateLift");
		Assert.Equal(Color.green, text.color);
		Assert.Equal(0.3f, striche.color.a);
		AudioSource click = GameObject.Find("SFX_Click").GetComponent<AudioSource>();
		Assert.False(click.isPlaying);
		script.gameObject.GetComponent<Button>().interactable = true;
		Assert.False(Game.Gui(478).activeSelf);
		Game.Run("click menuScript.BUTTON_UpdateLift");
		Assert.True(click.isPlaying && Game.Gui(478).activeSelf);
	}

	[Fact]
	public void CameraAmbientLightOnlyWhileItRendersAndBlinks()
	{
		Game.Start();
		CameraRenderSettings camera = Game.Get<CameraRenderSettings>();
		Color global = RenderSettings.ambientLight;
		Assert.NotEqual(camera.ambientLight, global);
		camera.OnPreRender();
		Assert.Equal(camera.ambientLight, RenderSettings.ambientLight);
		camera.OnPostRender();
		Assert.Equal(global, RenderSettings.ambientLight);
		camera.blink = true;
		camera.ambientLight2 = Color.black;
		// 130 samples taken 0.02 s apart cover 2.6 s of blinking. Red is expected to swing between
		// about 0 (ambientLight2 is black) and about 0.5.
		float[] red = Enumerable.Range(0, 130).Select(i =>
		{
			Game.Run("wait 0.02");
			camera.OnPreRender();
			float r = RenderSettings.ambientLight.r;
			camera.OnPostRender();
			return r;
		}).ToArray();
		Assert.InRange(red.Min(), 0, 0.01f);
		Assert.InRange(red.Max(), 0.49f, 0.5f);
	}

	[Fact]
	public void ComplaintIconShowsOnlyForTenantedRoomsWithComplaints()
	{
		StartWithBuilding();
		objectScript[] rooms = Game.Get<mapScript>().arrayObjectScripts;
		GameObject Icon(objectScript o) => o.transform.Find("BeschwerdeIcon").gameObject;
		Assert.All(rooms, o => Assert.False(Icon(o).activeSelf));
		// 1439 followed by a one-second wait rolls the clock into a new day before the icons are
		// checked.
		Game.Get<mainScript>().uhrzeit = 1439;
		Game.Run("wait 1");
		objectScript[] tenanted = rooms.Where(o => o.myMieter).ToArray();
		Assert.True(Icon(tenanted[0]).activeSelf);
		Assert.All(rooms.Except(tenanted), o => Assert.False(Icon(o).activeSelf));
		Game.Run("set menuScript.guiObjects 419 true", "wait 0.1");
		Assert.False(Icon(tenanted[0]).activeSelf);
		Game.Run("set menuScript.guiObjects 419 false");
		tenanted[0].isOnRenovierung = true;
		Game.Run("wait 0.1");
		Assert.False(Icon(tenanted[0]).activeSelf);
		Assert.True(Icon(tenanted[1]).activeSelf);
		int x = 121;
		// x is raised before each use, so the three supplier rooms go to columns 124, 127 and 130
		// on floor 15.
		foreach (int supplier in new[] { 14, 57, 60 })
			Game.Run("mouse " + (x += 3) + " 15", "click menuScript.ButtonBuildTyp " + supplier, "click menuScript.Build");
		Assert.True(Icon(tenanted[1]).activeSelf);
		Game.Run("wait 21");
		Assert.False(Icon(tenanted[1]).activeSelf);
	}
}
