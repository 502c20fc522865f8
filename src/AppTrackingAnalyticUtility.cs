using DalraVo.TransportLayer;

/// <summary>
/// Reports the running ad totals to tracking analytics.
/// </summary>
public class AppTrackingAnalyticUtility
{
    public static void InterstitialAdCountEvent(int interstitialCount)
    {
        TransportLayer.AnalyticManager.SendEvent("InterstitialAdCount", interstitialCount);
    }

    public static void RewardedAdCountEvent(int rewardedCount)
    {
        TransportLayer.AnalyticManager.SendEvent("RewardedAdCount", rewardedCount);
    }
}
