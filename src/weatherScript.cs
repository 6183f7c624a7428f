/*
 * Reports rain: ambience 2 forces it and any other nonzero value rules it out, while ambience 0
 * rolls once per game day with a one-in-three chance.
 */
using System;
using UnityEngine;

[Serializable]
public class weatherScript : MonoBehaviour
{
	private mainScript mS_;
	private bool rain;
	private int day = -1;

	public virtual void Start()
	{
		mS_ = (mainScript)GetComponent(typeof(mainScript));
	}

	public virtual bool IsRain()
	{
		if (mS_.ambience != 0) return mS_.ambience == 2;
		if (day != mS_.day)
		{
			day = mS_.day;
			rain = UnityEngine.Random.Range(0, 3) == 0;
		}
		return rain;
	}
}
