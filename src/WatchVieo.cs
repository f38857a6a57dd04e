using UnityEngine;

/// <summary>
/// Plays a rewarded Vungle ad (sits on "WatchVideoHandler"); InitializeVungle unlocks the item
/// when the view completes.
/// </summary>
public class WatchVieo : MonoBehaviour
{
	public void ShowRewardedAd()
	{
		InitializeVungle.rewardedAd = true;
		Vungle.playAd();
	}
}
