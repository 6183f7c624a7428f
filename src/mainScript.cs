/*
 * Keeps the game's economy and clock: money, day and time of day, stars and unlocks, and the
 * vacant tenants per market. Outside demo mode each frame advances uhrzeit. Past 1440 minutes a
 * day ends: tenants move in and pay rent, room effects are recomputed, stars are checked, a
 * scenario counts down, and slot 0 is saved. References to the other Main scripts come from Start,
 * so Update depends on it having run.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class mainScript : MonoBehaviour
{
	public long money;
	public string towerName;
	public int day;
	public int wochentag;
	public float uhrzeit;
	public int speed = 1;
	public int level;
	public int stars;
	public int xp;
	public int skillpoints;
	public int scenario;
	public int scenario_days;
	public bool[] unlock = new bool[152];
	public bool[] scenario_cant_unlock = new bool[152];
	public int[] starUnlockAmount = new int[5];
	public int[] starUnlockAmountPrestige = new int[5];
	public int markt_office_k;
	public int markt_office_m;
	public int markt_office_g;
	public int markt_shop_k;
	public int markt_shop_m;
	public int markt_shop_g;
	public int markt_wohnung_k;
	public int markt_wohnung_m;
	public int markt_wohnung_g;
	private static readonly int[] STAR_ROOMS = { 14, 60, 57, 26, 31, 33, 24, 19, 129, 27, 12, 58, 139, 28, 136 };
	public bool DEMOMODE = true;
	public bool DEBUG;
	public bool hasSondereinstellungen;
	public bool activateGUI;
	public bool activateBuildGrid;
	public bool backToMainMenu;
	public int backgroundID;
	public int ambience;
	public bool[] grundstuecke = new bool[8];
	public GameObject[] prefabMisc;
	public GameObject[] backgrounds;
	public weatherScript weatherS_;
	private menuScript menuS_;
	private mapScript mapScript_;
	private saveScript saveS_;
	private settingsScript settings_;
	private textScript tS_;
	private mainMenuScript mmS_;

	public virtual void Start()
	{
		GameObject m = GameObject.Find("Main");
		menuS_ = (menuScript)m.GetComponent(typeof(menuScript));
		mapScript_ = (mapScript)m.GetComponent(typeof(mapScript));
		saveS_ = (saveScript)m.GetComponent(typeof(saveScript));
		settings_ = (settingsScript)m.GetComponent(typeof(settingsScript));
		tS_ = (textScript)m.GetComponent(typeof(textScript));
		mmS_ = (mainMenuScript)m.GetComponent(typeof(mainMenuScript));
		weatherS_ = (weatherScript)m.GetComponent(typeof(weatherScript));
	}

	public virtual void Update()
	{
		if (backToMainMenu) SceneManager.LoadScene("s001");
		// DEMOMODE starts true, so the clock stands still until mapScript.InitNewMap(false).
		if (DEMOMODE) return;
		// At speed 1 the clock runs 10 game minutes per second, or 30 at night with fastNight on;
		// speed 0 stops it.
		uhrzeit += Time.deltaTime * speed * (settings_.fastNight && IsNight() ? 30 : 10);
		if (uhrzeit < 1440) return;
		// Subtracting keeps the overshoot, so 1445 becomes 5.
		uhrzeit -= 1440;
		day++;
		wochentag = (wochentag + 1) % 7;
		UpdateMieter();
		mapScript_.UpdateRoomAuswirkungen();
		UpdateStars();
		// Only scenarios above 0 count down. Reaching 0 days stops the game and opens the
		// scenario-end menu.
		if (scenario > 0 && --scenario_days <= 0)
		{
			speed = 0;
			menuS_.Init_Menu_ScenarioEnd();
		}
		saveS_.SaveGame(0);
	}

	public virtual void UpdateMieter()
	{
		foreach (objectScript o in mapScript_.arrayObjectScripts)
		{
			if (!o.keinMieter && o.constructTimer < 0 && !o.myMieter)
			{
				// Column 3 of the type's row names the market, for example "office_k" reads
				// markt_office_k. Each tenant moving in takes one from that count.
				FieldInfo f = typeof(mainScript).GetField("markt_" + mapScript.tab[o.typ][3]);
				int d = (int)f.GetValue(this);
				if (d > 0)
				{
					f.SetValue(this, d - 1);
					SetMieter(o);
					if (settings_.newMieterSound) menuS_.PlaySound(12, false);
				}
			}
			// Rent is paid daily for every room with a tenant, including one that has just moved
			// in.
			if (o.myMieter) AddMoney(o.miete, 0);
		}
	}

	// The rooms that each star needs, three a star, as the stars tooltip lists them.
	public virtual void UpdateStars()
	{
		// Stars end at 5, which also matches the five-entry threshold arrays.
		if (stars >= 5) return;
		int mieter = 0;
		int prestige = 0;
		foreach (objectScript o in mapScript_.arrayObjectScripts)
		{
			if (o.myMieter) mieter++;
			if (!o.IsTransport() && o.constructTimer < 0 && o.amountBeschwerden == 0) prestige++;
		}
		if (mieter < starUnlockAmount[stars] || prestige < starUnlockAmountPrestige[stars]) return;
		// Star n+1 needs every type in STAR_ROOMS[0] to [3n+2] built and finished. At stars = 1
		// that is indices 0 to 5.
		for (int i = 0; i < 3 * stars + 3; i++)
			if (!Array.Exists(mapScript_.arrayObjectScripts, o => o.typ == STAR_ROOMS[i] && o.constructTimer < 0)) return;
		stars++;
		menuS_.ShowNewStar();
		// With stars now 2, indices 6 to 8 are unlocked. The length check stops the loop at index
		// 14.
		for (int i = 3 * stars; i < 3 * stars + 3 && i < STAR_ROOMS.Length; i++) menuS_.AddUnlock(STAR_ROOMS[i]);
	}

	public virtual void SetMieter(objectScript o)
	{
		o.myMieter = new GameObject("Mieter");
		o.myMieter.transform.SetParent(o.transform, false);
	}

	public virtual bool IsNight()
	{
		// Night runs before 6:00 (360) and from 20:00 (1200).
		return uhrzeit < 360 || uhrzeit >= 1200;
	}

	public virtual void AddMoney(long amount, int art)
	{
		money += amount;
	}

	public virtual string GetMoney(long amount)
	{
		// 1234567 prints as "$1,234,567", with the same separators in any culture.
		return amount.ToString("$#,0", CultureInfo.InvariantCulture);
	}

	public virtual string RoomName(int typ, bool b)
	{
		return tS_.rooms[typ];
	}

	public virtual void SetAmbience(int i)
	{
		ambience = i;
	}

	public virtual void CheckSondereinstellungen()
	{
		hasSondereinstellungen = Array.IndexOf(mmS_.spieleinstellungen, true) >= 0;
	}

	public virtual void CreateGrundstuecke()
	{
		grundstuecke = new bool[8];
	}

	public virtual bool IsGrundstueck(int x)
	{
		// Each lot spans 40 columns: x 1 to 40 is lot 0 and 41 to 80 is lot 1. x = 0 also falls in
		// lot 0, because integer division truncates toward zero.
		return grundstuecke[(x - 1) / 40];
	}

	public virtual IEnumerator KaufeGrundstueck(int i, bool gratis)
	{
		// Text 605 is shown for a lot already owned, and text 600 when money is short. A free
		// purchase skips the money check.
		if (grundstuecke[i] || !gratis && money < 50000)
		{
			StartCoroutine(menuS_.ShowBuildErrorText(tS_.text[grundstuecke[i] ? 605 : 600]));
			yield break;
		}
		if (!gratis) AddMoney(-50000, 0);
		grundstuecke[i] = true;
	}

	public virtual void InitPixelated()
	{
		((Animation)GameObject.Find("Camera").GetComponent(typeof(Animation))).Play();
	}

	public virtual IEnumerator InitBackground(int i)
	{
		// Only background i is shown. An index outside the array, such as -1, hides them all.
		for (int j = 0; j < backgrounds.Length; j++) backgrounds[j].SetActive(j == i);
		yield break;
	}
}
