// Stand-in for the DalraVo.TransportLayer ad and analytics SDK, which cannot be had here. No ad network
// or analytics service is reached: events are recorded and printed, and an ad is shown only when the
// host (a test or the example) has marked its unit loaded, which none is by default.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DalraVo.TransportLayer
{
    public enum AdResult { CLOSE, REWARD }

    public enum AnalyticPlatform { All }

    public static class TransportLayer
    {
        public static class AnalyticManager
        {
            public static readonly List<string> SentEvents = new List<string>();

            public static void SendEvent(string eventName, params AnalyticPlatform[] platforms) =>
                Record(eventName + " [" + string.Join(", ", platforms) + "]");
            public static void SendEvent(string eventName, float value) => Record(eventName + " = " + value);
            public static void SendEvent(string eventName, Dictionary<string, object> parameters) =>
                Record(eventName + " {" + string.Join(", ", parameters.Select(p => p.Key + ": " + p.Value)) + "}");

            static void Record(string line)
            {
                SentEvents.Add(line);
                Console.WriteLine("[analytics] " + line);
            }
        }

        public static class AdManager
        {
            public static event Action<string, AdResult> OnInterstitialAdShow;
            public static event Action<string, string, AdResult> OnRewardedAdShow;
            static readonly HashSet<string> loadedUnits = new HashSet<string>();

            public static void SetLoaded(string unitId, bool loaded)
            {
                if (loaded) loadedUnits.Add(unitId);
                else loadedUnits.Remove(unitId);
            }

            public static bool HasRewardedVideo(string unitId) => loadedUnits.Contains(unitId);

            public static void ShowRewardedVideo(string unitId, string from)
            {
                if (!loadedUnits.Contains(unitId)) return;
                OnRewardedAdShow?.Invoke(unitId, from, AdResult.REWARD);
                OnRewardedAdShow?.Invoke(unitId, from, AdResult.CLOSE);
            }

            public static void ShowInterstitial(string unitId)
            {
                if (loadedUnits.Contains(unitId)) OnInterstitialAdShow?.Invoke(unitId, AdResult.CLOSE);
            }
        }

        public static class MoPubAdManagerConfig
        {
            public class AdUnit
            {
                public string id;
            }

            public static readonly AdUnit[] RewardedAdUnits = { new AdUnit { id = "rewarded" } };
        }
    }
}
