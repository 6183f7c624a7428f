/*
 * Drives the in-game interface: panels in guiObjects, build menus, and build and pick actions that
 * read mousePos as a grid cell. Build checks each cell the preview would cover against the map,
 * lot ownership, type limit and money, then shows an error for two seconds or pays, places the
 * room and settles a matching order. Pick opens the panel for a transport or room under the
 * pointer. The other Main scripts are found in Start.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public partial class menuScript : MonoBehaviour
{
	public GameObject[] guiObjects;
	public GameObject[] guiInputField;
	public GameObject[] buildMenus;
	public GameObject[] guiPrefabs;
	public GameObject[] objectPics;
	public Color[] colors;
	public AudioSource[] sfx;
	public int modus;
	public Vector2 mousePos;
	private const int LEER = mapScript.LEER;
	public bool forceBuild;
	public bool buildFree;
	public bool noSound;
	public bool mouseOverGUI;
	public UnityScript.Lang.Array unlockArray = new UnityScript.Lang.Array();
	public bool[] bufferAuftragHide = new bool[3];
	public GameObject ghostTooltip;
	public int tooltipBuildInfos = -1;
	public objectScript selectedObjectScript_;
	public objectScript selected_Update_Panel_Lift;
	private float timerUpdate_Achtung_Buttons;
	private float timerWetterIcon;
	private float Update_AuftragsSlotsTimer;
	private int button_KeinMieter_ID = -1;
	private int xLiftAbreissen;
	private int yLiftAbreissen;
	public mainScript mS_;
	public mapScript mapScript_;
	private textScript tS_;
	private settingsScript settings_;
	private auftragsScript auftragsS_;
	private mainMenuScript mmS_;
	private cameraScript cameraScript_;

	public virtual void Start()
	{
		GameObject m = GameObject.Find("Main");
		mS_ = (mainScript)m.GetComponent(typeof(mainScript));
		tS_ = (textScript)m.GetComponent(typeof(textScript));
		mapScript_ = (mapScript)m.GetComponent(typeof(mapScript));
		settings_ = (settingsScript)m.GetComponent(typeof(settingsScript));
		auftragsS_ = (auftragsScript)m.GetComponent(typeof(auftragsScript));
		mmS_ = (mainMenuScript)m.GetComponent(typeof(mainMenuScript));
		cameraScript_ = (cameraScript)GameObject.Find("Camera").GetComponent(typeof(cameraScript));
	}

	public virtual void Update()
	{
		// Per-frame panel updates pause in demo mode.
		if (mS_.DEMOMODE) return;
		Update_Debug();
		Update_StarsTooltip();
		Update_Achtung_Buttons();
		Update_WetterIcons();
		Update_AuftragsSlots();
		ShowUnlock();
	}

	public virtual void BUTTON_Speed(int i)
	{
		mS_.speed = i;
	}

	public virtual void ButtonBuildTyp(int typ)
	{
		// Any earlier preview is destroyed first, so there is only one. The preview is not placed
		// on the map; Build only reads its type, size and price.
		ButtonPick();
		modus = 1;
		selectedObjectScript_ = (objectScript)new GameObject("Preview", typeof(objectScript)).GetComponent(typeof(objectScript));
		selectedObjectScript_.menuScript_ = this;
		selectedObjectScript_.Init(typ);
	}

	public virtual void ButtonPick()
	{
		modus = 0;
		if (selectedObjectScript_) Destroy(selectedObjectScript_.gameObject);
		selectedObjectScript_ = null;
	}

	public virtual void EnableBuildMenu(int i)
	{
		for (int j = 0; j < buildMenus.Length; j++) buildMenus[j].SetActive(j == i);
		if (i == 1) ClearTextBuildButton();
	}

	public virtual IEnumerator Build()
	{
		// A preview from ButtonBuildTyp must exist.
		objectScript s = selectedObjectScript_;
		int x = (int)mousePos.x;
		int y = (int)mousePos.y;
		int e = -1;
		// Every cell is checked, and the last failing cell decides the error; within a cell the
		// first rule that fails wins. For example, a 3-wide preview at x = 318 reaches x = 320 and
		// gets 603.
		for (int i = 0; i < s.mySize; i++)
			for (int k = 0; k < s.myHeight; k++)
			{
				int cx = x + i;
				int cy = y + k;
				if (mapScript_.OutOfMap(cx, cy)) e = 603;
				else if (!mS_.IsGrundstueck(cx)) e = 601;
				else if (s.IsTransport() ? mapScript_.mapTypTransport[cx, cy] != LEER : mapScript_.mapID[cx, cy] != -1) e = 602;
				else if (s.IsTransport() && mapScript_.IsLeerOrSand(mapScript_.mapTyp[cx, cy])) e = 607;
			}
		// A maxObjects value of 0 means the type has no limit.
		if (e < 0 && mapScript_.maxObjects[s.typ] > 0 && mapScript_.anzahl[s.typ] >= mapScript_.maxObjects[s.typ]) e = 604;
		// forceBuild skips only the money check.
		if (e < 0 && !forceBuild && mS_.money < s.GetKaufpreis()) e = 600;
		buildFree = e < 0;
		if (!buildFree)
		{
			StartCoroutine(ShowBuildErrorText(tS_.text[e]));
			yield break;
		}
		mS_.AddMoney(-s.GetKaufpreis(), 0);
		// The price is paid first, then the room is placed under construction.
		mapScript_.CreateObject(s.typ, x, y, false);
		// Only the first order slot with this type is settled.
		int a = Array.IndexOf(auftragsS_.auftragID, s.typ);
		if (a < 0) yield break;
		mS_.AddMoney(auftragsS_.GetAuftragMoney(a), 0);
		mS_.xp += auftragsS_.auftragXP[a];
		auftragsS_.auftragID[a] = -1;
		if (Array.TrueForAll(auftragsS_.auftragID, id => id == -1)) auftragsS_.SetNewAuftraege();
	}

	public virtual IEnumerator ShowBuildErrorText(string text)
	{
		guiObjects[50].SetActive(true);
		((Text)guiObjects[50].GetComponent(typeof(Text))).text = text;
		yield return new WaitForSeconds(2f);
		guiObjects[50].SetActive(false);
	}

	public virtual void DemolishLift(int x, int y)
	{
		objectScript o = mapScript_.mapObjectTransportScript[x, y];
		if (!o) return;
		BUTTON_Close_Lift();
		int ox = o.GetX();
		int max = o.ErmittleLiftMaxEtage();
		// Removes every transport piece in the column from the lift's lowest to highest floor.
		for (int i = o.ErmittleLiftMinEtage(); i <= max; i++) DemolishObject(mapScript_.mapObjectTransportScript[ox, i].ID, true);
	}

	public virtual void InitLiftMenu(objectScript lift, bool b)
	{
		// A null lift hides the panel.
		guiObjects[45].SetActive(lift);
		if (!lift) return;
		((Text)guiObjects[53].GetComponent(typeof(Text))).text = mS_.RoomName(lift.typ, false) + "\n" + tS_.text[606].Replace("<MIN>", (lift.ErmittleLiftMinEtage() - 10).ToString()).Replace("<MAX>", (lift.ErmittleLiftMaxEtage() - 10).ToString());
		((Button)guiObjects[52].GetComponent(typeof(Button))).interactable = lift.typ == 6 || lift.typ == 113 || lift.typ == 35 || lift.typ == 114 || lift.typ == 34;
	}

	public virtual void Pick(bool b)
	{
		int x = (int)mousePos.x;
		int y = (int)mousePos.y;
		if (mapScript_.OutOfMap(x, y)) return;
		objectScript o = mapScript_.mapObjectTransportScript[x, y];
		// The transport wins at this cell unless b is set and a room also occupies it.
		if (o && (!b || mapScript_.mapID[x, y] == -1))
		{
			if (o.isTreppe) guiObjects[47].SetActive(true);
			else
			{
				selected_Update_Panel_Lift = o;
				InitLiftMenu(o, b);
			}
			return;
		}
		if (mapScript_.mapID[x, y] == -1) return;
		o = (objectScript)GameObject.Find("O_" + mapScript_.mapID[x, y]).GetComponent(typeof(objectScript));
		// Kind "miete" opens panel 42, "wohnung" opens 44, and any other kind opens 43, matching
		// the close buttons below.
		guiObjects[o.kind == "miete" ? 42 : o.kind == "wohnung" ? 44 : 43].SetActive(true);
	}

	public virtual void BUTTON_Close_RoomMiete()
	{
		guiObjects[42].SetActive(false);
	}

	public virtual void BUTTON_Close_RoomEigener()
	{
		guiObjects[43].SetActive(false);
	}

	public virtual void BUTTON_Close_RoomEigentumswohnung()
	{
		guiObjects[44].SetActive(false);
	}

	public virtual void BUTTON_Close_Lift()
	{
		guiObjects[45].SetActive(false);
	}

	public virtual void BUTTON_Close_Person()
	{
		guiObjects[46].SetActive(false);
	}

	public virtual void BUTTON_Close_Treppe()
	{
		guiObjects[47].SetActive(false);
	}

	public virtual void BUTTON_Close_WelcomeMessage()
	{
		guiObjects[49].SetActive(false);
	}

	public virtual void PlaySound(int i, bool force)
	{
		// Without force, a sound already playing is not restarted.
		if (noSound || settings_.soundDisabled || !force && sfx[i].isPlaying) return;
		sfx[i].Play();
	}

	public virtual void CreateFlyingMoney(long amount, float x, float y, Color c, int art)
	{
		GameObject g = (GameObject)Instantiate(guiPrefabs[0], new Vector3(x, y, 0), Quaternion.identity);
		Text t = (Text)g.GetComponent(typeof(Text));
		t.text = mS_.GetMoney(amount);
		t.color = c;
		Destroy(g, 2f);
	}

	public virtual bool IsLobbyEtage(int y)
	{
		// Lobby floors are rows 25, 40, 55 and so on. Row 10 itself is excluded.
		return y > 10 && (y - 10) % 15 == 0;
	}

	public virtual IEnumerator WaitScrollView(GameObject view, GameObject content, int i)
	{
		// Waiting a frame lets the content's children exist before they are counted. i < 0 scrolls
		// to the top; i = 5 of 20 children gives 0.75.
		yield return null;
		((Scrollbar)view.GetComponent(typeof(Scrollbar))).value = i < 0 ? 1f : 1f - (float)i / content.transform.childCount;
	}
}
