/*
 * Counts finished ads and reports the running totals. An interstitial counts only when it closes,
 * and a rewarded ad only when it grants its reward. Each handler first raises the saved counter,
 * then sends the new value to analytics.
 */
using DalraVo.TransportLayer;
using UnityEngine;

public class AdUtility
{
    public const string Revive = "revive";
    public const string OpenSkin = "openSkin";
    public const string TrySkin = "trySkin";

    public static void HandleInterstitialAdShow(string unitId, AdResult result)
    {
        if (result == AdResult.CLOSE)
        {
            SaveManager.Instance.AddInterstitialCount();
            AppTrackingAnalyticUtility.InterstitialAdCountEvent(SaveManager.Instance.state.interstitialCount);
        }
    }

    public static void HandleRewardedAdShow(string unitId, string from, AdResult result)
    {
        if (result == AdResult.REWARD)
        {
            SaveManager.Instance.AddRewardedCount();
            AppTrackingAnalyticUtility.RewardedAdCountEvent(SaveManager.Instance.state.rewardedCount);
        }
    }
}
