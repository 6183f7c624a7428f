/*
 * Writes and reads the game state under named keys through ES2Writer and ES2Reader. SaveGame
 * stores the mainScript fields listed in FELDER by reflection, the true indices of two bool
 * arrays, the nonzero maxObjects entries as index/value pairs, and one parallel array per object
 * property. LoadGame is a coroutine that runs InitNewMap, reads the same keys back in the same
 * shapes, recreates each object and then restores the GUI. Slots of 100 or more load a scenario
 * file instead of a save. Start must have run first, because both methods use the sibling
 * component references it sets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

[Serializable]
public class saveScript : MonoBehaviour
{
	/// <summary>
	/// These are space-separated names of public mainScript fields. Both directions look each name
	/// up with GetField, so a name that matches no field makes the call throw.
	/// </summary>
	private const string FELDER = "money towerName day wochentag uhrzeit level stars xp skillpoints scenario scenario_days hasSondereinstellungen starUnlockAmount starUnlockAmountPrestige markt_office_k markt_office_m markt_office_g markt_shop_k markt_shop_m markt_shop_g markt_wohnung_k markt_wohnung_m markt_wohnung_g backgroundID ambience grundstuecke";
	private mainScript mS_;
	private mapScript mapS_;
	private menuScript menuS_;
	private settingsScript settings_;
	private auftragsScript auftragsS_;
	private musicScript musicS_;
	private mainMenuScript mmS_;

	public virtual void Start()
	{
		mS_ = (mainScript)GetComponent(typeof(mainScript));
		mapS_ = (mapScript)GetComponent(typeof(mapScript));
		menuS_ = (menuScript)GetComponent(typeof(menuScript));
		settings_ = (settingsScript)GetComponent(typeof(settingsScript));
		auftragsS_ = (auftragsScript)GetComponent(typeof(auftragsScript));
		musicS_ = (musicScript)GetComponent(typeof(musicScript));
		mmS_ = (mainMenuScript)GetComponent(typeof(mainMenuScript));
	}

	public static void Lies(ES2Reader r, object o, FieldInfo f)
	{
		Type t = f.FieldType;
		// Uses ReadArray<T> for array fields and Read<T> otherwise, keyed by the field name, which
		// mirrors how SaveGame writes each field under its own name.
		f.SetValue(o, typeof(ES2Reader).GetMethod(t.IsArray ? "ReadArray" : "Read").MakeGenericMethod(t.IsArray ? t.GetElementType() : t).Invoke(r, new object[] { f.Name }));
	}

	public virtual int[] Indizes(bool[] a)
	{
		// Gives the positions of true entries, for example {false,true,true} gives {1,2}.
		return Enumerable.Range(0, a.Length).Where(i => a[i]).ToArray();
	}

	public virtual void SaveGame(int slot)
	{
		ES2Writer w = ES2Writer.Create("savegame" + slot + ".txt");
		foreach (string n in FELDER.Split(' ')) w.Write(typeof(mainScript).GetField(n).GetValue(mS_), n);
		w.Write(Indizes(mS_.unlock), "unlock");
		w.Write(Indizes(mS_.scenario_cant_unlock), "scenario_cant_unlock");
		List<int> m = new List<int>();
		// Only nonzero counts are kept, flattened as index then value: maxObjects[3]=2 and [7]=1
		// give {3,2,7,1}.
		for (int i = 0; i < 152; i++)
			if (mapS_.maxObjects[i] > 0) m.AddRange(new[] { i, mapS_.maxObjects[i] });
		w.Write(m.ToArray(), "maxObjects");
		objectScript[] a = mapS_.arrayObjectScripts;
		// These arrays are parallel, with index i always describing the same object, and LoadGame
		// relies on that.
		w.Write(Array.ConvertAll(a, o => o.typ), "typ");
		w.Write(Array.ConvertAll(a, o => o.GetX()), "x");
		w.Write(Array.ConvertAll(a, o => o.GetY()), "y");
		w.Write(Array.ConvertAll(a, o => o.constructTimer), "timer");
		// The bits are 1 for renovation, 2 for burned down and 4 for having a tenant, so a
		// renovating object with a tenant stores 5.
		w.Write(Array.ConvertAll(a, o => (o.isOnRenovierung ? 1 : 0) + (o.isAbgebrannt ? 2 : 0) + (o.myMieter ? 4 : 0)), "flags");
		w.Write(auftragsS_.auftragID, "auftragID");
		w.Write(auftragsS_.auftragXP, "auftragXP");
		w.Save();
		w.Dispose();
		settings_.LoadSaveGameNames();
	}

	public virtual IEnumerator LoadGame(int slot)
	{
		// Yields once, so the loading work runs on a later frame.
		yield return null;
		// Slot 103 reads scenario3.txt under Application.dataPath, while lower slots read
		// savegameN.txt.
		ES2Reader r = ES2Reader.Create(slot < 100 ? "savegame" + slot + ".txt" : Application.dataPath + "/scenario" + (slot - 100) + ".txt");
		mapS_.InitNewMap(false);
		foreach (string n in FELDER.Split(' ')) Lies(r, mS_, typeof(mainScript).GetField(n));
		// Only the listed indices are set to true; no entry is cleared here.
		foreach (int i in r.ReadArray<int>("unlock")) mS_.unlock[i] = true;
		foreach (int i in r.ReadArray<int>("scenario_cant_unlock")) mS_.scenario_cant_unlock[i] = true;
		int[] m = r.ReadArray<int>("maxObjects");
		// Reads the index/value pairs back two at a time.
		for (int i = 0; i < m.Length; i += 2) mapS_.maxObjects[m[i]] = m[i + 1];
		int[] typ = r.ReadArray<int>("typ"), x = r.ReadArray<int>("x"), y = r.ReadArray<int>("y"), flags = r.ReadArray<int>("flags");
		float[] timer = r.ReadArray<float>("timer");
		for (int i = 0; i < typ.Length; i++)
		{
			objectScript o = mapS_.CreateObject(typ[i], x[i], y[i], true);
			o.constructTimer = timer[i];
			o.isOnRenovierung = (flags[i] & 1) != 0;
			o.isAbgebrannt = (flags[i] & 2) != 0;
			// Only the presence of a tenant was saved, so SetMieter is called to create one again.
			if ((flags[i] & 4) != 0) mS_.SetMieter(o);
		}
		// This runs after every object exists and has its timer and flags restored.
		mapS_.UpdateRoomAuswirkungen();
		auftragsS_.auftragID = r.ReadArray<int>("auftragID");
		auftragsS_.auftragXP = r.ReadArray<int>("auftragXP");
		r.Dispose();
		if (slot >= 100)
		{
			// The scenario number comes from the slot and overrides the value read from the file.
			mS_.scenario = slot - 100;
			mS_.towerName = PlayerPrefs.GetString("ScenarioTowerName");
			mS_.scenario_days = mmS_.scenarioDays[mS_.scenario];
		}
		mS_.activateGUI = true;
		mS_.activateBuildGrid = true;
		StartCoroutine(mS_.InitBackground(mS_.backgroundID - 1));
		menuS_.guiObjects[34].SetActive(true);
		musicS_.RandomSong();
		mmS_.DisableAllMenues();
	}
}
