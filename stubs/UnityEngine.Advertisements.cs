// Stand-in for the ad network's SDK (UnityEngine.Advertisements): no ad network is reachable here, so
// no ad is ever ready.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Initialize (string gameId, bool testMode) { }
		public static bool isReady () { return false; }
		public static void Show () { }
	}

	public class ShowOptions { }
}
