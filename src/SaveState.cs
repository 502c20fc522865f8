/*
 * Plain data holding all saved progress, which SaveManager serializes and restores as a whole.
 * Best and last results are grouped by mode (no suffix, Flag, Team, Classic) along with progress
 * and best counters, kill-streak flags, skin choices and ad counters. A new instance starts with
 * isFirstPlay true and an empty skin list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;

public class SaveState
{
    public int bestKill;
    public int bestScore;
    public int bestSurviveTime;

    public int lastKill;
    public int lastScore;
    public int lastSurviveTime;

    public int totalKillCount;

    public int socialButtonNextId;

    public int slimeKillProgressCount;
    /// <summary>
    /// The piece and candy collection counters are kept apart; SaveManager picks one by the event
    /// flag.
    /// </summary>
    public int collectPieceProgressCount;
    public int hitDummyProgressCount;

    public int bestSlimeKillCount;
    public int bestCollectPieceCount;
    public int bestHitDummyCount;

    public int gameMode;

    public int bestFlagHoldTime;
    public int lastFlagHoldTime;

    public int bestKillFlag;
    public int bestScoreFlag;
    public int bestSurviveTimeFlag;

    public int lastKillFlag;
    public int lastScoreFlag;
    public int lastSurviveTimeFlag;

    public int bestKillTeam;
    public int bestScoreTeam;
    public int bestSurviveTimeTeam;

    public int lastKillTeam;
    public int lastScoreTeam;
    public int lastSurviveTimeTeam;

    public int bestKillClassic;
    public int bestScoreClassic;
    public int bestSurviveTimeClassic;

    public int lastKillClassic;
    public int lastScoreClassic;
    public int lastSurviveTimeClassic;

    public int collectCandyProgressCount;
    public int bestCollectCandyCount;

    /// <summary>
    /// Stored as a float although SaveManager's setter takes an int.
    /// </summary>
    public float teamModeMaxPercentage;

    public bool hasTwoKill;
    public bool hasThreeKill;
    public bool hasFourKill;
    public bool hasFiveKill;
    public bool hasSixKill;
    public bool hasSevenKill;
    public bool hasEightKill;
    public bool hasNineKill;
    public bool hasTenKill;

    public string equippedSkinName;
    public int defaultSkinColorId;

    public int rewardedCount;
    public int interstitialCount;

    public bool isFirstPlay = true;

    /// <summary>
    /// Initialized so skins can be added to a brand-new state without a null check.
    /// </summary>
    public List<SkinStatus> skinsStatus = new List<SkinStatus>();

    public class SkinStatus
    {
        /// <summary>
        /// With XmlSerializer the skin name is written as an XML attribute named "name" rather than
        /// a child element.
        /// </summary>
        [XmlAttribute("name")] public string name;
        /// <summary>
        /// A newly created entry is locked until SetSkinStatus or UnlockAllSkins clears this flag.
        /// </summary>
        public bool isLocked = true;
    }
}
