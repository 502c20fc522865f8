/*
 * Keeps player progress for the whole game in one shared SaveState. Awake on the first instance
 * loads it from the PlayerPrefs key "save", where it is stored serialized and then encrypted by
 * Helper, or creates and stores a fresh default state. Each setter or adder changes one field and
 * calls Save at once, so every change rewrites the whole encrypted string. Piece collection counts
 * are written to the candy fields instead while GameManager's Halloween event flag is on.
 */
using System.Runtime.Serialization.Formatters.Binary;
using System;
using System.Xml.Serialization;
using UnityEngine;

public class SaveManager : MonoBehaviour
{
	public static SaveManager Instance { set; get; }
	
    public SaveState state;

    private SaveState.SkinStatus tempSkinStatus;
	private void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
            Load();
		}
		else
		{
			// Only the duplicate component is removed; state stays with the first instance.
			Destroy(this);
		}
	}

	public void Save()
	{
		// Save serializes, then encrypts; Load below reverses this by decrypting before
		// deserializing, so both must use the same Helper pair.
		PlayerPrefs.SetString("save", Helper.Encrypt(Helper.Serialize<SaveState>(state)));
	}

    public void Load()
    {
        if (PlayerPrefs.HasKey("save"))
        {
            state = Helper.Deserialize<SaveState>(Helper.Decrypt(PlayerPrefs.GetString("save")));
        }
        else
        {
            state = new SaveState();
            // A fresh state is written at once, so the key exists from the first run on.
            Save();
            Debug.Log("No save file found, creating a new one!");
        }
    }

    public void ResetSave()
    {
        // Only the stored key is deleted. The in-memory state is unchanged, and the next Save
        // writes it back.
        PlayerPrefs.DeleteKey("save");
    }

    //Set or Get The Best Score
    public void SetBestScore(int score)
    {
        state.bestScore = score;
        Save();
    }
    public void SetBestKill(int kill)
    {
        state.bestKill = kill;
        Save();
    }
    public void SetBestSurviveTime(int time)
    {
        state.bestSurviveTime = time;
        Save();
    }
    public void SetLastScore(int score)
    {
        state.lastScore = score;
        Save();
    }
    public void SetLastKill(int kill)
    {
        state.lastKill = kill;
        Save();
    }
    public void SetLastSurviveTime(int time)
    {
        state.lastSurviveTime = time;
        Save();
    }

    public void AddTotalKillCount(int kill)
    {
        // Adds to the running total, so passing 3 twice raises it by 6.
        state.totalKillCount += kill;
        Save();
    }

    public void SetFirstPlay(bool setBool)
    {
        state.isFirstPlay = setBool;
        Save();
    }

    //Setting or get the skin status
    public void AddSkinStatus(string skinName)
    {
        // Each new skin entry starts locked. No duplicate check is made, so adding the same name
        // twice creates two entries.
        tempSkinStatus = new SaveState.SkinStatus();

        tempSkinStatus.name = skinName;
        tempSkinStatus.isLocked = true;

        state.skinsStatus.Add(tempSkinStatus);
        Save();
    }

    public void SetSkinStatus(string skinName, bool isLocked)
    {
        // Find returns the first entry with that name or null. An unknown name changes nothing,
        // but the state is still saved.
        tempSkinStatus = state.skinsStatus.Find(x => x.name == skinName); //find search delegate

        if (tempSkinStatus != null)
            tempSkinStatus.isLocked = isLocked;

        Save();
    }

    public void SetEquippedSkinName(string skinName)
    {
        state.equippedSkinName = skinName;
        Save();
    }


    public void SetDefaultSkinColor(int colorId)
    {
        state.defaultSkinColorId = colorId;
        Save();
    }

    //Setting or getting kill status
    public void SetTwoKill(bool hasTwoKill)
    {
        // The kill-streak flags from two to ten are separate fields, each set and saved on its
        // own.
        state.hasTwoKill = hasTwoKill;
        Save();
    }

    public void SetThreeKill(bool hasThreeKill)
    {
        state.hasThreeKill = hasThreeKill;
        Save();
    }

    public void SetFourKill(bool hasFourKill)
    {
        state.hasFourKill = hasFourKill;
        Save();
    }

    public void SetFiveKill(bool hasFiveKill)
    {
        state.hasFiveKill = hasFiveKill;
        Save();
    }

    public void SetSixKill(bool hasSixKill)
    {
        state.hasSixKill = hasSixKill;
        Save();
    }

    public void SetSevenKill(bool hasSevenKill)
    {
        state.hasSevenKill = hasSevenKill;
        Save();
    }

    public void SetEightKill(bool hasEightKill)
    {
        state.hasEightKill = hasEightKill;
        Save();
    }

    public void SetNineKill(bool hasNineKill)
    {
        state.hasNineKill = hasNineKill;
        Save();
    }

    public void SetTenKill(bool hasTenKill)
    {
        state.hasTenKill = hasTenKill;
        Save();
    }

    public void SetSocialButtonNextId(int id)
    {
        state.socialButtonNextId = id;
        Save();
    }

    //Progress Setter and Getter
    public void AddSlimeKillProgressCount(int count)
    {
        state.slimeKillProgressCount += count;
        Save();
    }

    public void AddCollectPieceProgressCount(int count)
    {
        // With the event on, a count of 1 raises collectCandyProgressCount instead of
        // collectPieceProgressCount.
        if (GameManager.Instance.isHalloweenEventActive)
        {
            state.collectCandyProgressCount += count;
        }
        else
        {
            state.collectPieceProgressCount += count;
        }

        Save();
    }

    public void AddHitDummyProgressCount(int count)
    {
        state.hitDummyProgressCount += count;
        Save();
    }

    public void SetBestSlimeKillCount(int count)
    {
        state.bestSlimeKillCount = count;
        Save();
    }


    public void SetBestCollectPieceCount(int count)
    {
        // The same event routing as for progress counts picks which best count is overwritten.
        if (GameManager.Instance.isHalloweenEventActive)
        {
            state.bestCollectCandyCount = count;
        }
        else
            state.bestCollectPieceCount = count;

        Save();
    }

    public void SetBestHitDummyCount(int count)
    {
        state.bestHitDummyCount = count;
        Save();
    }


    public void SetGameMode(int gameModeIndex)
    {
        state.gameMode = gameModeIndex;
        Save();
    }

    public void SetTeamModeMaxPercentage(int percentage)
    {
        // The int percentage is stored in a float field by implicit conversion.
        state.teamModeMaxPercentage = percentage;
        Save();
    }

    public void SetBestFlagHoldTime(int time)
    {
        state.bestFlagHoldTime = time;
        Save();
    }
    public void SetLastFlagHoldTime(int time)
    {
        state.lastFlagHoldTime = time;
        Save();
    }


    public void SetBestScoreFlag(int score)
    {
        state.bestScoreFlag = score;
        Save();
    }
    public void SetBestKillFlag(int kill)
    {
        state.bestKillFlag = kill;
        Save();
    }
    public void SetBestSurviveTimeFlag(int time)
    {
        state.bestSurviveTimeFlag = time;
        Save();
    }
    public void SetLastScoreFlag(int score)
    {
        state.lastScoreFlag = score;
        Save();
    }
    public void SetLastKillFlag(int kill)
    {
        state.lastKillFlag = kill;
        Save();
    }
    public void SetLastSurviveTimeFlag(int time)
    {
        state.lastSurviveTimeFlag = time;
        Save();
    }

    public void SetBestScoreClassic(int score)
    {
        state.bestScoreClassic = score;
        Save();
    }
    public void SetBestKillClassic(int kill)
    {
        state.bestKillClassic = kill;
        Save();
    }
    public void SetBestSurviveTimeClassic(int time)
    {
        state.bestSurviveTimeClassic = time;
        Save();
    }
    public void SetLastScoreClassic(int score)
    {
        state.lastScoreClassic = score;
        Save();
    }
    public void SetLastKillClassic(int kill)
    {
        state.lastKillClassic = kill;
        Save();
    }
    public void SetLastSurviveTimeClassic(int time)
    {
        state.lastSurviveTimeClassic = time;
        Save();
    }


    public void SetBestScoreTeam(int score)
    {
        state.bestScoreTeam = score;
        Save();
    }
    public void SetBestKillTeam(int kill)
    {
        state.bestKillTeam = kill;
        Save();
    }
    public void SetBestSurviveTimeTeam(int time)
    {
        state.bestSurviveTimeTeam = time;
        Save();
    }
    public void SetLastScoreTeam(int score)
    {
        state.lastScoreTeam = score;
        Save();
    }
    public void SetLastKillTeam(int kill)
    {
        state.lastKillTeam = kill;
        Save();
    }
    public void SetLastSurviveTimeTeam(int time)
    {
        state.lastSurviveTimeTeam = time;
        Save();
    }



    public void AddRewardedCount()
    {
        // The rewarded and interstitial counters go up by one per call and are saved right away.
        state.rewardedCount++;
        Save();
    }

    public void AddInterstitialCount()
    {
        state.interstitialCount++;
        Save();
    }

    public void UnlockAllSkins()
    {
        // Only skins already listed are unlocked, and a single Save runs after the loop.
        for(int i = 0; i < state.skinsStatus.Count; i++)
        {
            state.skinsStatus[i].isLocked = false;
        }

        Save();
    }
}
