// Plain stand-in for the Chartboost more-apps service: the more-apps page is printed as one line.
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation ("Default");
		readonly string name;

		CBLocation (string name) { this.name = name; }

		public override string ToString () { return name; }
	}

	public static class Chartboost
	{
		/// <summary>The stand-in always has a page ready.</summary>
		public static bool hasMoreApps (CBLocation location) { return true; }

		public static void showMoreApps (CBLocation location) { Engine.Print ("[more apps] page shown (" + location + ")"); }
	}
}
