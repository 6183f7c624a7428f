// The start: a console program that plays Unity's part (scenes, frame loop, the player's input as typed lines).
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// Arguments only switch on debug mode: any argument equal to "debug" sets Scenes.debug, which
	/// Scenes.Game copies into mainScript.DEBUG each time it builds scene s001.
	/// </summary>
	public static void Main(string[] args)
	{
		Scenes.debug = args.Contains("debug");
		Start();
		string line;
		// Each typed line runs one command until Application.hasQuit is set or input ends, when
		// ReadLine returns null. Output is written without an added newline, so each command
		// supplies its own trailing "\n" or returns "".
		while (!Application.hasQuit && (line = Console.ReadLine()) != null)
			try
			{
				Console.Write(Command(line));
			}
			catch (Exception e)
			{
				// Methods called through reflection wrap what they throw in another exception, so
				// the inner message is shown when there is one. The error is printed and the loop
				// goes on with the next line.
				Console.WriteLine("error: " + (e.InnerException ?? e).Message);
			}
	}

	public static void Start()
	{
		Scenes.Register();
		// The scene builders must be registered before the first load. One Engine.Frame call
		// follows, as it does after every command that changes state.
		SceneManager.LoadScene("splash");
		Engine.Frame();
	}

	/// <summary>
	/// Finds the first component, across all objects, whose type name matches exactly and that
	/// passes its own truth test. It gives null when none matches, and callers cast and use the
	/// result directly.
	/// </summary>
	public static Component Script(string name) =>
		Engine.Objects.SelectMany(g => g.components).FirstOrDefault(c => c.GetType().Name == name && c);

	/// <summary>
	/// The object under the pointer. "hover" replaces it after sending a leave to the old one, and
	/// "mouse" sends a leave and clears it.
	/// </summary>
	static GameObject hovered;

	// The pointer's enter or leave on a UI object: its scripts' handlers and the event triggers the scene binds.
	static void Pointer(GameObject go, bool enter)
	{
		// The component list is copied first, so handlers that add or remove components do not
		// disturb the loop. A buttonScript gets ButtonEnter or ButtonExit; every other component
		// gets PointerEnter or PointerExit.
		foreach (Component c in go.components.ToList())
			Engine.Call(c, c is buttonScript ? (enter ? "ButtonEnter" : "ButtonExit") : enter ? "PointerEnter" : "PointerExit");
		if (Scenes.triggers.TryGetValue(go, out Action<bool> trigger)) trigger(enter);
	}

	// One typed line: wait S, key NAME, click Script.Method [args], set Script.array N value, mouse X Y, hover NAME, screen.
	public static string Command(string line)
	{
		// The line splits into at most four words, so the last word keeps its spaces. For example,
		// "set mainMenuScript.elementsOptions 19 My Tower" gives w[3] = "My Tower".
		string[] w = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return "";
		// "mainMenuScript.BUTTON_Options" becomes { "mainMenuScript", "BUTTON_Options" }, the
		// script's type name and then the member.
		string[] target = w.Length > 1 ? w[1].Split('.') : null;
		switch (w[0])
		{
			case "wait":
				// This returns before the trailing Engine.Frame call that the other state-changing
				// commands get.
				Engine.Run(float.Parse(w[1]));
				return "";
			case "key":
				// The name must match a KeyCode member exactly. An unknown name throws and is
				// reported as an error.
				Input.Press(Enum.Parse<KeyCode>(w[1]));
				break;
			case "mouse":
				((menuScript)Script("menuScript")).mousePos = new Vector2(int.Parse(w[1]), int.Parse(w[2]));
				// Moving the mouse takes the pointer off any hovered UI object.
				if (hovered) Pointer(hovered, false);
				hovered = null;
				break;
			case "hover":
				// First throws when no active object has that name.
				GameObject over = Engine.Objects.First(g => g.name == w[1] && g.activeInHierarchy);
				if (hovered) Pointer(hovered, false);
				Pointer(hovered = over, true);
				break;
			case "click":
				// The scene's buttons that stand for this click: a click does nothing unless one of them is shown and enabled.
				string call = string.Join(" ", w.Skip(1));
				// A button recorded in Scenes.clicks matches only when its call equals the rest of
				// the line. For example, "click mainMenuScript.BUTTON_LoadGame 3" matches load
				// slot 3. Any other button matches when its name equals the second word.
				GameObject[] buttons = Engine.Objects.Where(g => g.GetComponent<Button>() && (Scenes.clicks.TryGetValue(g, out string s) ? s == call : g.name == w[1])).ToArray();
				GameObject button = buttons.FirstOrDefault(g => g.activeInHierarchy && g.GetComponent<Button>().interactable);
				if (buttons.Length > 0 && !button) break;
				// The button's own click handler runs first, and then the named method. When no
				// button matches at all, the method is still called directly.
				if (button) button.GetComponent<buttonScript>().ButtonClick();
				Component c = Script(target[0]);
				MethodInfo m = c.GetType().GetMethod(target[1]);
				// Parameters are filled in order from the third word on, each converted to the
				// parameter's type. Too few words throws an index error, which is reported.
				object[] args = m.GetParameters().Select((p, i) => Convert.ChangeType(w[2 + i], p.ParameterType)).ToArray();
				// A method that returns an IEnumerator is a coroutine, such as Build or
				// KaufeGrundstueck, and only runs once it is started on its component.
				if (m.Invoke(c, args) is IEnumerator e) ((MonoBehaviour)c).StartCoroutine(e);
				break;
			case "set":
				Component owner = Script(target[0]);
				// The field must hold a GameObject array, and the third word is the index into it.
				GameObject go = ((GameObject[])owner.GetType().GetField(target[1]).GetValue(owner))[int.Parse(w[2])];
				// A missing value becomes the empty string.
				string v = w.Length > 3 ? w[3] : "";
				// An object without a Selectable takes the value as its active state, for example
				// "set menuScript.guiObjects 45 false".
				if (!go.GetComponent<Selectable>()) go.SetActive(bool.Parse(v));
				foreach (Component ui in go.components)
					if (ui is Toggle t) t.isOn = bool.Parse(v);
					else if (ui is Dropdown d) d.value = int.Parse(v);
					else if (ui is Slider s) s.value = float.Parse(v);
					else if (ui is Scrollbar b) b.value = float.Parse(v);
					else if (ui is InputField f) f.text = v;
				break;
			case "screen":
				// Before the Canvas exists, in the splash scene, only "Splash" is printed.
				return GameObject.Find("Canvas") is GameObject canvas ? Print(canvas, 0) + Status() : "Splash\n";
			default:
				return "unknown input: " + line + "\n";
		}
		Engine.Frame();
		return "";
	}

	static string Print(GameObject go, int depth)
	{
		// Each component becomes a short marker. Text appears only when not empty, with line
		// breaks shown as " / ". A dropdown without options shows "<>".
		string shown = string.Concat(go.components.Select(c => c switch
		{
			Text t when t.text.Length > 0 => " \"" + t.text.Replace("\n", " / ") + "\"",
			Toggle t => t.isOn ? " [x]" : " [ ]",
			Dropdown d => " <" + (d.options.Count > 0 ? d.options[d.value].text : "") + ">",
			Slider s => " =" + s.value,
			InputField f => " [" + f.text + "]",
			Button b => b.interactable ? " (button)" : " (disabled)",
			Image i => " (image" + (i.sprite ? " " + i.sprite.name : "") + ")",
			Animation a when a.isPlaying => " (blinking)",
			_ => ""
		}));
		// Only children active in themselves are printed, each level indented two more spaces.
		string children = string.Concat(go.transform.children.ToList().Where(t => t.gameObject.activeSelf).Select(t => Print(t.gameObject, depth + 1)));
		return new string(' ', depth * 2) + go.name + shown + "\n" + children;
	}

	// The flying money, a status line and the map that the camera looks at (17 rows by 41 cells, top row first).
	static string Status()
	{
		mainScript mS = (mainScript)Script("mainScript");
		mapScript map = (mapScript)Script("mapScript");
		Vector3 cam = GameObject.Find("Camera").transform.position;
		int cx = Mathf.RoundToInt(cam.x), cy = Mathf.RoundToInt(cam.y);
		// uhrzeit counts minutes since midnight, so 615.4 prints as 10:15.
		string s = string.Concat(Engine.Objects.Where(g => g.name == "FlyingMoney").Select(g => "FlyingMoney \"" + g.GetComponent<Text>().text + "\"\n")) +
			$"{mS.GetMoney(mS.money)}  day {mS.day}  {(int)mS.uhrzeit / 60:00}:{(int)mS.uhrzeit % 60:00}  speed {mS.speed}  stars {mS.stars}  camera {cx} {cy}  " +
			$"type colours {Engine.Objects.Count(g => g.GetComponent<typColorScript>() && g.activeInHierarchy)}\n";
		// The map has 17 rows, from cy+8 down to cy-8, and 41 columns from cx-20. Each cell takes
		// the first case that applies: outside the map is blank, transport is '/' for a stair and
		// '|' otherwise, a room shows its letter, sand is '_', and anything else is '.'.
		for (int y = cy + 8; y >= cy - 8; y--)
			s += string.Concat(Enumerable.Range(cx - 20, 41).Select(x => map.OutOfMap(x, y) ? ' ' : map.mapTypTransport[x, y] != mapScript.LEER ?
				(map.mapObjectTransportScript[x, y].isTreppe ? '/' : '|') : map.mapID[x, y] >= 0 ? Cell(map.arrayObjectScripts.First(o => o.ID == map.mapID[x, y])) :
				map.mapTyp[x, y] == mapScript.SAND ? '_' : '.')) + "\n";
		return s;
	}

	/// <summary>
	/// A room shows the first letter of its kind, upper case once built (constructTimer below 0)
	/// and lower case while under construction.
	/// </summary>
	static char Cell(objectScript o) => o.constructTimer < 0 ? char.ToUpper(o.kind[0]) : o.kind[0];
}
