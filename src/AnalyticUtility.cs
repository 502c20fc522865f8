/*
 * Thin static wrappers that pass analytics events on to the transport layer's analytic manager.
 * The button helpers build a fresh parameter dictionary on each call and send it under the shared
 * UI button label. Every button event therefore has the same event name and differs only by its
 * parameters.
 */
using System.Collections.Generic;
using DalraVo.TransportLayer;
using UnityEngine;

public class AnalyticUtility
{
    public static class EventLabel
    {
        public static readonly string UIButtonLabel = "UI_Button";
    }

    public static void SendEvent(string eventName, params AnalyticPlatform[] platforms)
    {
        TransportLayer.AnalyticManager.SendEvent(eventName, platforms);
    }

    public static void SendEvent(string eventName, float value)
    {
        TransportLayer.AnalyticManager.SendEvent(eventName, value);
    }

    public static void LogUI_ButtonEvent(string buttonName)
    {
        // A new dictionary per call, so keys from one event never carry over into the next.
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters["ButtonName"] = buttonName;
        TransportLayer.AnalyticManager.SendEvent(EventLabel.UIButtonLabel, parameters);
    }

    public static void LogUI_ButtonEventWithGameMode(string buttonName, string gameMode)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters["ButtonName"] = buttonName;
        parameters["GameMode"] = gameMode;
        TransportLayer.AnalyticManager.SendEvent(EventLabel.UIButtonLabel, parameters);
    }

    /// <summary>
    /// Sends under the same event name as the one-argument overload and adds a "From" key beside
    /// the button name, just as the game-mode variant adds "GameMode".
    /// </summary>
    public static  void LogUI_ButtonEvent(string buttonName, string from)
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters["ButtonName"] = buttonName;
        parameters["From"] = from;
        TransportLayer.AnalyticManager.SendEvent(EventLabel.UIButtonLabel, parameters);
    }
}
