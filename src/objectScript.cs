/*
 * Holds the state of one placed building: its row from mapScript.tab, size, rent, construction
 * countdown, renovation and fire flags, and tenant. Init fills the fields from the table row.
 * Update counts the construction timer down at the game's speed and, once it passes zero, has the
 * map recompute room effects. The lift helpers step floor by floor while the transport grid holds
 * an object of the same typ at the same x.
 */
using System;
using UnityEngine;

[Serializable]
public class objectScript : MonoBehaviour
{
	public int ID;
	public int typ;
	public string kind;
	public int mySize;
	public int myHeight;
	public int miete;
	public bool keinMieter;
	/// <summary>
	/// -1 means no construction is running, and Update skips any negative value.
	/// </summary>
	public float constructTimer = -1;
	public bool isTreppe;
	public bool isOnRenovierung;
	public bool isAbgebrannt;
	public bool keinStrom;
	public bool keinWasser;
	public bool keinMultimedia;
	public int amountBeschwerden;
	public GameObject myMieter;
	public menuScript menuScript_;
	private int preis;

	public virtual void Init(int t)
	{
		// Columns read: 1 kind, 4 size, 5 height, 6 price, 7 rent; int.Parse throws if one of them
		// is not a number.
		string[] z = mapScript.tab[t];
		typ = t;
		kind = z[1];
		mySize = int.Parse(z[4]);
		myHeight = int.Parse(z[5]);
		preis = int.Parse(z[6]);
		miete = int.Parse(z[7]);
		// Only the kinds "miete" and "wohnung" take a tenant.
		keinMieter = kind != "miete" && kind != "wohnung";
		isTreppe = kind == "stairs";
	}

	public virtual void Update()
	{
		if (constructTimer < 0) return;
		constructTimer -= Time.deltaTime * menuScript_.mS_.speed;
		if (constructTimer >= 0) return;
		// Setting it to exactly -1 makes an overshoot below zero finish only once, so the
		// recompute runs a single time.
		constructTimer = -1;
		menuScript_.mapScript_.UpdateRoomAuswirkungen();
	}

	public virtual int GetX()
	{
		return Mathf.RoundToInt(transform.position.x);
	}

	public virtual int GetY()
	{
		return Mathf.RoundToInt(transform.position.y);
	}

	public virtual int GetKaufpreis()
	{
		return preis;
	}

	public virtual bool IsTransport()
	{
		return kind == "lift" || isTreppe;
	}

	public virtual bool IsVisible()
	{
		return gameObject.activeSelf;
	}

	public virtual bool HasHotelreinigung()
	{
		return kind != "hotel" || menuScript_.mapScript_.Hat("reinigung");
	}

	public virtual void Renoviere(bool bezahlen, bool b)
	{
		isOnRenovierung = false;
		// Charges a tenth of the price with integer division: a price of 1995 costs 199.
		if (bezahlen) menuScript_.mS_.AddMoney(-preis / 10, 0);
	}

	public virtual void Demolish()
	{
		menuScript_.mapScript_.Belegen(this, false);
		Destroy(gameObject);
	}

	public virtual int ErmittleLiftMinEtage()
	{
		int y = GetY();
		while (GleicherLift(y - 1)) y--;
		return y;
	}

	public virtual int ErmittleLiftMaxEtage()
	{
		int y = GetY();
		while (GleicherLift(y + 1)) y++;
		return y;
	}

	public virtual bool GleicherLift(int y)
	{
		mapScript m = menuScript_.mapScript_;
		int x = GetX();
		// OutOfMap is checked first to keep the grid index in range, and the object found in the
		// cell must report this same x.
		return !m.OutOfMap(x, y) && m.mapObjectTransportScript[x, y] && m.mapObjectTransportScript[x, y].typ == typ && m.mapObjectTransportScript[x, y].GetX() == x;
	}
}
