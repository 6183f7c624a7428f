/*
 * Keeps the tower's grid of 320 by 120 cells and the list of placed objects. Rooms fill the mapID
 * and mapTyp layers, while transports fill mapTypTransport and mapObjectTransportScript, so both
 * can share a cell. The static type table tab is read once from objects.txt, one row of
 * space-separated columns per type number. CreateObject places through Belegen, which updates the
 * cells, object list, counts and room effects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

[Serializable]
public class mapScript : MonoBehaviour
{
	public const int LEER = 0;
	public const int SAND = -1;
	private const int W = 320;
	private const int H = 120;
	public static string[][] tab;
	public GameObject prefabRoom;
	public int[,] mapID;
	public int[,] mapTyp;
	public int[,] mapTypTransport;
	public objectScript[,] mapObjectTransportScript;
	public objectScript[] arrayObjectScripts;
	public UnityScript.Lang.Array arrTypColorScript;
	public int[] maxObjects = new int[152];
	public int[] anzahl;
	public bool updateAllRoomGFX;
	private List<objectScript> objs = new List<objectScript>();
	private int nextID;
	private mainScript mS_;
	private menuScript menuS_;

	public virtual void Awake()
	{
		// tab is static and survives scene reloads. Only rows with more than seven columns and no
		// leading '#' are kept, under the number in their first column; other types stay null.
		if (tab == null)
		{
			tab = new string[152][];
			foreach (string l in File.ReadAllLines(Application.dataPath + "/objects.txt"))
			{
				string[] z = l.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				if (z.Length > 7 && z[0][0] != '#') tab[int.Parse(z[0])] = z;
			}
		}
		CleanMap();
	}

	public virtual void Start()
	{
		mS_ = (mainScript)GameObject.Find("Main").GetComponent(typeof(mainScript));
		menuS_ = (menuScript)GameObject.Find("Main").GetComponent(typeof(menuScript));
	}

	public virtual void CleanMap()
	{
		foreach (objectScript o in objs) Destroy(o.gameObject);
		objs.Clear();
		arrayObjectScripts = new objectScript[0];
		arrTypColorScript = new UnityScript.Lang.Array();
		anzahl = new int[152];
		mapID = new int[W, H];
		mapTyp = new int[W, H];
		mapTypTransport = new int[W, H];
		mapObjectTransportScript = new objectScript[W, H];
		// Every cell starts with ID -1, meaning no room. Rows 0 to 9 are sand and the rest LEER.
		for (int x = 0; x < W; x++)
			for (int y = 0; y < H; y++)
			{
				mapID[x, y] = -1;
				if (y < 10) mapTyp[x, y] = SAND;
			}
	}

	public virtual void InitNewMap(bool demo)
	{
		CleanMap();
		mS_.DEMOMODE = demo;
	}

	public virtual objectScript CreateObject(int typ, int x, int y, bool fertig)
	{
		GameObject g = (GameObject)Instantiate(prefabRoom, new Vector3(x, y, 0), Quaternion.identity);
		// The "O_"+ID name lets menuScript.Pick find the object with GameObject.Find. CleanMap
		// does not reset nextID, so IDs are not reused.
		g.name = "O_" + nextID;
		objectScript o = (objectScript)g.GetComponent(typeof(objectScript));
		o.ID = nextID++;
		o.menuScript_ = menuS_;
		o.Init(typ);
		// -1 means finished, and 20 means under construction. Hat, UpdateStars and screen output
		// treat any value below 0 as finished.
		o.constructTimer = fertig ? -1 : 20;
		arrTypColorScript.Add(g.transform.Find("TypColor").GetComponent(typeof(typColorScript)));
		Belegen(o, true);
		return o;
	}

	public virtual void Belegen(objectScript o, bool b)
	{
		for (int i = 0; i < o.mySize; i++)
			for (int k = 0; k < o.myHeight; k++)
			{
				int x = o.GetX() + i;
				int y = o.GetY() + k;
				if (o.IsTransport())
				{
					mapTypTransport[x, y] = b ? o.typ : LEER;
					mapObjectTransportScript[x, y] = b ? o : null;
				}
				else
				{
					mapID[x, y] = b ? o.ID : -1;
					// A cleared room cell returns to SAND below row 10 and to LEER above.
					mapTyp[x, y] = b ? o.typ : y < 10 ? SAND : LEER;
				}
			}
		if (b) objs.Add(o);
		else objs.Remove(o);
		anzahl[o.typ] += b ? 1 : -1;
		// The array is rebuilt from the list after every change, and effects are recomputed with
		// it.
		arrayObjectScripts = objs.ToArray();
		UpdateRoomAuswirkungen();
	}

	public virtual bool OutOfMap(int x, int y)
	{
		// Valid cells are x 0 to 319 and y 0 to 119.
		return x < 0 || y < 0 || x >= W || y >= H;
	}

	public virtual bool IsLeerOrSand(int typ)
	{
		return typ == LEER || typ == SAND;
	}

	public virtual bool Hat(string service)
	{
		// A service counts only when a finished object's type has it in column 2.
		return objs.Exists(o => o.constructTimer < 0 && tab[o.typ][2] == service);
	}

	public virtual void UpdateRoomAuswirkungen()
	{
		bool s = Hat("strom");
		bool w = Hat("wasser");
		bool m = Hat("multimedia");
		foreach (objectScript o in arrayObjectScripts)
			if (!o.IsTransport())
			{
				o.keinStrom = !s;
				o.keinWasser = !w;
				o.keinMultimedia = !m;
				// Each missing service adds one complaint, so the count runs from 0 to 3.
				o.amountBeschwerden = (s ? 0 : 1) + (w ? 0 : 1) + (m ? 0 : 1);
				if (o.amountBeschwerden > 0) o.transform.Find("BeschwerdeIcon").gameObject.SetActive(true);
			}
	}

	/// <summary>
	/// As a coroutine it places the ground row of type 1 at x 121 to 160. It then adds one row of
	/// type 3 every third column per frame for y 11 to 14, then a type 6 column at x 122 and one
	/// type 5 at x 127.
	/// </summary>
	public virtual IEnumerator CreateSimpleBuilding()
	{
		int x;
		for (x = 121; x <= 160; x++) CreateObject(1, x, 10, true);
		for (int y = 11; y < 15; y++)
		{
			yield return null;
			for (x = 121; x < 160; x += 3) CreateObject(3, x, y, true);
		}
		for (int y = 10; y < 15; y++) CreateObject(6, 122, y, true);
		CreateObject(5, 127, 10, true);
	}
}
