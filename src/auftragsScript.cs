/*
 * Holds three open orders, each a room type with an XP reward of 10 to 49. They are drawn at
 * random, repeats allowed, from the unlocked types whose column 1 is not found inside "lobby lift
 * stairs". menuScript.Build pays and clears an order when a matching room is built, and draws
 * three new ones once every slot is -1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class auftragsScript : MonoBehaviour
{
	public int[] auftragID = { -1, -1, -1 };
	public int[] auftragXP = new int[3];
	private mainScript mS_;
	private textScript tS_;

	public virtual void Start()
	{
		mS_ = (mainScript)GetComponent(typeof(mainScript));
		tS_ = (textScript)GetComponent(typeof(textScript));
	}

	public virtual void SetNewAuftraege()
	{
		List<int> t = new List<int>();
		for (int i = 0; i < 152; i++)
			if (mS_.unlock[i] && mapScript.tab[i] != null && !"lobby lift stairs".Contains(mapScript.tab[i][1])) t.Add(i);
		for (int i = 0; i < 3; i++)
		{
			auftragID[i] = t[UnityEngine.Random.Range(0, t.Count)];
			auftragXP[i] = UnityEngine.Random.Range(10, 50);
		}
	}

	public virtual string Auftrag(int i, bool text, bool b, bool c)
	{
		return tS_.text[620].Replace("<NAME>", mS_.RoomName(auftragID[i], true));
	}

	public virtual long GetAuftragMoney(int i)
	{
		// An order pays half the integer in column 6 of its type's row, so 3000 gives 1500.
		return long.Parse(mapScript.tab[auftragID[i]][6]) / 2;
	}
}
