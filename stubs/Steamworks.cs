// Stand-in for Steamworks' achievement service (not rebuilt): remembers what was set and stored.
using System.Collections.Generic;

namespace Steamworks
{
	public static class SteamUserStats
	{
		public static HashSet<string> achievements = new HashSet<string>();
		public static int stored;
		public static bool SetAchievement(string name) => achievements.Add(name);
		public static bool StoreStats() => ++stored > 0;
	}
}
