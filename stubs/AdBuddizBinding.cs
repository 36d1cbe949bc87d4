// Stand-in for the AdBuddiz ad service, which is not rebuilt: it shows no ad, it prints that one
// would be shown and counts it.
using UnityEngine;

public static class AdBuddizBinding
{
	public static int shown;

	public static void ShowAd()
	{
		shown++;
		EngineLoop.Say("ad: one would be shown here");
	}
}
