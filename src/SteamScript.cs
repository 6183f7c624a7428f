/*
 * Unlocks the achievement "ACH_" plus the index through Steamworks' user stats and stores the
 * stats at once.
 */
using System;
using UnityEngine;

[Serializable]
public class SteamScript : MonoBehaviour
{
	public virtual void UnlockAchivementInSteam(int i)
	{
		Steamworks.SteamUserStats.SetAchievement("ACH_" + i);
		Steamworks.SteamUserStats.StoreStats();
	}
}
