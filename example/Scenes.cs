// Unity's part: the scenes `splash` and `s001` built from code, as the Unity editor's scene files would hold them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Scenes.Game copies this into mainScript.DEBUG whenever it builds s001.
	/// </summary>
	public static bool debug;
	// The event triggers that the scene binds to the pointer's enter (true) and leave (false) on an object.
	public static Dictionary<GameObject, Action<bool>> triggers = new Dictionary<GameObject, Action<bool>>();
	// The click that a scene button stands for where its name does not say it (the save and load lists' slots).
	public static Dictionary<GameObject, string> clicks = new Dictionary<GameObject, string>();

	/// <summary>
	/// Each scene name maps to a builder that creates its objects. s001 is rebuilt by Game on every
	/// load, including the reload that mainScript starts through backToMainMenu.
	/// </summary>
	public static void Register()
	{
		SceneManager.scenes["splash"] = () => new GameObject("Splash", typeof(splashScript));
		SceneManager.scenes["s001"] = Game;
	}

	// UI components by index (T Text, G Toggle, D Dropdown, S Slider, C Scrollbar, F InputField, B Button, I Image, A Animation).
	const string GuiKinds = "T:40,50,53,178-180,184-186,199-207,351-353,508,509,515,516;G:51,187-189,419,480;" +
		"D:48,63,75,153,270,356,357,363-366,369;B:52;I:40,41,57-61,71,147,165-167,209-211,291,510-514;A:57-61,71,147,181-183,291";
	/// <summary>
	/// The format is "parent:children;…", where both sides are indices into the same array and
	/// children may be ranges. For example, "62:57-61" puts objects 57 to 61 under object 62.
	/// </summary>
	const string GuiNest = "45:52,53;62:57-61;181:178,184,187,351;182:179,185,188,352;183:180,186,189,353;209:210,211;478:480;507:508-516";
	/// <summary>
	/// These indices are switched on after Game gives every object its default active state.
	/// </summary>
	const string GuiOn = "51,56,71,147,199-207,291,419";
	/// <summary>
	/// Same "letter:indices;…" format as GuiKinds, applied to the 84 elementsOptions objects.
	/// </summary>
	const string OptKinds = "T:13,22-24,59,75-77,83;G:2,3,5-12,14,28,32-38,41,43,45,46,50,52,53,60,61,64-69,72-74;" +
		"D:15,16,26,27,39,40,42,70,71;S:0,1,4,25,49,58;C:55,57,62,63;F:19;B:30,31;I:78-82;A:17,48";
	/// <summary>
	/// The parents here are indices into mainMenuScript.menus, and the children are indices into
	/// elementsOptions.
	/// </summary>
	const string OptNest = "4:0-15,25,26,28,36-38,40-43,45-49,52,53,58,61,65-68,72,74;5:16,17,19,27,29-31,39,50,69-71;" +
		"15:32-35,60,64,73;7:21,54,55,63;8:20,56,57,62;9:22;10:23;12:24;17:59";

	/// <summary>
	/// The format is "menu index:method,…". Each method becomes a button named
	/// "mainMenuScript.BUTTON_&lt;method&gt;" under that menu, and Host's click command finds it by
	/// that name, for example "click mainMenuScript.BUTTON_Options".
	/// </summary>
	const string MenuButtons = "1:NewGame,InGame_Load,Options,Credits,LeaveGame;2:LeaveGame_Yes,LeaveGame_No;3:CreditsExit;4:Options_Yes,Options_No;" +
		"5:NewGame_RandomName,NewGame_No;6:InGame_Abbrechen,InGame_Save,InGame_Load,Options,LeaveGame,ExitToOs;" +
		"7:Save_Abbrechen;8:Load_Abbrechen;9:Save_Delete_Yes,Save_Delete_No;10:Load_Delete_Yes,Load_Delete_No;12:Ueberschreiben_Yes,Ueberschreiben_No;" +
		"15:Spieleinstellungen_Yes;17:Optionen_Uebernehmen_Yes,Optionen_Uebernehmen_No;18:ExitToOs_Yes,ExitToOs_No";

	// The handlers bound to the controls' change events.
	const string Handlers = "DROPDOWN_Scenario:27,TOGGLE_Blur:5,TOGGLE_MotionBlur:43,TOGGLE_AutoSound:36,TOGGLE_LiftSound:38,TOGGLE_NewMieterSound:72," +
		"TOGGLE_UbahnSound:67,TOGGLE_Antialiasing:6,TOGGLE_Bloom:7,TOGGLE_SunShafts:8,TOGGLE_Crease:9,TOGGLE_WaterReflections:74,TOGGLE_HardFog:61," +
		"TOGGLE_Contrast:10,TOGGLE_Obscurance:11,TOGGLE_Occlusion:12,TOGGLE_Background:28,TOGGLE_FastNight:68,TOGGLE_AutoRenovierung:37," +
		"TOGGLE_AutoFloor:45,TOGGLE_AutoZoom:52,TOGGLE_AutoFilter:65,TOGGLE_Schwenken:66,TOGGLE_SideScrolling:53,TOGGLE_LiftTimer:46," +
		"TOGGLE_DisableMusic:2,TOGGLE_DisableSound:3,TOGGLE_Fullscreen:14,TOGGLE_ShowFPS:41,SLIDER_VolumeMusic:0,SLIDER_VolumeSound:1," +
		"SLIDER_MouseSelectTime:58,SLIDER_VolumeMaster:4,SLIDER_GuiScale:25,SLIDER_GridAlpha:49,DROPDOWN_Resolution:15,DROPDOWN_Schwierigkeit:16," +
		"DROPDOWN_Ambience:40,DROPDOWN_Ambience_NewGame:70,DROPDOWN_CpuSpeed:42,TOGGLE_Spieleinstellungen 0:32,TOGGLE_Spieleinstellungen 1:33," +
		"TOGGLE_Spieleinstellungen 2:34,TOGGLE_Spieleinstellungen 3:35,TOGGLE_Spieleinstellungen 4:60,TOGGLE_Spieleinstellungen 5:64,TOGGLE_Spieleinstellungen 6:73";

	/// <summary>
	/// The control must already carry a Selectable. Words after the first are passed as int
	/// arguments, so "TOGGLE_Spieleinstellungen 3" calls TOGGLE_Spieleinstellungen(3). The method
	/// is looked up on each change, not at bind time, and the assignment replaces any earlier
	/// handler.
	/// </summary>
	static void Bind(GameObject control, Component script, string handler)
	{
		string[] h = handler.Split(' ');
		((Selectable)control.GetComponent(typeof(Selectable))).onValueChanged = () =>
			script.GetType().GetMethod(h[0]).Invoke(script, h.Skip(1).Select(a => (object)int.Parse(a)).ToArray());
	}

	/// <summary>
	/// Expands "3,5-7" to 3, 5, 6, 7. A single number uses itself as both ends.
	/// </summary>
	static IEnumerable<int> Range(string list) => list.Split(',').SelectMany(r =>
	{
		int[] p = r.Split('-').Select(int.Parse).ToArray();
		return Enumerable.Range(p[0], p[p.Length - 1] - p[0] + 1);
	});

	static GameObject Ui(string name, Transform parent, params Type[] types)
	{
		// Every UI object gets a RectTransform before the requested components. Parenting keeps
		// local placement, because worldPositionStays is false.
		GameObject go = new GameObject(name, types.Prepend(typeof(RectTransform)).ToArray());
		if (parent != null) go.transform.SetParent(parent, false);
		return go;
	}

	static GameObject Add(GameObject go, char kind)
	{
		// The letter's position in "TGDSCFBI" picks the UI type, which is loaded by name from the
		// assembly given in the string. 'A' adds an Animation instead, and any other letter
		// throws.
		if (kind == 'A') go.AddComponent(typeof(Animation));
		else go.AddComponent(Type.GetType("UnityEngine.UI." + "Text Toggle Dropdown Slider Scrollbar InputField Button Image".Split(' ')["TGDSCFBI".IndexOf(kind)] + ", stubs"));
		// Buttons also get buttonScript, a "Text" child and a "Striche" image child.
		if (kind == 'B')
		{
			go.AddComponent(typeof(buttonScript));
			Ui("Text", go.transform, typeof(Text));
			Ui("Striche", go.transform, typeof(Image));
		}
		return go;
	}

	static GameObject[] Array(string name, int n, string kinds, Transform parent)
	{
		// Objects are named "name[i]". One index may receive several kinds, for example guiObjects
		// 40 gets both a Text and an Image.
		GameObject[] a = Enumerable.Range(0, n).Select(i => Ui(name + "[" + i + "]", parent)).ToArray();
		foreach (string k in kinds.Split(';'))
			foreach (int i in Range(k.Substring(2))) Add(a[i], k[0]);
		return a;
	}

	static void Nest(GameObject[] parents, GameObject[] kids, string map)
	{
		foreach (string entry in map.Split(';'))
		{
			string[] p = entry.Split(':');
			// Entries apply in order, so an index listed twice ends under the last parent.
			foreach (int i in Range(p[1])) kids[i].transform.SetParent(parents[int.Parse(p[0])].transform, false);
		}
	}

	/// <summary>
	/// Makes a new object and passes it to Engine.Prefab. The room and the UI templates further
	/// down go through Engine.Prefab in the same way.
	/// </summary>
	static GameObject Prefab(string name, params Type[] types) => Engine.Prefab(new GameObject(name, types));

	static void Game()
	{
		// Both dictionaries are static and survive scene reloads, so they are emptied before Game
		// fills them again.
		triggers.Clear();
		clicks.Clear();
		GameObject main = new GameObject("Main", typeof(mainScript), typeof(menuScript), typeof(mapScript), typeof(settingsScript), typeof(saveScript),
			typeof(textScript), typeof(loadTextFiles), typeof(auftragsScript), typeof(musicScript), typeof(weatherScript), typeof(mainMenuScript), typeof(achivementsScript));
		GameObject cam = new GameObject("Camera", typeof(Camera), typeof(cameraScript), typeof(CameraRenderSettings), typeof(Animation));
		cam.transform.position = new Vector3(140, 16, -60);
		((CameraRenderSettings)cam.GetComponent(typeof(CameraRenderSettings))).ambientLight = new Color(0.5f, 0.5f, 0.6f);
		new GameObject("STEAMMANAGER", typeof(SteamScript));
		new GameObject("SFX_Click", typeof(AudioSource));
		new GameObject("Billboard", typeof(billboardScript)).transform.position = new Vector3(100, 30, 0);
		GameObject light = Prefab("CarLight");
		GameObject[] cars = { Prefab("Car", typeof(carScript)), Prefab("Truck", typeof(carScript)) };
		// Each tuple is (x, rotation, y). The y value sets both the spawn's height and its
		// offsetY.
		foreach ((float x, float rot, float y) in new[] { (-10f, 90f, 9.6f), (330f, 270f, 9.8f) })
		{
			carSpawn spawn = (carSpawn)new GameObject("CarSpawn", typeof(carSpawn)).GetComponent(typeof(carSpawn));
			spawn.transform.position = new Vector3(x, y, 0);
			spawn.carPrefabs = cars;
			spawn.rotation = rot;
			spawn.offsetY = y;
		}

		mainScript mS = (mainScript)main.GetComponent(typeof(mainScript));
		mS.DEBUG = debug;
		// Only slot 5 holds an object; the other slots are null.
		mS.prefabMisc = new[] { null, null, null, null, null, light };
		mS.backgrounds = new[] { new GameObject("Background_City"), new GameObject("Background_Mountains") };
		// Backgrounds start hidden until InitBackground shows one.
		foreach (GameObject b in mS.backgrounds) b.SetActive(false);
		// The room template's children must be named "TypColor" and "BeschwerdeIcon", because
		// mapScript finds them with transform.Find when it creates objects and updates complaints.
		GameObject room = new GameObject("Room", typeof(objectScript));
		new GameObject("TypColor", typeof(typColorScript)).transform.SetParent(room.transform, false);
		new GameObject("BeschwerdeIcon", typeof(beschwerdeIconScript)).transform.SetParent(room.transform, false);
		Engine.Prefab(room);
		((mapScript)main.GetComponent(typeof(mapScript))).prefabRoom = room;
		((musicScript)main.GetComponent(typeof(musicScript))).songs = new[] { "Song1", "Song2" }.Select(n => (AudioSource)new GameObject(n, typeof(AudioSource)).GetComponent(typeof(AudioSource))).ToArray();

		Transform canvas = Ui("Canvas", null).transform;
		menuScript menu = (menuScript)main.GetComponent(typeof(menuScript));
		menu.guiObjects = Array("guiObjects", 520, GuiKinds, canvas);
		Nest(menu.guiObjects, menu.guiObjects, GuiNest);
		// This must follow Nest. Objects still directly under the canvas start hidden, nested ones
		// start shown, and GuiOn then forces some back on.
		foreach (GameObject g in menu.guiObjects) g.SetActive(g.transform.parent != canvas);
		foreach (int i in Range(GuiOn)) menu.guiObjects[i].SetActive(true);
		foreach (int i in Range("181-183"))
		{
			menu.guiObjects[i].AddComponent(typeof(auftragSlotScript));
			// The foreach variable is captured per pass, so object 181 reports order slot 0,
			// object 182 slot 1, and object 183 slot 2.
			triggers[menu.guiObjects[i]] = enter => (enter ? (Action<int>)menu.PointerEnter_Auftrag : menu.PointerExit_Auftrag)(i - 181);
		}
		GameObject unlockImage = Ui("Image", menu.guiObjects[40].transform);
		Ui("Icon_ObjectPic", unlockImage.transform, typeof(Image));
		Ui("Text_Unlock", menu.guiObjects[40].transform, typeof(Text));
		tooltipScript tooltip = (tooltipScript)menu.guiObjects[56].AddComponent(typeof(tooltipScript));
		tooltip.tooltip = Ui("Tooltip", canvas, typeof(Text));
		tooltip.tooltip.SetActive(false);
		menu.buildMenus = Enumerable.Range(0, 4).Select(i => Ui("buildMenus[" + i + "]", canvas)).ToArray();
		foreach (GameObject b in menu.buildMenus) b.SetActive(false);
		// Objects 199 to 207 move into build menu 1, leaving the canvas.
		foreach (int i in Range("199-207")) menu.guiObjects[i].transform.SetParent(menu.buildMenus[1].transform, false);
		menu.guiInputField = new[] { Ui("guiInputField[0]", canvas, typeof(InputField)) };
		menu.guiPrefabs = new[] { Engine.Prefab(Ui("FlyingMoney", null, typeof(Text))), Engine.Prefab(Ui("Balken", null, typeof(Image))) };
		// There are 152 pictures, one per room type index, matching the 152-entry arrays
		// elsewhere. Each sprite carries its object's name, so screen output shows "(image Pic3)".
		menu.objectPics = Enumerable.Range(0, 152).Select(i => Engine.Prefab(Ui("Pic" + i, null, typeof(Image)))).ToArray();
		foreach (GameObject pic in menu.objectPics) ((Image)pic.GetComponent(typeof(Image))).sprite = new Sprite { name = pic.name };
		menu.colors = Enumerable.Range(0, 8).Select(i => i == 7 ? Color.red : Color.white).ToArray();
		// PlaySound(12, …) uses the last of these 13 sources.
		menu.sfx = Enumerable.Range(0, 13).Select(i => (AudioSource)new GameObject("SFX_" + i, typeof(AudioSource)).GetComponent(typeof(AudioSource))).ToArray();

		mainMenuScript mm = (mainMenuScript)main.GetComponent(typeof(mainMenuScript));
		mm.menus = Enumerable.Range(0, 19).Select(i => Ui("menus[" + i + "]", canvas)).ToArray();
		foreach (GameObject m in mm.menus) m.SetActive(false);
		foreach (string[] entry in MenuButtons.Split(';').Select(e => e.Split(':')))
			foreach (string method in entry[1].Split(',')) Add(Ui("mainMenuScript.BUTTON_" + method, mm.menus[int.Parse(entry[0])].transform), 'B');
		mm.elementsOptions = Array("elementsOptions", 84, OptKinds, canvas);
		Nest(mm.menus, mm.elementsOptions, OptNest);
		// These parents are elementsOptions themselves, which OptNest cannot express because its
		// parents are menus.
		foreach (int i in Range("75-83")) mm.elementsOptions[i].transform.SetParent(mm.elementsOptions[29].transform, false);
		mm.elementsOptions[21].transform.SetParent(mm.elementsOptions[54].transform, false);
		mm.elementsOptions[20].transform.SetParent(mm.elementsOptions[56].transform, false);
		// The load list (element 56) gets slots 0 to 20, and the save list (element 54) gets slots
		// 1 to 20. Every slot and its Delete child share a name pattern, so each records its call
		// in clicks, for example "mainMenuScript.BUTTON_LoadGame 4".
		for (int i = 0; i < 21; i++)
			foreach (GameObject list in new[] { mm.elementsOptions[56], mm.elementsOptions[54] })
				if (i > 0 || list == mm.elementsOptions[56])
				{
					GameObject slot = Add(Ui("Button_Slot" + i, list.transform), 'B');
					string kind = list == mm.elementsOptions[56] ? "Load" : "Save";
					clicks[slot] = "mainMenuScript.BUTTON_" + kind + "Game " + i;
					clicks[Add(Ui("Button_Slot" + i + "Delete", slot.transform), 'B')] = "mainMenuScript.BUTTON_" + kind + "_Delete " + i;
				}
		((Dropdown)mm.elementsOptions[26].GetComponent(typeof(Dropdown))).options = new[] { "English", "Deutsch" }.Select(t => new Dropdown.OptionData(t)).ToList();
		foreach (int i in new[] { 18, 44, 51 }) mm.elementsOptions[i].SetActive(false);
		// After index 18 is hidden, that array slot refers to the same object as 16, so the hidden
		// object is no longer reachable through the array.
		mm.elementsOptions[18] = mm.elementsOptions[16];
		foreach (string[] h in Handlers.Split(',').Select(e => e.Split(':'))) Bind(mm.elementsOptions[int.Parse(h[1])], mm, h[0]);
		Bind(menu.guiObjects[51], menu, "TOGGLE_TypColor");
		Bind(menu.guiObjects[419], main.GetComponent(typeof(mapScript)), "UpdateRoomAuswirkungen");
		// The rename makes this object reachable by name with "click
		// menuScript.BUTTON_UpdateLift". InitLiftMenu sets whether it is interactable, and a click
		// is dropped while it is not.
		menu.guiObjects[52].name = "menuScript.BUTTON_UpdateLift";
		foreach (string b in new[] { "BUTTON_UpdateLift_Ja", "BUTTON_UpdateLift_Nein" }) Add(Ui("menuScript." + b, menu.guiObjects[478].transform), 'B');
		Add(Ui("menuScript.BuildDebugTower", menu.guiObjects[41].transform), 'B');
		mm.elementsOptions[30].name = "mainMenuScript.BUTTON_NewGame_Start";
		mm.elementsOptions[31].name = "mainMenuScript.BUTTON_Spieleinstellungen";
		// Three submenus sit under menu 4, and only the first starts shown.
		mm.submenus = Enumerable.Range(0, 3).Select(i => Ui("submenus[" + i + "]", mm.menus[4].transform)).ToArray();
		mm.submenus[1].SetActive(false);
		mm.submenus[2].SetActive(false);
		Ui("CreditsText", mm.menus[3].transform, typeof(Text), typeof(creditsScroll)).GetComponent<Text>().text = "Tower Tycoon - a game by the tower team";
		mm.scenarioDays = new[] { 0, 30 };
		mm.spieleinstellungen = new bool[7];
	}
}
