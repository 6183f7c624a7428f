/*
 * Records achievement unlocks in a 100-slot array and forwards each first unlock to SteamScript on
 * STEAMMANAGER. Demo mode or hasSondereinstellungen blocks any unlock.
 */
using System;
using UnityEngine;

[Serializable]
public class achivementsScript : MonoBehaviour
{
	private mainScript mS_;
	private SteamScript steam_;



	public bool[] achArray;

	public achivementsScript()
	{
		this.achArray = new bool[100];
	}

	public virtual void  Start()
	{
		mS_ = (mainScript)GameObject.Find("Main").GetComponent(typeof(mainScript));
		steam_ = (SteamScript)GameObject.Find("STEAMMANAGER").GetComponent(typeof(SteamScript));
	}

	public virtual void  UnlockAchivement( int i )
	{
		if(mS_.DEMOMODE) return;
		if(mS_.hasSondereinstellungen) return;

		// Repeated indices return here, so Steam is called at most once per index.
		if(achArray[i]) return;
		achArray[i] = true;
		steam_.UnlockAchivementInSteam(i);
	}
}
