/*
 * Keeps the player's options and the save-slot names on one component. Awake loads the options
 * from settings.txt, or resets them to the field initialisers when that file is absent, and then
 * reads each savegame's tower name. Loading and saving both walk the field list that Felder builds
 * by reflection. The SetSettings coroutine then pushes the resolution and the volumes to the
 * engine and to sibling components.
 */
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

[Serializable]
public class settingsScript : MonoBehaviour
{
	public bool fullscreen = true;
	public bool musicDisabled;
	public bool soundDisabled;
	public bool blur = true;
	public bool motionBlur;
	public bool antialiasing = true;
	public bool bloom = true;
	public bool sunShafts = true;
	public bool crease;
	public bool waterReflections = true;
	public bool hardFog;
	public bool contrast = true;
	public bool obscurance;
	public bool occlusion = true;
	public bool background = true;
	public bool fastNight;
	public bool autoRenovierung;
	public bool autoFloor = true;
	public bool liftTimer = true;
	public bool autoZoom = true;
	public bool autoFilter;
	public bool schwenken = true;
	public bool sideScrolling;
	public bool showFPS;
	public bool autoSound = true;
	public bool liftSound = true;
	public bool newMieterSound = true;
	public bool ubahnSound = true;
	/// <summary>
	/// Static, so it is read once per type. The screenX and screenY defaults, including those
	/// LoadSettings copies from a fresh instance, therefore stay the screen size of that moment.
	/// </summary>
	private static readonly Resolution START_RESOLUTION = Screen.currentResolution;
	public int screenX = START_RESOLUTION.width;
	public int screenY = START_RESOLUTION.height;
	public int language;
	public int ambience;
	public int cpuSpeed = 2;
	public float volumeMaster = 1;
	public float volumeMusic = 0.7f;
	public float volumeSound = 1;
	public float mouseSelectTime = 0.5f;
	public float guiScale = 1;
	public float gridAlpha = 0.5f;
	public int[] scenario = new int[2];
	public int[] scenarioLevel = new int[2];
	public string[] saveNames = new string[21];
	public UnityScript.Lang.Array resolutions;
	public Color buttonTextcolorEnter = new Color(1, 0.8f, 0);
	public Color buttonTextcolorExit = Color.white;

	public virtual void Awake()
	{
		LoadSettings();
		LoadSaveGameNames();
	}

	public virtual FieldInfo[] Felder()
	{
		// Keeps public fields declared on this class whose type is primitive or int[]: the bool,
		// int and float options and the two scenario arrays. saveNames, resolutions and the
		// colours are never persisted.
		return Array.FindAll(typeof(settingsScript).GetFields(), f => f.DeclaringType == typeof(settingsScript) && (f.FieldType.IsPrimitive || f.FieldType == typeof(int[])));
	}

	public virtual void LoadSettings()
	{
		if (!ES2.Exists("settings.txt"))
		{
			// The fresh instance only supplies initialiser values, so a missing file resets every
			// persisted field to its declaration.
			settingsScript d = new settingsScript();
			foreach (FieldInfo f in Felder()) f.SetValue(this, f.GetValue(d));
		}
		else
		{
			ES2Reader r = ES2Reader.Create("settings.txt");
			foreach (FieldInfo f in Felder()) saveScript.Lies(r, this, f);
			r.Dispose();
		}
		StartCoroutine(SetSettings());
	}

	public virtual void SaveSettings()
	{
		ES2Writer w = ES2Writer.Create("settings.txt");
		foreach (FieldInfo f in Felder()) w.Write(f.GetValue(this), f.Name);
		w.Save();
		w.Dispose();
	}

	public virtual IEnumerator SetSettings()
	{
		Screen.SetResolution(screenX, screenY, fullscreen);
		yield return null;
		// A disabled channel gives 0; otherwise the product is used. For example, volumeMusic 0.7
		// with volumeMaster 0.5 gives 0.35.
		foreach (AudioSource a in ((musicScript)GetComponent(typeof(musicScript))).songs) a.volume = musicDisabled ? 0 : volumeMusic * volumeMaster;
		foreach (AudioSource a in ((menuScript)GetComponent(typeof(menuScript))).sfx) a.volume = soundDisabled ? 0 : volumeSound * volumeMaster;
	}

	public virtual void SetLanguage()
	{
		((loadTextFiles)GetComponent(typeof(loadTextFiles))).LoadTexts();
	}

	public virtual void LoadSaveGameNames()
	{
		for (int i = 0; i < 21; i++)
		{
			// Cleared first, so a slot whose file was deleted shows empty.
			saveNames[i] = "";
			if (ES2.Exists("savegame" + i + ".txt"))
			{
				ES2Reader r = ES2Reader.Create("savegame" + i + ".txt");
				saveNames[i] = r.Read<string>("towerName");
				r.Dispose();
			}
		}
	}
}
