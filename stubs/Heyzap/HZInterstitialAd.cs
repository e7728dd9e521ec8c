// Stands in for the Heyzap ad network, which can't be reached here: the interstitial prints that it
// is shown.
using UnityEngine;

namespace Heyzap
{
	public static class HZInterstitialAd
	{
		public static void Show() => Debug.Log("Heyzap interstitial shown");
	}
}
