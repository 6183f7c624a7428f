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
		bool success = true;

		if(mS_.DEMOMODE == success) return;
		if(mS_.hasSondereinstellungen == success) return;

		if(achArray[i] == success) return;
		achArray[i] = true;
		steam_.UnlockAchivementInSteam(i);
	}
}
