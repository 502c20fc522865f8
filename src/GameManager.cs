using System.Collections.Generic;
using DalraVo.TransportLayer;
using UnityEngine;

/// <summary>
/// Scene singleton holding the round's settings and shared art, the flag carrier, the network state
/// and the skin unlock routes (social pages, rewarded ads, the try-skin round).
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Instance;

    public enum GameMode { CLASSIC, TEAM, HOLD_THE_FLAG }

    public GameMode gameMode;

    public bool isHalloweenEventActive;
    public float maxCandyScale;
    public float minSwordSize;

    public List<Color> colorList;
    public List<Sprite> candySprites;

    public Ninja player;
    public Ninja ninjaWithFlag;

    public int playerCollectPieceCount;
    public float playerDieTime;
    public float playerFlagTime;

    public List<SkinController> skinsList;
    public Sprite tryButtonAdSprite;
    public Sprite tryButtonAdPressedSprite;

    public string facebookUrl;
    public string twitterUrl;
    public string youtubeUrl;
    public string instagramUrl;

    public GameObject trySkinPanel;
    public bool isInTryMode;

    public bool hasInternetConnection;

    public delegate void MobileNetworkChanged(bool isOnline);
    public static event MobileNetworkChanged OnMobileNetworkChanged;

    SkinController trySkinCard;
    SkinController adSkinCard;
    int adSkinWatchCount;
    Dictionary<string, int> skinAdRewardCounts = new Dictionary<string, int>();

    void Awake()
    {
        if (GameManager.Instance == null)
        {
            GameManager.Instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }

        hasInternetConnection = Application.internetReachability != NetworkReachability.NotReachable;
        TransportLayer.AdManager.OnInterstitialAdShow += AdUtility.HandleInterstitialAdShow;
        TransportLayer.AdManager.OnRewardedAdShow += AdUtility.HandleRewardedAdShow;
        TransportLayer.AdManager.OnRewardedAdShow += HandleRewardedAdShow;
    }

    // Only the instance that registered the handlers removes them, so a scene loaded again counts
    // each ad once.
    void OnDestroy()
    {
        if (GameManager.Instance != this)
        {
            return;
        }
        TransportLayer.AdManager.OnInterstitialAdShow -= AdUtility.HandleInterstitialAdShow;
        TransportLayer.AdManager.OnRewardedAdShow -= AdUtility.HandleRewardedAdShow;
        TransportLayer.AdManager.OnRewardedAdShow -= HandleRewardedAdShow;
    }

    void Update()
    {
        // The event is raised only on a change, so listeners are not called every frame.
        bool isOnline = Application.internetReachability != NetworkReachability.NotReachable;
        if (isOnline != hasInternetConnection)
        {
            hasInternetConnection = isOnline;
            OnMobileNetworkChanged?.Invoke(isOnline);
        }
    }

    public Color getRandomColor()
    {
        return colorList[Random.Range(0, colorList.Count)];
    }

    public Sprite GetRandomCandySprite()
    {
        return candySprites[Random.Range(0, candySprites.Count)];
    }

    /// <summary>
    /// Moves the flag; the player's target icon follows the new carrier, or is cleared when the
    /// player carries it.
    /// </summary>
    public void ChangeNinjaWithFlag(Ninja ninja)
    {
        if (ninjaWithFlag != null)
        {
            ninjaWithFlag.hasFlag = false;
        }
        ninjaWithFlag = ninja;
        ninja.hasFlag = true;

        if (ninja == player)
        {
            PlayerController.Instance.RemoveEnemyTarget();
        }
        else
        {
            PlayerController.Instance.SetEnemyTarget(ninja.transform);
        }
    }

    public void likeFacebook()
    {
        OpenSocialPage(facebookUrl, x => x.isLikeFacebookSkin);
    }

    public void followTwitter()
    {
        OpenSocialPage(twitterUrl, x => x.isFollowTwitterSkin);
    }

    public void SubscribeToYoutube()
    {
        OpenSocialPage(youtubeUrl, x => x.isYoutubeSkin);
    }

    public void FollowInstagram()
    {
        OpenSocialPage(instagramUrl, x => x.isInstagramSkin);
    }

    void OpenSocialPage(string url, System.Predicate<SkinController> isRouteSkin)
    {
        Application.OpenURL(url);
        SkinController card = skinsList.Find(isRouteSkin);
        if (card != null)
        {
            card.unlockSkin();
        }
    }

    /// <summary>
    /// Shows one rewarded ad for the card; it unlocks once adWatchCount rewards are granted.
    /// </summary>
    public void GetSkinAdPanel(string skinName, int adWatchCount, SkinController card)
    {
        adSkinCard = card;
        adSkinWatchCount = adWatchCount;
        TransportLayer.AdManager.ShowRewardedVideo(TransportLayer.MoPubAdManagerConfig.RewardedAdUnits[0].id, AdUtility.OpenSkin);
    }

    public void OpenTrySkinPanel(SkinController card)
    {
        trySkinCard = card;
        trySkinPanel.SetActive(true);
    }

    public void ShowOutOfFlowIncentivizedAd()
    {
        TransportLayer.AdManager.ShowRewardedVideo(TransportLayer.MoPubAdManagerConfig.RewardedAdUnits[0].id, AdUtility.TrySkin);
    }

    /// <summary>
    /// Starts the player's round in the tried card's look; the equipped skin in the save is kept.
    /// </summary>
    public void TrySkinGameStarter()
    {
        trySkinPanel.SetActive(false);
        player.gameObject.SetActive(false);
        player.color = trySkinCard.skinColor;
        player.sword.GetComponent<SpriteRenderer>().sprite = trySkinCard.swordSprite;
        player.gameObject.SetActive(true);
    }

    void HandleRewardedAdShow(string unitId, string from, AdResult result)
    {
        if (result != AdResult.REWARD)
        {
            return;
        }

        if (from == AdUtility.OpenSkin && adSkinCard != null)
        {
            skinAdRewardCounts.TryGetValue(adSkinCard.skinName, out int rewardCount);
            skinAdRewardCounts[adSkinCard.skinName] = ++rewardCount;
            if (rewardCount >= adSkinWatchCount)
            {
                adSkinCard.unlockSkin();
            }
        }
        else if (from == AdUtility.TrySkin)
        {
            TrySkinGameStarter();
        }
    }
}
