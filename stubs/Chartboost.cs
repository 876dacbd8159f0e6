// Stand-in for the Chartboost SDK (an ad service, not rebuilt): caching an interstitial makes one
// ready for that location at once, and showing prints it and uses it up.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public sealed class CBLocation
	{
		readonly string location;

		CBLocation(string location) { this.location = location; }

		public static readonly CBLocation MainMenu = new CBLocation("MainMenu");
		public static readonly CBLocation GameLoopEnd = new CBLocation("GameLoopEnd");
		public static readonly CBLocation Static = new CBLocation("Static");

		public override string ToString() { return location; }
	}

	public static class Chartboost
	{
		static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

		public static void cacheInterstitial(CBLocation location)
		{
			cached.Add(location);
			Debug.Log("Chartboost: cached " + location);
		}

		public static bool hasInterstitial(CBLocation location) { return cached.Contains(location); }

		public static void showInterstitial(CBLocation location)
		{
			if (cached.Remove(location)) Debug.Log("Chartboost: showing " + location);
		}

		internal static void Reset() { cached.Clear(); }
	}
}
