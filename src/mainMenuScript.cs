/*
 * Runs the menu screens of a Unity scene. Start looks up sibling components on the "Main" object.
 * InitMenues then shows a loading panel and fills the option dropdowns. Finally it either resumes
 * a save slot requested through PlayerPrefs or builds a new map and shows the main menu. Every
 * frame, Update runs a fixed chain of polling methods: they keep the backdrop panel in sync, react
 * to Escape on whichever panel is open, and refresh the new-game form. Handlers switch panels by
 * calling DisableAllMenues and then activating one entry of menus. They also copy widget values
 * into the settings component. The menus, submenus and elementsOptions arrays are addressed by
 * fixed indices, so their inspector order must match the code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[Serializable]
public class mainMenuScript : MonoBehaviour
{
	/// <summary>
	/// Component references resolved in Start from the "Main" object; every handler below
	/// dereferences them, so none may run before Start.
	/// </summary>
	private mainScript mS_;

	private settingsScript settings_;

	private textScript tS_;

	private loadTextFiles ltS_;

	private saveScript saveS_;

	private menuScript menuS_;

	private musicScript musicS_;

	private auftragsScript auftragsS_;

	private mapScript mapS_;

	/// <summary>
	/// Panels by fixed index. Entry 0 is a backdrop managed by BackgroundMenu and is never touched
	/// by DisableAllMenues; the others are opened one at a time.
	/// </summary>
	public GameObject[] menus;

	/// <summary>
	/// Pages of the options screen; Enable_Submenu shows exactly one of them.
	/// </summary>
	public GameObject[] submenus;

	/// <summary>
	/// Widgets addressed by fixed index throughout this class, such as toggles, sliders, dropdowns,
	/// texts and scroll containers.
	/// </summary>
	public GameObject[] elementsOptions;

	/// <summary>
	/// Indexed by the scenario dropdown value; shown in the new-game description and copied into
	/// mS_.scenario_days when a free game starts.
	/// </summary>
	public int[] scenarioDays;

	public int background;

	/// <summary>
	/// Dropdown value from DROPDOWN_Schwierigkeit; SetStarsUnlockAmount multiplies every threshold
	/// by this value plus one.
	/// </summary>
	public int schwierigkeit;

	public bool realisticMode;

	/// <summary>
	/// Flags written by TOGGLE_Spieleinstellungen and cleared by InitNewGame; BUTTON_NewGame_Start
	/// reads indices 0, 2 and 3.
	/// </summary>
	public bool[] spieleinstellungen;

	/// <summary>
	/// Found lazily on the first SoundClick and cached afterwards.
	/// </summary>
	private AudioSource sfx_click;

	/// <summary>
	/// Seconds left to confirm new options on panel 17; BUTTON_Options_Yes resets it to 15.
	/// </summary>
	private float timerOptionenUebernehmen = 15f;

	/// <summary>
	/// Slot remembered between opening a delete or overwrite prompt and its confirm button, which
	/// reads it back.
	/// </summary>
	private int saveSlotBuffer;

	public void Start()
	{
		// A GameObject named "Main" must exist when this starts; every component reference is
		// taken from it.
		GameObject gameObject = GameObject.Find("Main");
		mS_ = (mainScript)gameObject.GetComponent(typeof(mainScript));
		menuS_ = (menuScript)gameObject.GetComponent(typeof(menuScript));
		tS_ = (textScript)gameObject.GetComponent(typeof(textScript));
		ltS_ = (loadTextFiles)gameObject.GetComponent(typeof(loadTextFiles));
		settings_ = (settingsScript)gameObject.GetComponent(typeof(settingsScript));
		saveS_ = (saveScript)gameObject.GetComponent(typeof(saveScript));
		musicS_ = (musicScript)gameObject.GetComponent(typeof(musicScript));
		auftragsS_ = (auftragsScript)gameObject.GetComponent(typeof(auftragsScript));
		mapS_ = (mapScript)gameObject.GetComponent(typeof(mapScript));
		// Runs as a coroutine so the initial panel setup can wait a frame before continuing.
		StartCoroutine(InitMenues());
	}

	public void Update()
	{
		// Each method checks its own panel and returns early otherwise. Escape stays down for the
		// whole frame, so one handler that opens a panel can let a later handler in this chain
		// react in the same frame.
		BackgroundMenu();
		UpdateKeyInput();
		UpdateNewGame();
		UpdateLoadGame();
		UpdateSaveGame();
		UpdateOptions();
		UpdateCredits();
		UpdateExitGame();
		UpdateOptionenUebernehmen();
	}

	public virtual void UpdateOptionenUebernehmen()
	{
		// Only while the apply-confirmation panel 17 is open.
		if (!menus[17].activeSelf)
		{
			return;
		}
		timerOptionenUebernehmen -= Time.deltaTime;
		((Text)elementsOptions[59].GetComponent(typeof(Text))).text = Mathf.RoundToInt(timerOptionenUebernehmen).ToString();
		// Running out of time or pressing Escape reverts the options exactly as the cancel button
		// does.
		if (timerOptionenUebernehmen <= 0f || Input.GetKeyDown(KeyCode.Escape))
		{
			BUTTON_Options_No();
		}
	}

	public virtual void UpdateExitGame()
	{
		if (menus[2].activeSelf && Input.GetKeyDown(KeyCode.Escape))
		{
			BUTTON_LeaveGame_No();
		}
	}

	public virtual void UpdateCredits()
	{
		if (menus[3].activeSelf && Input.GetKeyDown(KeyCode.Escape))
		{
			BUTTON_CreditsExit();
		}
	}

	public virtual void UpdateOptions()
	{
		if (menus[4].activeSelf && Input.GetKeyDown(KeyCode.Escape))
		{
			BUTTON_Options_No();
		}
	}

	public virtual void UpdateLoadGame()
	{
		if (menus[8].activeSelf)
		{
			Scrollbar scrollbar = (Scrollbar)elementsOptions[62].GetComponent(typeof(Scrollbar));
			// Adds the wheel delta each frame, so scrolling up raises the scrollbar value.
			scrollbar.value += Input.GetAxis("Mouse ScrollWheel");
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				BUTTON_Load_Abbrechen();
			}
		}
	}

	public virtual void UpdateSaveGame()
	{
		if (menus[7].activeSelf)
		{
			Scrollbar scrollbar = (Scrollbar)elementsOptions[63].GetComponent(typeof(Scrollbar));
			scrollbar.value += Input.GetAxis("Mouse ScrollWheel");
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				BUTTON_Save_Abbrechen();
			}
		}
	}

	public virtual void DROPDOWN_Scenario()
	{
		// Hides the five star icons at 78 to 82; UpdateNewGame shows the right ones again on the
		// next frame if a scenario is selected.
		for (int i = 0; i < 5; i++)
		{
			elementsOptions[78 + i].SetActive(false);
		}
	}

	public virtual void UpdateNewGame()
	{
		if (!menus[5].activeSelf)
		{
			return;
		}
		// Read once per frame; drives the start button's enabled state further down.
		bool nameEmpty = ((InputField)elementsOptions[19].GetComponent(typeof(InputField))).text.Length <= 0;
		int scenario = ((Dropdown)elementsOptions[27].GetComponent(typeof(Dropdown))).value;
		// Scenario entries are above 0; entry 0 is the free game, whose extra options stay
		// editable.
		if (scenario != 0)
		{
			((Button)elementsOptions[31].GetComponent(typeof(Button))).interactable = false;
			((Dropdown)elementsOptions[39].GetComponent(typeof(Dropdown))).interactable = false;
			// Swaps panel 17 out for the scenario info panel 29. Each swap is guarded so SetActive
			// is called only when the state actually changes.
			if (elementsOptions[17].activeSelf)
			{
				elementsOptions[17].SetActive(false);
			}
			if (!elementsOptions[29].activeSelf)
			{
				elementsOptions[29].SetActive(true);
			}
			((Text)elementsOptions[75].GetComponent(typeof(Text))).text = tS_.scenarioDesc[scenario];
			((Text)elementsOptions[76].GetComponent(typeof(Text))).text = tS_.scenarioParam[scenario];
			string text = tS_.text[592];
			// Substitutes the scenario's day count for the <NUM> token.
			text = text.Replace("<NUM>", scenarioDays[scenario].ToString());
			((Text)elementsOptions[77].GetComponent(typeof(Text))).text = text;
			// Lights as many of the five star icons as settings_.scenario holds for this scenario;
			// e.g. a value of 3 shows icons 78 to 80 and hides 81 and 82.
			for (int i = 0; i < 5; i++)
			{
				if (settings_.scenario[scenario] >= 1 + i)
				{
					if (!elementsOptions[78 + i].activeSelf)
					{
						elementsOptions[78 + i].SetActive(true);
					}
				}
				else if (elementsOptions[78 + i].activeSelf)
				{
					elementsOptions[78 + i].SetActive(false);
				}
			}
			text = tS_.text[595];
			text = text.Replace("<NUM>", settings_.scenarioLevel[scenario].ToString());
			((Text)elementsOptions[83].GetComponent(typeof(Text))).text = text;
		}
		else
		{
			((Button)elementsOptions[31].GetComponent(typeof(Button))).interactable = true;
			((Dropdown)elementsOptions[39].GetComponent(typeof(Dropdown))).interactable = true;
			if (!elementsOptions[17].activeSelf)
			{
				elementsOptions[17].SetActive(true);
			}
			if (elementsOptions[29].activeSelf)
			{
				elementsOptions[29].SetActive(false);
			}
		}
		// Start stays disabled while the tower name field is empty.
		if (nameEmpty)
		{
			((Button)elementsOptions[30].GetComponent(typeof(Button))).interactable = false;
		}
		else
		{
			((Button)elementsOptions[30].GetComponent(typeof(Button))).interactable = true;
		}
		if (!Input.GetKeyDown(KeyCode.Escape))
		{
			return;
		}
		// Escape first closes the game-settings subpanel 15 if it is open; only otherwise does it
		// leave the new-game screen for the main menu.
		if (!menus[15].activeSelf)
		{
			BUTTON_NewGame_No();
		}
		else
		{
			BUTTON_Spieleinstellungen_Yes();
		}
	}

	public virtual void BackgroundMenu()
	{
		// The backdrop is shown whenever any panel from index 1 upward is active, except index 13,
		// which is ignored here.
		for (int i = 1; i < menus.Length; i++)
		{
			if (menus[i].activeSelf && i != 13)
			{
				if (!menus[0].activeSelf)
				{
					menus[0].SetActive(true);
				}
				return;
			}
		}
		for (int j = 1; j < menus.Length; j++)
		{
			if (menus[j].activeSelf && j != 13)
			{
				return;
			}
		}
		// Reached only when no panel other than 0 and 13 is active, so the backdrop is hidden.
		if (menus[0].activeSelf)
		{
			menus[0].SetActive(false);
		}
	}

	public virtual void UpdateKeyInput()
	{
		// In-game Escape handling applies only in modus 0.
		if (menuS_.modus != 0)
		{
			return;
		}
		// Any open build menu except 1 and 2 blocks the Escape shortcut.
		for (int i = 0; i < menuS_.buildMenus.Length; i++)
		{
			switch (i)
			{
			case 1:
			case 2:
				break;
			default:
				if (menuS_.buildMenus[i].activeSelf)
				{
					return;
				}
				break;
			}
		}
		// Escape is also blocked while any of these listed GUI panels is open.
		if (!menuS_.guiObjects[96].activeSelf && !menuS_.guiObjects[104].activeSelf && !menuS_.guiObjects[106].activeSelf && !menuS_.guiObjects[110].activeSelf && !menuS_.guiObjects[112].activeSelf && !menuS_.guiObjects[114].activeSelf && !menuS_.guiObjects[123].activeSelf && !menuS_.guiObjects[124].activeSelf && !menuS_.guiObjects[128].activeSelf && !menuS_.guiObjects[171].activeSelf && !menuS_.guiObjects[212].activeSelf && !menuS_.guiObjects[225].activeSelf && !menuS_.guiObjects[257].activeSelf && !menuS_.guiObjects[282].activeSelf && !menuS_.guiObjects[283].activeSelf && !menuS_.guiObjects[315].activeSelf && !menuS_.guiObjects[358].activeSelf && !menuS_.guiObjects[359].activeSelf && !menuS_.guiObjects[28].activeSelf && !menuS_.guiObjects[29].activeSelf && !menuS_.guiObjects[478].activeSelf && !menuS_.guiObjects[507].activeSelf && Input.GetKeyDown(KeyCode.Escape))
		{
			// Opens the in-game menu only when no panel at all is active. IsMainMenuActiv also
			// counts the backdrop. If the in-game menu is already open, Escape closes it.
			if (!menus[6].activeSelf && !IsMainMenuActiv())
			{
				BUTTON_InGame_Optionen();
			}
			else if (menus[6].activeSelf)
			{
				BUTTON_InGame_Abbrechen();
			}
		}
	}

	public virtual void SoundClick()
	{
		// The bool test on a UnityEngine.Object is false for null and for destroyed objects. A
		// lost reference is therefore looked up again, which needs an active object named
		// "SFX_Click".
		if (!sfx_click)
		{
			sfx_click = (AudioSource)GameObject.Find("SFX_Click").GetComponent(typeof(AudioSource));
		}
		sfx_click.Play();
	}

	public virtual bool IsMainMenuActiv()
	{
		// True as soon as any entry, including the backdrop at 0, is active; null entries are
		// skipped and an empty array gives false.
		bool active = false;
		for (int i = 0; i < menus.Length; i++)
		{
			if (menus[i] && menus[i].activeSelf)
			{
				active = true;
				break;
			}
			active = false;
		}
		return active;
	}

	public virtual IEnumerator InitMenues()
	{
		int num = 0;
		// The loading panel stays visible for one frame before the other panels are cleared.
		menus[16].SetActive(true);
		yield return null;
		DisableAllMenues();
		// Shown again after DisableAllMenues. It stays up until ShouldLoadSaveGame hides it or a
		// save load begins.
		menus[16].SetActive(true);
		((Dropdown)elementsOptions[40].GetComponent(typeof(Dropdown))).options.Clear();
		((Dropdown)elementsOptions[70].GetComponent(typeof(Dropdown))).options.Clear();
		// Both ambience dropdowns get the same list, so a value in either matches
		// settings_.ambience.
		for (num = 0; num < tS_.ambience.Length; num++)
		{
			((Dropdown)elementsOptions[40].GetComponent(typeof(Dropdown))).options.Add(new Dropdown.OptionData(tS_.ambience[num]));
			((Dropdown)elementsOptions[70].GetComponent(typeof(Dropdown))).options.Add(new Dropdown.OptionData(tS_.ambience[num]));
		}
		((Dropdown)elementsOptions[71].GetComponent(typeof(Dropdown))).options.Clear();
		for (num = 0; num < tS_.backgrounds.Length; num++)
		{
			((Dropdown)elementsOptions[71].GetComponent(typeof(Dropdown))).options.Add(new Dropdown.OptionData(tS_.backgrounds[num]));
		}
		((Dropdown)elementsOptions[42].GetComponent(typeof(Dropdown))).options.Clear();
		// Five entries from text indices 293 to 297; InitSettings selects settings_.cpuSpeed among
		// them.
		for (num = 0; num < 5; num++)
		{
			((Dropdown)elementsOptions[42].GetComponent(typeof(Dropdown))).options.Add(new Dropdown.OptionData(tS_.text[293 + num]));
		}
		// Startup continues in ShouldLoadSaveGame, which decides between resuming a save and
		// building a fresh map.
		StartCoroutine(ShouldLoadSaveGame());
		yield return null;
	}

	public virtual void InitSettings()
	{
		((Toggle)elementsOptions[2].GetComponent(typeof(Toggle))).isOn = settings_.musicDisabled;
		((Toggle)elementsOptions[3].GetComponent(typeof(Toggle))).isOn = settings_.soundDisabled;
		((Slider)elementsOptions[0].GetComponent(typeof(Slider))).value = settings_.volumeMusic;
		((Slider)elementsOptions[1].GetComponent(typeof(Slider))).value = settings_.volumeSound;
		((Slider)elementsOptions[58].GetComponent(typeof(Slider))).value = settings_.mouseSelectTime;
		((Slider)elementsOptions[4].GetComponent(typeof(Slider))).value = settings_.volumeMaster;
		((Slider)elementsOptions[25].GetComponent(typeof(Slider))).value = settings_.guiScale;
		((Slider)elementsOptions[49].GetComponent(typeof(Slider))).value = settings_.gridAlpha;
		((Toggle)elementsOptions[5].GetComponent(typeof(Toggle))).isOn = settings_.blur;
		((Toggle)elementsOptions[43].GetComponent(typeof(Toggle))).isOn = settings_.motionBlur;
		((Toggle)elementsOptions[6].GetComponent(typeof(Toggle))).isOn = settings_.antialiasing;
		((Toggle)elementsOptions[7].GetComponent(typeof(Toggle))).isOn = settings_.bloom;
		((Toggle)elementsOptions[8].GetComponent(typeof(Toggle))).isOn = settings_.sunShafts;
		((Toggle)elementsOptions[9].GetComponent(typeof(Toggle))).isOn = settings_.crease;
		((Toggle)elementsOptions[74].GetComponent(typeof(Toggle))).isOn = settings_.waterReflections;
		((Toggle)elementsOptions[61].GetComponent(typeof(Toggle))).isOn = settings_.hardFog;
		((Toggle)elementsOptions[10].GetComponent(typeof(Toggle))).isOn = settings_.contrast;
		((Toggle)elementsOptions[11].GetComponent(typeof(Toggle))).isOn = settings_.obscurance;
		((Toggle)elementsOptions[12].GetComponent(typeof(Toggle))).isOn = settings_.occlusion;
		((Text)elementsOptions[13].GetComponent(typeof(Text))).text = settings_.screenX + " x " + settings_.screenY;
		((Toggle)elementsOptions[14].GetComponent(typeof(Toggle))).isOn = settings_.fullscreen;
		((Toggle)elementsOptions[28].GetComponent(typeof(Toggle))).isOn = settings_.background;
		((Toggle)elementsOptions[68].GetComponent(typeof(Toggle))).isOn = settings_.fastNight;
		((Toggle)elementsOptions[37].GetComponent(typeof(Toggle))).isOn = settings_.autoRenovierung;
		((Toggle)elementsOptions[45].GetComponent(typeof(Toggle))).isOn = settings_.autoFloor;
		((Toggle)elementsOptions[46].GetComponent(typeof(Toggle))).isOn = settings_.liftTimer;
		((Toggle)elementsOptions[52].GetComponent(typeof(Toggle))).isOn = settings_.autoZoom;
		((Toggle)elementsOptions[65].GetComponent(typeof(Toggle))).isOn = settings_.autoFilter;
		((Toggle)elementsOptions[66].GetComponent(typeof(Toggle))).isOn = settings_.schwenken;
		((Toggle)elementsOptions[53].GetComponent(typeof(Toggle))).isOn = settings_.sideScrolling;
		((Toggle)elementsOptions[41].GetComponent(typeof(Toggle))).isOn = settings_.showFPS;
		((Toggle)elementsOptions[36].GetComponent(typeof(Toggle))).isOn = settings_.autoSound;
		((Toggle)elementsOptions[38].GetComponent(typeof(Toggle))).isOn = settings_.liftSound;
		((Toggle)elementsOptions[72].GetComponent(typeof(Toggle))).isOn = settings_.newMieterSound;
		((Toggle)elementsOptions[67].GetComponent(typeof(Toggle))).isOn = settings_.ubahnSound;
		// The resolution list must be rebuilt before the dropdowns that follow; it also sets
		// dropdown 15's selection.
		CreateResolutionList();
		((Dropdown)elementsOptions[26].GetComponent(typeof(Dropdown))).value = settings_.language;
		// A Unity Dropdown ignores an assignment equal to its current value. Stepping through 1
		// before 0 forces a real change, so the caption refreshes and change listeners fire even
		// if 0 was already selected.
		if (settings_.ambience == 0)
		{
			((Dropdown)elementsOptions[40].GetComponent(typeof(Dropdown))).value = 1;
			((Dropdown)elementsOptions[40].GetComponent(typeof(Dropdown))).value = 0;
		}
		else
		{
			((Dropdown)elementsOptions[40].GetComponent(typeof(Dropdown))).value = settings_.ambience;
		}
		// Same two-step assignment as for ambience, for a stored value of 0.
		if (settings_.cpuSpeed == 0)
		{
			((Dropdown)elementsOptions[42].GetComponent(typeof(Dropdown))).value = 1;
			((Dropdown)elementsOptions[42].GetComponent(typeof(Dropdown))).value = 0;
		}
		else
		{
			((Dropdown)elementsOptions[42].GetComponent(typeof(Dropdown))).value = settings_.cpuSpeed;
		}
	}

	public virtual void InitLoadSaveGame()
	{
		GameObject val = null;
		// Lists slots 0 to 20, from children named "Button_Slot0" to "Button_Slot20" under the
		// load container. Slots with an empty name get disabled load and delete buttons.
		for (int i = 0; i < 21; i++)
		{
			val = elementsOptions[56].transform.Find("Button_Slot" + i).gameObject;
			((Text)val.transform.Find("Text").GetComponent(typeof(Text))).text = settings_.saveNames[i];
			if (settings_.saveNames[i].Length <= 0)
			{
				((Button)val.GetComponent(typeof(Button))).interactable = false;
			}
			else
			{
				((Button)val.GetComponent(typeof(Button))).interactable = true;
			}
			// The delete button is looked up as a child of the slot button, not of the container.
			val = val.transform.Find("Button_Slot" + i + "Delete").gameObject;
			if (settings_.saveNames[i].Length <= 0)
			{
				((Button)val.GetComponent(typeof(Button))).interactable = false;
			}
			else
			{
				((Button)val.GetComponent(typeof(Button))).interactable = true;
			}
		}
		// Hands the list's scroll objects to menuS_.WaitScrollView; its arguments are passed as
		// they stand.
		StartCoroutine(menuS_.WaitScrollView(elementsOptions[57], elementsOptions[20], -1));
	}

	public virtual void InitSaveGame()
	{
		GameObject val = null;
		// Starts at 1, so slot 0 is not offered for saving. Slot buttons stay clickable even when
		// empty, because an empty slot is where a new save goes.
		for (int i = 1; i < 21; i++)
		{
			val = elementsOptions[54].transform.Find("Button_Slot" + i).gameObject;
			((Text)val.transform.Find("Text").GetComponent(typeof(Text))).text = settings_.saveNames[i];
			val = val.transform.Find("Button_Slot" + i + "Delete").gameObject;
			if (settings_.saveNames[i].Length <= 0)
			{
				((Button)val.GetComponent(typeof(Button))).interactable = false;
			}
			else
			{
				((Button)val.GetComponent(typeof(Button))).interactable = true;
			}
		}
		StartCoroutine(menuS_.WaitScrollView(elementsOptions[55], elementsOptions[21], -1));
	}

	public virtual void DisableAllMenues()
	{
		// Starts at 1 so the backdrop at index 0 is left to BackgroundMenu; null entries are
		// skipped.
		for (int i = 1; i < menus.Length; i++)
		{
			if (menus[i])
			{
				menus[i].SetActive(false);
			}
		}
	}

	public virtual void Enable_Submenu(int t)
	{
		for (int i = 0; i < submenus.Length; i++)
		{
			if (submenus[i])
			{
				submenus[i].SetActive(false);
			}
		}
		// t must index a non-null entry; every other page is hidden first.
		submenus[t].SetActive(true);
	}

	public virtual void BUTTON_Spieleinstellungen_Yes()
	{
		menus[15].SetActive(false);
	}

	public virtual void BUTTON_Spieleinstellungen()
	{
		menus[15].SetActive(true);
	}

	public virtual void BUTTON_LeaveGame()
	{
		DisableAllMenues();
		menus[2].SetActive(true);
	}

	public virtual void BUTTON_ExitToOs()
	{
		DisableAllMenues();
		menus[18].SetActive(true);
	}

	public virtual void BUTTON_ExitToOs_No()
	{
		DisableAllMenues();
		menus[6].SetActive(true);
	}

	public virtual void BUTTON_ExitToOs_Yes()
	{
		Application.Quit();
	}

	public virtual void BUTTON_LeaveGame_Yes()
	{
		// In DEMOMODE the application quits instead of returning to the main menu. The editor
		// ignores Application.Quit, so the log line marks the branch.
		if (mS_.DEMOMODE)
		{
			Application.Quit();
			Debug.Log("Exit to Windows!");
		}
		else
		{
			// Only sets the flag; the actual return to the main menu is left to mainScript.
			mS_.backToMainMenu = true;
		}
	}

	public virtual void BUTTON_LeaveGame_No()
	{
		DisableAllMenues();
		// DEMOMODE is still true when no game has been started in this scene (BUTTON_NewGame_Start
		// clears it). Cancelling then goes back to the main menu 1, otherwise to the in-game menu
		// 6; the same choice recurs in the options and load handlers.
		if (mS_.DEMOMODE)
		{
			menus[1].SetActive(true);
		}
		else
		{
			menus[6].SetActive(true);
		}
	}

	public virtual void BUTTON_NewGame()
	{
		DisableAllMenues();
		menus[5].SetActive(true);
		InitNewGame();
	}

	public virtual void BUTTON_NewGame_No()
	{
		DisableAllMenues();
		menus[1].SetActive(true);
	}

	public virtual void BUTTON_Credits()
	{
		DisableAllMenues();
		menus[3].SetActive(true);
		((creditsScroll)GameObject.Find("CreditsText").GetComponent(typeof(creditsScroll))).yPos = -26;
	}

	public virtual void BUTTON_CreditsExit()
	{
		DisableAllMenues();
		menus[1].SetActive(true);
	}

	public virtual void BUTTON_Options()
	{
		DisableAllMenues();
		menus[4].SetActive(true);
		// Started before InitSettings; the coroutine hides element 47 immediately, since it runs
		// up to its first yield within this call.
		StartCoroutine(WAIT_Options());
		InitSettings();
	}

	public virtual IEnumerator WAIT_Options()
	{
		elementsOptions[47].SetActive(false);
		// Element 47 stays hidden as long as element 48's animation plays and reappears once it
		// stops.
		while (((Animation)elementsOptions[48].GetComponent(typeof(Animation))).isPlaying)
		{
			yield return null;
		}
		elementsOptions[47].SetActive(true);
	}

	public virtual void BUTTON_Options_No()
	{
		Enable_Submenu(0);
		DisableAllMenues();
		if (mS_.DEMOMODE)
		{
			menus[1].SetActive(true);
		}
		else
		{
			menus[6].SetActive(true);
		}
		// Discards unconfirmed edits by reloading the stored settings and pushing them back into
		// the widgets.
		settings_.LoadSettings();
		InitSettings();
	}

	public virtual void BUTTON_Options_Yes()
	{
		// Reset before panel 17 opens, so the countdown in UpdateOptionenUebernehmen always starts
		// from 15 seconds.
		timerOptionenUebernehmen = 15f;
		Enable_Submenu(0);
		DisableAllMenues();
		menus[17].SetActive(true);
		// The new settings are applied right away; if the user does not confirm in time,
		// UpdateOptionenUebernehmen reverts them through BUTTON_Options_No.
		StartCoroutine(settings_.SetSettings());
	}

	public virtual void BUTTON_Optionen_Uebernehmen_No()
	{
		BUTTON_Options_No();
		settings_.LoadSettings();
	}

	public virtual void BUTTON_Optionen_Uebernehmen_Yes()
	{
		Enable_Submenu(0);
		DisableAllMenues();
		if (mS_.DEMOMODE)
		{
			menus[1].SetActive(true);
		}
		else
		{
			menus[6].SetActive(true);
		}
		// The language dropdown is read only on confirmation and saved before SetLanguage applies
		// it.
		settings_.language = ((Dropdown)elementsOptions[26].GetComponent(typeof(Dropdown))).value;
		settings_.SaveSettings();
		settings_.SetLanguage();
	}

	public virtual void BUTTON_NewGame_Ambience(int i)
	{
		if (((Animation)elementsOptions[17].GetComponent(typeof(Animation))).isPlaying)
		{
		}
	}

	public virtual void BUTTON_NewGame_RandomName()
	{
		((InputField)elementsOptions[19].GetComponent(typeof(InputField))).text = ltS_.GetRandomName();
	}

	public virtual void BUTTON_NewGame_Start()
	{
		// A selected scenario is not built here but loaded like a save from slot 100 plus its
		// index. For example, scenario 2 loads slot 102, with the typed name handed over through
		// PlayerPrefs.
		int value = ((Dropdown)elementsOptions[27].GetComponent(typeof(Dropdown))).value;
		if (value > 0)
		{
			PlayerPrefs.SetString("ScenarioTowerName", ((InputField)elementsOptions[19].GetComponent(typeof(InputField))).text);
			BUTTON_LoadGame(100 + value);
			return;
		}
		// The rest sets up a free game from fixed starting values.
		mS_.InitPixelated();
		DisableAllMenues();
		// Clearing DEMOMODE makes later cancel buttons return to the in-game menu 6 instead of the
		// main menu.
		mS_.DEMOMODE = false;
		mS_.activateGUI = true;
		mS_.activateBuildGrid = true;
		mS_.uhrzeit = 360;
		mS_.day = 1;
		mS_.wochentag = 0;
		mS_.SetAmbience(settings_.ambience);
		mS_.towerName = ((InputField)elementsOptions[19].GetComponent(typeof(InputField))).text;
		mS_.money = 100000L;
		mS_.stars = 0;
		mS_.level = 1;
		mS_.skillpoints = 0;
		mS_.xp = 0;
		mS_.scenario = ((Dropdown)elementsOptions[27].GetComponent(typeof(Dropdown))).value;
		mS_.scenario_days = scenarioDays[mS_.scenario];
		musicS_.RandomSong();
		menuS_.guiObjects[34].SetActive(true);
		// Fixed set of entries unlocked at the start of a free game.
		mS_.unlock[5] = true;
		mS_.unlock[6] = true;
		mS_.unlock[1] = true;
		mS_.unlock[2] = true;
		mS_.unlock[3] = true;
		mS_.unlock[16] = true;
		mS_.unlock[17] = true;
		mS_.unlock[29] = true;
		mS_.unlock[35] = true;
		mS_.unlock[47] = true;
		mS_.unlock[49] = true;
		mS_.unlock[50] = true;
		mS_.unlock[51] = true;
		mS_.unlock[52] = true;
		mS_.unlock[61] = true;
		mS_.unlock[64] = true;
		mS_.unlock[54] = true;
		mS_.unlock[76] = true;
		mS_.unlock[77] = true;
		mS_.unlock[78] = true;
		mS_.unlock[79] = true;
		mS_.unlock[80] = true;
		mS_.unlock[81] = true;
		mS_.unlock[82] = true;
		mS_.unlock[83] = true;
		mS_.unlock[84] = true;
		mS_.unlock[85] = true;
		mS_.unlock[86] = true;
		mS_.unlock[87] = true;
		mS_.unlock[88] = true;
		mS_.unlock[89] = true;
		mS_.unlock[90] = true;
		mS_.unlock[91] = true;
		mS_.unlock[92] = true;
		mS_.unlock[93] = true;
		mS_.unlock[94] = true;
		mS_.unlock[95] = true;
		mS_.unlock[96] = true;
		mS_.unlock[97] = true;
		mS_.unlock[98] = true;
		mS_.unlock[99] = true;
		mS_.unlock[100] = true;
		mS_.unlock[101] = true;
		mS_.unlock[102] = true;
		mS_.unlock[103] = true;
		mS_.unlock[104] = true;
		mS_.unlock[105] = true;
		mS_.unlock[106] = true;
		mS_.unlock[107] = true;
		mS_.unlock[108] = true;
		mS_.unlock[109] = true;
		mS_.unlock[110] = true;
		mS_.unlock[111] = true;
		mS_.unlock[118] = true;
		mS_.unlock[119] = true;
		mS_.unlock[120] = true;
		mS_.unlock[121] = true;
		mS_.unlock[122] = true;
		mS_.unlock[123] = true;
		mS_.unlock[124] = true;
		mS_.unlock[125] = true;
		mS_.unlock[126] = true;
		mS_.unlock[127] = true;
		mS_.unlock[128] = true;
		mS_.unlock[134] = true;
		mS_.unlock[141] = true;
		mS_.unlock[142] = true;
		mS_.unlock[143] = true;
		mS_.unlock[144] = true;
		mS_.unlock[145] = true;
		mS_.unlock[146] = true;
		mS_.unlock[147] = true;
		mS_.unlock[148] = true;
		mS_.unlock[149] = true;
		mS_.unlock[150] = true;
		mS_.unlock[151] = true;
		// Fixed placement caps for a new free game.
		mapS_.maxObjects[64] = 3;
		mapS_.maxObjects[65] = 1;
		mapS_.maxObjects[66] = 1;
		mapS_.maxObjects[60] = 1;
		mapS_.maxObjects[57] = 1;
		mapS_.maxObjects[31] = 1;
		mapS_.maxObjects[33] = 1;
		mapS_.maxObjects[19] = 1;
		mapS_.maxObjects[12] = 1;
		mapS_.maxObjects[58] = 1;
		mapS_.maxObjects[28] = 1;
		mapS_.maxObjects[15] = 1;
		mapS_.maxObjects[129] = 1;
		mapS_.maxObjects[133] = 1;
		mapS_.maxObjects[136] = 1;
		mapS_.maxObjects[137] = 1;
		mapS_.maxObjects[138] = 1;
		mapS_.maxObjects[139] = 1;
		mapS_.maxObjects[140] = 1;
		// Each market value is 10 plus a random int from 0 to 14 (Range's upper bound is
		// exclusive), so 10 to 24.
		mS_.markt_office_k = 10 + UnityEngine.Random.Range(0, 15);
		mS_.markt_office_m = 10 + UnityEngine.Random.Range(0, 15);
		mS_.markt_office_g = 10 + UnityEngine.Random.Range(0, 15);
		mS_.markt_shop_k = 10 + UnityEngine.Random.Range(0, 15);
		mS_.markt_shop_m = 10 + UnityEngine.Random.Range(0, 15);
		mS_.markt_shop_g = 10 + UnityEngine.Random.Range(0, 15);
		mS_.markt_wohnung_k = 10 + UnityEngine.Random.Range(0, 15);
		mS_.markt_wohnung_m = 10 + UnityEngine.Random.Range(0, 15);
		mS_.markt_wohnung_g = 10 + UnityEngine.Random.Range(0, 15);
		// Must follow the difficulty choice, which is read from schwierigkeit.
		SetStarsUnlockAmount();
		// Flag 0 unlocks every entry, overriding the fixed list above. Flags 2 and 3 replace the
		// starting stars and money.
		if (spieleinstellungen[0])
		{
			for (int i = 0; i < mS_.unlock.Length; i++)
			{
				mS_.unlock[i] = true;
			}
		}
		if (spieleinstellungen[2])
		{
			mS_.stars = 5;
		}
		if (spieleinstellungen[3])
		{
			mS_.money = 100000000L;
		}
		mS_.CheckSondereinstellungen();
		mapS_.CleanMap();
		// noSound is raised only for the duration of SetNewAuftraege.
		menuS_.noSound = true;
		auftragsS_.SetNewAuftraege();
		menuS_.noSound = false;
		mS_.CreateGrundstuecke();
		// Land dropdown: 0 buys lot 3, 1 buys lots 3 and 4, 2 buys lots 2 to 5, 3 buys lots 1 to
		// 6; any other value buys none. All purchases start in the same frame as separate
		// coroutines.
		int value2 = ((Dropdown)elementsOptions[39].GetComponent(typeof(Dropdown))).value;
		if (value2 == 0)
		{
			StartCoroutine(mS_.KaufeGrundstueck(3, true));
		}
		else if (value2 == 1)
		{
			StartCoroutine(mS_.KaufeGrundstueck(3, true));
			StartCoroutine(mS_.KaufeGrundstueck(4, true));
		}
		else if (value2 == 2)
		{
			StartCoroutine(mS_.KaufeGrundstueck(2, true));
			StartCoroutine(mS_.KaufeGrundstueck(3, true));
			StartCoroutine(mS_.KaufeGrundstueck(4, true));
			StartCoroutine(mS_.KaufeGrundstueck(5, true));
		}
		else if (value2 == 3)
		{
			StartCoroutine(mS_.KaufeGrundstueck(1, true));
			StartCoroutine(mS_.KaufeGrundstueck(2, true));
			StartCoroutine(mS_.KaufeGrundstueck(3, true));
			StartCoroutine(mS_.KaufeGrundstueck(4, true));
			StartCoroutine(mS_.KaufeGrundstueck(5, true));
			StartCoroutine(mS_.KaufeGrundstueck(6, true));
		}
		// Copied from toggle 69 on every start, so each new game sets the mode afresh.
		if (((Toggle)elementsOptions[69].GetComponent(typeof(Toggle))).isOn)
		{
			realisticMode = true;
		}
		else
		{
			realisticMode = false;
		}
		if (((Toggle)elementsOptions[50].GetComponent(typeof(Toggle))).isOn)
		{
			StartCoroutine(mapS_.CreateSimpleBuilding());
		}
		mS_.backgroundID = ((Dropdown)elementsOptions[71].GetComponent(typeof(Dropdown))).value;
		// The background index passed is one less than the dropdown value; InitNewGame preselects
		// 1, which gives 0.
		StartCoroutine(mS_.InitBackground(mS_.backgroundID - 1));
		menuS_.BUTTON_Close_WelcomeMessage();
	}

	public virtual void SetStarsUnlockAmount()
	{
		// Each threshold scales linearly with difficulty. With schwierigkeit 2 the first star
		// needs 40 × 3 = 120 and the first prestige step 20 × 3 = 60.
		mS_.starUnlockAmount[0] = 40 * (schwierigkeit + 1);
		mS_.starUnlockAmount[1] = 150 * (schwierigkeit + 1);
		mS_.starUnlockAmount[2] = 300 * (schwierigkeit + 1);
		mS_.starUnlockAmount[3] = 550 * (schwierigkeit + 1);
		mS_.starUnlockAmount[4] = 800 * (schwierigkeit + 1);
		mS_.starUnlockAmountPrestige[0] = 20 * (schwierigkeit + 1);
		mS_.starUnlockAmountPrestige[1] = 50 * (schwierigkeit + 1);
		mS_.starUnlockAmountPrestige[2] = 100 * (schwierigkeit + 1);
		mS_.starUnlockAmountPrestige[3] = 200 * (schwierigkeit + 1);
		mS_.starUnlockAmountPrestige[4] = 400 * (schwierigkeit + 1);
	}

	public virtual void BUTTON_InGame_Optionen()
	{
		menuS_.PlaySound(11, true);
		DisableAllMenues();
		menus[6].SetActive(true);
		mS_.activateGUI = false;
		mS_.activateBuildGrid = false;
		// Opening the in-game menu sets the game speed to 0 and turns off the GUI and build grid.
		mS_.speed = 0;
	}

	public virtual void BUTTON_InGame_Abbrechen()
	{
		// Re-enables the GUI and build grid hidden by BUTTON_InGame_Optionen.
		menuS_.EntsperreAuftragsSlots();
		DisableAllMenues();
		mS_.activateGUI = true;
		mS_.activateBuildGrid = true;
	}

	public virtual void BUTTON_InGame_Save()
	{
		DisableAllMenues();
		menus[7].SetActive(true);
		InitSaveGame();
	}

	public virtual void BUTTON_InGame_Load()
	{
		DisableAllMenues();
		menus[8].SetActive(true);
		InitLoadSaveGame();
	}

	public virtual void BUTTON_Save_Abbrechen()
	{
		DisableAllMenues();
		menus[6].SetActive(true);
	}

	public virtual void BUTTON_Save_Delete(int i)
	{
		DisableAllMenues();
		menus[9].SetActive(true);
		saveSlotBuffer = i;
		((Text)elementsOptions[22].GetComponent(typeof(Text))).text = settings_.saveNames[i];
	}

	public virtual void BUTTON_Save_Delete_No()
	{
		DisableAllMenues();
		menus[7].SetActive(true);
		InitSaveGame();
	}

	public virtual void BUTTON_SaveGame(int i)
	{
		DisableAllMenues();
		// An empty slot is written immediately and the game resumes; an occupied slot opens the
		// overwrite prompt on panel 12 instead.
		if (settings_.saveNames[i].Length <= 0)
		{
			saveS_.SaveGame(i);
			BUTTON_InGame_Abbrechen();
			return;
		}
		saveSlotBuffer = i;
		((Text)elementsOptions[24].GetComponent(typeof(Text))).text = settings_.saveNames[i];
		menus[12].SetActive(true);
	}

	public virtual void BUTTON_LoadGame(int i)
	{
		DisableAllMenues();
		menus[11].SetActive(true);
		// The slot is passed across the scene load under "LoadSavegame"; ShouldLoadSaveGame reads
		// it when this menu starts again.
		PlayerPrefs.SetInt("LoadSavegame", i);
		SceneManager.LoadScene("s001");
	}

	public virtual void BUTTON_Load_Abbrechen()
	{
		DisableAllMenues();
		if (mS_.DEMOMODE)
		{
			menus[1].SetActive(true);
		}
		else
		{
			menus[6].SetActive(true);
		}
	}

	public virtual void BUTTON_Load_Delete(int i)
	{
		DisableAllMenues();
		menus[10].SetActive(true);
		saveSlotBuffer = i;
		((Text)elementsOptions[23].GetComponent(typeof(Text))).text = settings_.saveNames[i];
	}

	public virtual void BUTTON_Load_Delete_No()
	{
		DisableAllMenues();
		menus[8].SetActive(true);
		InitLoadSaveGame();
	}

	public virtual void BUTTON_Load_Delete_Yes()
	{
		DisableAllMenues();
		menus[8].SetActive(true);
		// Slot 4 maps to "savegame4.txt". If the file does not exist, the list is not reloaded.
		string text = "savegame" + saveSlotBuffer + ".txt";
		if (ES2.Exists(text))
		{
			ES2.Delete(text);
			settings_.LoadSaveGameNames();
			InitLoadSaveGame();
		}
	}

	public virtual void BUTTON_Save_Delete_Yes()
	{
		DisableAllMenues();
		menus[7].SetActive(true);
		// Same file naming as the load-side delete; the save list is refreshed only after a
		// delete.
		string text = "savegame" + saveSlotBuffer + ".txt";
		if (ES2.Exists(text))
		{
			ES2.Delete(text);
			settings_.LoadSaveGameNames();
			InitSaveGame();
		}
	}

	public virtual void BUTTON_Ueberschreiben_No()
	{
		DisableAllMenues();
		menus[7].SetActive(true);
		InitSaveGame();
	}

	public virtual void BUTTON_Ueberschreiben_Yes()
	{
		// Clearing the name makes BUTTON_SaveGame take its empty-slot branch and save straight
		// away.
		settings_.saveNames[saveSlotBuffer] = string.Empty;
		BUTTON_SaveGame(saveSlotBuffer);
	}

	public virtual void TOGGLE_Spieleinstellungen(int i)
	{
		// Maps each flag index to its toggle widget; indices outside 0 to 6 change nothing.
		switch (i)
		{
		case 0:
			spieleinstellungen[i] = ((Toggle)elementsOptions[32].GetComponent(typeof(Toggle))).isOn;
			break;
		case 1:
			spieleinstellungen[i] = ((Toggle)elementsOptions[33].GetComponent(typeof(Toggle))).isOn;
			break;
		case 2:
			spieleinstellungen[i] = ((Toggle)elementsOptions[34].GetComponent(typeof(Toggle))).isOn;
			break;
		case 3:
			spieleinstellungen[i] = ((Toggle)elementsOptions[35].GetComponent(typeof(Toggle))).isOn;
			break;
		case 4:
			spieleinstellungen[i] = ((Toggle)elementsOptions[60].GetComponent(typeof(Toggle))).isOn;
			break;
		case 5:
			spieleinstellungen[i] = ((Toggle)elementsOptions[64].GetComponent(typeof(Toggle))).isOn;
			break;
		case 6:
			spieleinstellungen[i] = ((Toggle)elementsOptions[73].GetComponent(typeof(Toggle))).isOn;
			break;
		}
	}

	public virtual void TOGGLE_Blur()
	{
		settings_.blur = ((Toggle)elementsOptions[5].GetComponent(typeof(Toggle))).isOn;
	}

	public virtual void TOGGLE_MotionBlur()
	{
		settings_.motionBlur = ((Toggle)elementsOptions[43].GetComponent(typeof(Toggle))).isOn;
	}

	public virtual void TOGGLE_AutoSound()
	{
		settings_.autoSound = ((Toggle)elementsOptions[36].GetComponent(typeof(Toggle))).isOn;
	}

	public virtual void TOGGLE_LiftSound()
	{
		settings_.liftSound = ((Toggle)elementsOptions[38].GetComponent(typeof(Toggle))).isOn;
	}

	public virtual void TOGGLE_NewMieterSound()
	{
		settings_.newMieterSound = ((Toggle)elementsOptions[72].GetComponent(typeof(Toggle))).isOn;
	}

	public virtual void TOGGLE_UbahnSound()
	{
		settings_.ubahnSound = ((Toggle)elementsOptions[67].GetComponent(typeof(Toggle))).isOn;
	}

	public virtual void TOGGLE_Antialiasing()
	{
		settings_.antialiasing = ((Toggle)elementsOptions[6].GetComponent(typeof(Toggle))).isOn;
	}

	public virtual void TOGGLE_Bloom()
	{
		settings_.bloom = ((Toggle)elementsOptions[7].GetComponent(typeof(Toggle))).isOn;
	}

	public virtual void TOGGLE_SunShafts()
	{
		settings_.sunShafts = ((Toggle)elementsOptions[8].GetComponent(typeof(Toggle))).isOn;
	}

	public virtual void TOGGLE_Crease()
	{
		settings_.crease = ((Toggle)elementsOptions[9].GetComponent(typeof(Toggle))).isOn;
	}

	public virtual void TOGGLE_WaterReflections()
	{
		settings_.waterReflections = ((Toggle)elementsOptions[74].GetComponent(typeof(Toggle))).isOn;
	}

	public virtual void TOGGLE_HardFog()
	{
		settings_.hardFog = ((Toggle)elementsOptions[61].GetComponent(typeof(Toggle))).isOn;
	}

	public virtual void TOGGLE_Contrast()
	{
		settings_.contrast = ((Toggle)elementsOptions[10].GetComponent(typeof(Toggle))).isOn;
	}

	public virtual void TOGGLE_Obscurance()
	{
		settings_.obscurance = ((Toggle)elementsOptions[11].GetComponent(typeof(Toggle))).isOn;
	}

	public virtual void TOGGLE_Occlusion()
	{
		settings_.occlusion = ((Toggle)elementsOptions[12].GetComponent(typeof(Toggle))).isOn;
	}

	public virtual void TOGGLE_Background()
	{
		settings_.background = ((Toggle)elementsOptions[28].GetComponent(typeof(Toggle))).isOn;
	}

	public virtual void TOGGLE_FastNight()
	{
		settings_.fastNight = ((Toggle)elementsOptions[68].GetComponent(typeof(Toggle))).isOn;
	}

	public virtual void TOGGLE_AutoRenovierung()
	{
		settings_.autoRenovierung = ((Toggle)elementsOptions[37].GetComponent(typeof(Toggle))).isOn;
	}

	public virtual void TOGGLE_AutoFloor()
	{
		settings_.autoFloor = ((Toggle)elementsOptions[45].GetComponent(typeof(Toggle))).isOn;
	}

	public virtual void TOGGLE_AutoZoom()
	{
		settings_.autoZoom = ((Toggle)elementsOptions[52].GetComponent(typeof(Toggle))).isOn;
	}

	public virtual void TOGGLE_AutoFilter()
	{
		settings_.autoFilter = ((Toggle)elementsOptions[65].GetComponent(typeof(Toggle))).isOn;
	}

	public virtual void TOGGLE_Schwenken()
	{
		settings_.schwenken = ((Toggle)elementsOptions[66].GetComponent(typeof(Toggle))).isOn;
	}

	public virtual void TOGGLE_SideScrolling()
	{
		settings_.sideScrolling = ((Toggle)elementsOptions[53].GetComponent(typeof(Toggle))).isOn;
	}

	public virtual void TOGGLE_LiftTimer()
	{
		settings_.liftTimer = ((Toggle)elementsOptions[46].GetComponent(typeof(Toggle))).isOn;
	}

	public virtual void TOGGLE_DisableMusic()
	{
		settings_.musicDisabled = ((Toggle)elementsOptions[2].GetComponent(typeof(Toggle))).isOn;
	}

	public virtual void TOGGLE_DisableSound()
	{
		settings_.soundDisabled = ((Toggle)elementsOptions[3].GetComponent(typeof(Toggle))).isOn;
	}

	public virtual void TOGGLE_Fullscreen()
	{
		settings_.fullscreen = ((Toggle)elementsOptions[14].GetComponent(typeof(Toggle))).isOn;
	}

	public virtual void TOGGLE_ShowFPS()
	{
		settings_.showFPS = ((Toggle)elementsOptions[41].GetComponent(typeof(Toggle))).isOn;
	}

	public virtual void SLIDER_VolumeMusic()
	{
		settings_.volumeMusic = ((Slider)elementsOptions[0].GetComponent(typeof(Slider))).value;
	}

	public virtual void SLIDER_VolumeSound()
	{
		settings_.volumeSound = ((Slider)elementsOptions[1].GetComponent(typeof(Slider))).value;
	}

	public virtual void SLIDER_MouseSelectTime()
	{
		settings_.mouseSelectTime = ((Slider)elementsOptions[58].GetComponent(typeof(Slider))).value;
	}

	public virtual void SLIDER_VolumeMaster()
	{
		settings_.volumeMaster = ((Slider)elementsOptions[4].GetComponent(typeof(Slider))).value;
	}

	public virtual void SLIDER_GuiScale()
	{
		settings_.guiScale = ((Slider)elementsOptions[25].GetComponent(typeof(Slider))).value;
	}

	public virtual void SLIDER_GridAlpha()
	{
		settings_.gridAlpha = ((Slider)elementsOptions[49].GetComponent(typeof(Slider))).value;
	}

	public virtual void DROPDOWN_Resolution()
	{
		// The dropdown index must match settings_.resolutions, which CreateResolutionList fills in
		// the same order as the dropdown options.
		Vector2 val = (Vector2)settings_.resolutions[((Dropdown)elementsOptions[15].GetComponent(typeof(Dropdown))).value];
		settings_.screenX = (int)val.x;
		settings_.screenY = (int)val.y;
	}

	public virtual void DROPDOWN_Schwierigkeit()
	{
		schwierigkeit = ((Dropdown)elementsOptions[18].GetComponent(typeof(Dropdown))).value;
	}

	public virtual void DROPDOWN_Language()
	{
	}

	public virtual void DROPDOWN_Ambience()
	{
		// Writes the shared ambience setting and applies it at once; the new-game dropdown below
		// writes the same field.
		settings_.ambience = ((Dropdown)elementsOptions[40].GetComponent(typeof(Dropdown))).value;
		mS_.SetAmbience(settings_.ambience);
	}

	public virtual void DROPDOWN_Ambience_NewGame()
	{
		settings_.ambience = ((Dropdown)elementsOptions[70].GetComponent(typeof(Dropdown))).value;
		mS_.SetAmbience(settings_.ambience);
	}

	public virtual void DROPDOWN_Background_NewGame()
	{
	}

	public virtual void DROPDOWN_CpuSpeed()
	{
		settings_.cpuSpeed = ((Dropdown)elementsOptions[42].GetComponent(typeof(Dropdown))).value;
	}

	public virtual void InitNewGame()
	{
		((Dropdown)elementsOptions[39].GetComponent(typeof(Dropdown))).options.Clear();
		((Dropdown)elementsOptions[39].GetComponent(typeof(Dropdown))).options.Add(new Dropdown.OptionData(tS_.text[259]));
		((Dropdown)elementsOptions[39].GetComponent(typeof(Dropdown))).options.Add(new Dropdown.OptionData(tS_.text[260]));
		((Dropdown)elementsOptions[39].GetComponent(typeof(Dropdown))).options.Add(new Dropdown.OptionData(tS_.text[261]));
		((Dropdown)elementsOptions[39].GetComponent(typeof(Dropdown))).options.Add(new Dropdown.OptionData(tS_.text[262]));
		((Dropdown)elementsOptions[39].GetComponent(typeof(Dropdown))).value = 1;
		((Dropdown)elementsOptions[16].GetComponent(typeof(Dropdown))).options.Clear();
		((Dropdown)elementsOptions[16].GetComponent(typeof(Dropdown))).options.Add(new Dropdown.OptionData(tS_.text[77]));
		((Dropdown)elementsOptions[16].GetComponent(typeof(Dropdown))).options.Add(new Dropdown.OptionData(tS_.text[78]));
		((Dropdown)elementsOptions[16].GetComponent(typeof(Dropdown))).options.Add(new Dropdown.OptionData(tS_.text[79]));
		((Dropdown)elementsOptions[16].GetComponent(typeof(Dropdown))).options.Add(new Dropdown.OptionData(tS_.text[80]));
		((Dropdown)elementsOptions[16].GetComponent(typeof(Dropdown))).value = 1;
		((Dropdown)elementsOptions[70].GetComponent(typeof(Dropdown))).value = 0;
		((Dropdown)elementsOptions[71].GetComponent(typeof(Dropdown))).value = 1;
		((Dropdown)elementsOptions[27].GetComponent(typeof(Dropdown))).options.Clear();
		// Entry 0 is shown in bold. Every other scenario is prefixed with five stars filled up to
		// its settings_.scenario value, e.g. a value of 2 yields "★★☆☆☆" followed by the name.
		for (int i = 0; i < tS_.scenario.Length; i++)
		{
			if (i != 0)
			{
				string text = string.Empty;
				for (int j = 0; j < 5; j++)
				{
					if (settings_.scenario[i] > j)
					{
						text += "★";
					}
					else
					{
						text += "☆";
					}
				}
				text += " " + tS_.scenario[i];
				((Dropdown)elementsOptions[27].GetComponent(typeof(Dropdown))).options.Add(new Dropdown.OptionData(text));
			}
			else
			{
				((Dropdown)elementsOptions[27].GetComponent(typeof(Dropdown))).options.Add(new Dropdown.OptionData("<b>" + tS_.scenario[i] + "</b>"));
			}
		}
		((Dropdown)elementsOptions[27].GetComponent(typeof(Dropdown))).value = 1;
		((Dropdown)elementsOptions[27].GetComponent(typeof(Dropdown))).value = 0;
		// Only an empty name field gets a random name, so a name typed earlier is kept.
		if (((InputField)elementsOptions[19].GetComponent(typeof(InputField))).text.Length <= 0)
		{
			BUTTON_NewGame_RandomName();
		}
		background = 0;
		// All flags are cleared before their toggles are reset below.
		for (int k = 0; k < spieleinstellungen.Length; k++)
		{
			spieleinstellungen[k] = false;
		}
		((Toggle)elementsOptions[32].GetComponent(typeof(Toggle))).isOn = false;
		((Toggle)elementsOptions[33].GetComponent(typeof(Toggle))).isOn = false;
		((Toggle)elementsOptions[34].GetComponent(typeof(Toggle))).isOn = false;
		((Toggle)elementsOptions[35].GetComponent(typeof(Toggle))).isOn = false;
		((Toggle)elementsOptions[60].GetComponent(typeof(Toggle))).isOn = false;
		((Toggle)elementsOptions[64].GetComponent(typeof(Toggle))).isOn = false;
	}

	public virtual void CreateResolutionList()
	{
		((Dropdown)elementsOptions[15].GetComponent(typeof(Dropdown))).options.Clear();
		// Screen.resolutions can report the same size several times, for example once per refresh
		// rate.
		Resolution[] resolutions = Screen.resolutions;
		settings_.resolutions = new UnityScript.Lang.Array();
		int count = 0;
		int lastWidth = 0;
		int lastHeight = 0;
		int current = 0;
		foreach (Resolution resolution in resolutions)
		{
			// Sizes narrower than 1280 are dropped. A size equal to the previous listed one is
			// skipped, so 1920 x 1080 at 60 Hz and at 144 Hz give one entry when adjacent.
			if (resolution.width >= 1280 && (resolution.width != lastWidth || resolution.height != lastHeight))
			{
				((Dropdown)elementsOptions[15].GetComponent(typeof(Dropdown))).options.Add(new Dropdown.OptionData(resolution.width + " x " + resolution.height));
				settings_.resolutions.Add(new Vector2(resolution.width, resolution.height));
				// The current entry is matched against the display mode in fullscreen and against
				// the window size otherwise; with no match the selection stays 0.
				if (settings_.fullscreen)
				{
					if (Screen.currentResolution.width == resolution.width && Screen.currentResolution.height == resolution.height)
					{
						current = count;
					}
				}
				else if (Screen.width == resolution.width && Screen.height == resolution.height)
				{
					current = count;
				}
				count++;
			}
			// The comparison pair is updated only from sizes that pass the width filter.
			if (resolution.width >= 1280)
			{
				lastWidth = resolution.width;
				lastHeight = resolution.height;
			}
		}
		((Dropdown)elementsOptions[15].GetComponent(typeof(Dropdown))).value = current;
	}

	public virtual IEnumerator ShouldLoadSaveGame()
	{
		// Waits a frame so the panel setup done in InitMenues is in place first.
		yield return null;
		if (PlayerPrefs.HasKey("LoadSavegame"))
		{
			int saveSlot = PlayerPrefs.GetInt("LoadSavegame", -1);
			if (saveSlot != -1)
			{
				Debug.Log("ShouldLoadSaveGame()");
				DisableAllMenues();
				menus[11].SetActive(true);
				// The key is reset to -1 before loading, so a later start of this menu does not
				// load the same slot again.
				PlayerPrefs.SetInt("LoadSavegame", -1);
				StartCoroutine(saveS_.LoadGame(saveSlot));
				// Loading a save skips the new map and the main menu; panel 11 stays up while
				// saveS_.LoadGame runs.
				yield break;
			}
		}
		// No pending load, so a new map is built, the loading panel is hidden, and the main menu
		// follows after a tenth of a second.
		mapS_.InitNewMap(true);
		menus[16].SetActive(false);
		yield return new WaitForSeconds(0.1f);
		menus[1].SetActive(true);
	}
}
