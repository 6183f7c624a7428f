/*
 * Each Start points Application.persistentDataPath at a new temporary folder, so settings and
 * savegames never carry over. It clears hasQuit, restarts the host and returns the screen dump
 * after three seconds. Run sends its lines to Host.Command in order and joins the replies. Get
 * finds a component by its type name.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game through the example's scenes with its own save folder; drives it with the README's input lines.
public static class Game
{
	public static string Start(bool newGame = false)
	{
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "tower-tests", Guid.NewGuid().ToString());
		Application.hasQuit = false;
		Host.Start();
		string screen = Run("wait 3", "screen");
		if (newGame) Run("click mainMenuScript.BUTTON_NewGame", "click mainMenuScript.BUTTON_NewGame_Start", "wait 1");
		return screen;
	}

	public static string Run(params string[] lines) => string.Concat(lines.Select(Host.Command));
	public static T Get<T>() where T : Component => (T)Host.Script(typeof(T).Name);
	public static GameObject Gui(int i) => Get<menuScript>().guiObjects[i];
	public static GameObject Option(int i) => Get<mainMenuScript>().elementsOptions[i];
	public static string TextOf(GameObject go) => ((Text)go.GetComponent(typeof(Text))).text;
}
