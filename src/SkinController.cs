/*
 * Drives one card in a skin selection list: it reads the skin's saved lock state, then shows
 * either a locked view (an unlock button or "current / target" progress) or an unlocked view (an
 * equip button or an equipped badge) with a Spine idle or walk animation. OnEnable starts
 * initializeSkin, which waits three frames on its first run and then builds the view. equipSkin
 * saves this skin as equipped and, once the card is initialized, calls unEquipSkin on every other
 * card in GameManager's skins list, so only one card shows as equipped. Lock state is kept in
 * SaveManager's skinsStatus list, matched by skinName. The equipped card is scaled to 1.1 and all
 * others to 1.
 */
using Spine;
using Spine.Unity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static GameManager;

public class SkinController : MonoBehaviour
{
    /// <summary>
    /// A default skin is always treated as unlocked, and it is the only kind whose chooseColorPanel
    /// is shown when equipped and hidden otherwise.
    /// </summary>
    public bool isDefaultSkin;

    /// <summary>
    /// Overwritten from the saved entry in initializeSkin when one exists; CheckInternet also reads
    /// it to decide whether the try button shows.
    /// </summary>
    public bool isLocked;

    /// <summary>
    /// isLikeFacebookSkin, isFollowTwitterSkin, isYoutubeSkin, isInstagramSkin and isWatchAdSkin
    /// are tested in that order, both in the view code and in doSkinAction. Only the first true
    /// flag decides which unlock button is shown or which action runs.
    /// </summary>
    public bool isLikeFacebookSkin;

    public bool isFollowTwitterSkin;

    public bool isYoutubeSkin;

    public bool isInstagramSkin;

    public bool isTwoKillSkin;

    public bool isThreeKillSkin;

    public bool isFourKillSkin;

    public bool isFiveKillSkin;

    public bool isSixKillSkin;

    public bool isSevenKillSkin;

    public bool isEightKillSkin;

    public bool isNineKillSkin;

    public bool isTenKillSkin;

    public bool isWatchAdSkin;

    /// <summary>
    /// When this is set and GameManager reports the event as inactive, SetUIForHalloween replaces
    /// the unlock controls with eventLockDescription.
    /// </summary>
    public bool isHalloweenEventSkin;

    /// <summary>
    /// Key used to match the saved skin status entry and the saved equipped skin name; the value
    /// "jazz" also triggers slot recoloring in OnEnable.
    /// </summary>
    public string skinName;

    public string header;

    /// <summary>
    /// Read only through CurrentLockedPanel.
    /// </summary>
    public GameObject lockedPanel;

    public GameObject lockedPanelWeb;

    public GameObject equipButton;

    public GameObject equippedArea;

    public GameObject equippedTextImage;

    public GameObject progressPanel;

    public GameObject progressBackground;

    public GameObject facebookButton;

    public GameObject twitterButton;

    public GameObject youtubeButton;

    public GameObject adWatchButton;

    public GameObject bodyImage;

    public GameObject chooseColorPanel;

    public GameObject tryButton;

    public GameObject instagramButton;

    public GameObject eventLockDescription;

    /// <summary>
    /// UI images tinted with the same saved color as the jazz skeleton slots, so the hand and
    /// tilted sword match the body.
    /// </summary>
    public Image jazzHand;
    public Image jazzSwordTilt;
    public Sprite background;

    public Sprite swordSprite;

    public Sprite swordGlowSprite;

    public Sprite adPopupImage;

    public Text progressText;

    public SkeletonGraphic bodyAnimation;

    /// <summary>
    /// Progress targets. initializeSkin and unEquipSkin show the first nonzero one, checked in the
    /// order kill, slime kill, collect piece, hit dummy, candy, as saved progress over target. For
    /// example, totalKillCount 12 with killProgressCount 50 shows "12 / 50".
    /// </summary>
    public int killProgressCount;

    public int scoreCount;

    public int oneGameKillCount;

    public int surviveTime;

    /// <summary>
    /// Passed to GameManager's skin ad panel together with this card when a watch-ad skin's action
    /// runs.
    /// </summary>
    public int adWatchCount;

    public int adWatchCooldown;

    public int slimeKillProgressCount;

    public int collectPieceProgressCount;

    public int hitDummyProgressCount;

    public int oneGameSlimeKillCount;

    public int oneGameCollectPieceCount;

    public int oneGameHitDummyCount;

    public int teamModeScoreCount;

    public int classicScoreCount;

    public int classicKillCount;

    public int classicSurviveTime;

    public int flagScoreCount;

    public int flagKillCount;

    public int flagSurviveTime;

    public int teamScoreCount;

    public int teamKillCount;

    public int teamSurviveTime;

    public int flagHoldTime;

    public int collectCandyProgressCount;
    public int oneGameCollectCandyCount;

    public int equipChanceValue;

    public float teamModeMaxPercentage;

    public Color skinColor;

    /// <summary>
    /// Skeleton slots looked up in OnEnable only when skinName is "jazz".
    /// </summary>
    private Slot jazzEar;

    private Slot jazzEar2;

    private Slot jazzEyebrow;

    private Slot jazzSecondColor;

    private Slot jazzBody;

    private Slot jazzLeg2;

    private Slot jazzLeg;

    /// <summary>
    /// Zero alpha, used by RemoveFlag to hide the flag slots without removing them from the
    /// skeleton.
    /// </summary>
    private Color transparent = new Color(0f, 0f, 0f, 0f);

    /// <summary>
    /// Filled in by RemoveFlag once the skeleton exists.
    /// </summary>
    private Slot flagPoleSlot;

    private Slot flagSlot;

    private Slot flag2Slot;

    /// <summary>
    /// The saved entry for this skin, or null when the saved list has none yet.
    /// </summary>
    private SaveState.SkinStatus skinStatus;

    [HideInInspector]
    public int equipNumberToCheck;

    /// <summary>
    /// One cached yield instruction, reused for each end-of-frame wait.
    /// </summary>
    private WaitForEndOfFrame wfeof = new WaitForEndOfFrame();

    private RectTransform rectTransform;

    /// <summary>
    /// Set after the first three-frame wait in initializeSkin. Until then, equipSkin leaves the
    /// other cards untouched.
    /// </summary>
    private bool isInitialized;

    /// <summary>
    /// The scale of the equipped card. Every other path resets localScale to Vector3.one.
    /// </summary>
    private Vector3 selectedScale = new Vector3(1.1f, 1.1f, 1f);

    private GameObject _currentLockedPanel;

    /// <summary>
    /// Returns lockedPanel whenever the cached field is unset; nothing in this class assigns a
    /// different panel.
    /// </summary>
    private GameObject CurrentLockedPanel
    {
        get
        {
            if (_currentLockedPanel == null)
            {
                _currentLockedPanel = lockedPanel;
            }
            return _currentLockedPanel;
        }
    }

    /// <summary>
    /// Subscribes CheckInternet to network changes so the try button follows connectivity, and
    /// gives the try button GameManager's ad sprites for its normal and pressed states.
    /// </summary>
    private void Awake()
    {
        GameManager.OnMobileNetworkChanged += CheckInternet;
        rectTransform = GetComponent<RectTransform>();
        if (tryButton != null)
        {
            Button button = tryButton.GetComponentInChildren<Button>();
            button.image.sprite = GameManager.Instance.tryButtonAdSprite;
            // SpriteState is a struct, so the copy is edited and then assigned back; editing
            // button.spriteState in place would not change the button.
            SpriteState spriteState = button.spriteState;
            spriteState.pressedSprite = GameManager.Instance.tryButtonAdPressedSprite;
            button.spriteState = spriteState;
        }
    }

    private void OnEnable()
    {
        // StartCoroutine runs initializeSkin at once up to its first yield. On the first enable
        // that yield comes immediately; on later enables the view is built up to the animation
        // wait before the jazz recoloring below runs.
        StartCoroutine(initializeSkin());
        // Every jazz slot and image gets colorList[defaultSkinColorId], so the saved id must be a
        // valid index into GameManager's color list.
        if (skinName == "jazz")
        {
            jazzEar = bodyAnimation.Skeleton.FindSlot("ear");
            jazzEar2 = bodyAnimation.Skeleton.FindSlot("ear2");
            jazzEyebrow = bodyAnimation.Skeleton.FindSlot("eyebrow_single");
            jazzSecondColor = bodyAnimation.Skeleton.FindSlot("jazz/jazz_body_secondColor");
            jazzBody = bodyAnimation.Skeleton.FindSlot("body");
            jazzLeg = bodyAnimation.Skeleton.FindSlot("leg");
            jazzLeg2 = bodyAnimation.Skeleton.FindSlot("leg2");
            jazzEar.SetColor(GameManager.Instance.colorList[SaveManager.Instance.state.defaultSkinColorId]);
            jazzEar2.SetColor(GameManager.Instance.colorList[SaveManager.Instance.state.defaultSkinColorId]);
            jazzEyebrow.SetColor(GameManager.Instance.colorList[SaveManager.Instance.state.defaultSkinColorId]);
            jazzSecondColor.SetColor(GameManager.Instance.colorList[SaveManager.Instance.state.defaultSkinColorId]);
            jazzBody.SetColor(GameManager.Instance.colorList[SaveManager.Instance.state.defaultSkinColorId]);
            jazzLeg.SetColor(GameManager.Instance.colorList[SaveManager.Instance.state.defaultSkinColorId]);
            jazzLeg2.SetColor(GameManager.Instance.colorList[SaveManager.Instance.state.defaultSkinColorId]);
            jazzHand.color = GameManager.Instance.colorList[SaveManager.Instance.state.defaultSkinColorId];
            jazzSwordTilt.color = GameManager.Instance.colorList[SaveManager.Instance.state.defaultSkinColorId];
        }
    }

    /// <summary>
    /// Builds the card's view in one of three branches: locked, equipped (walk animation,
    /// enlarged), or unlocked but not equipped (idle animation, normal size). Any branch can finish
    /// with equipSkin.
    /// </summary>
    public IEnumerator initializeSkin()
    {
        if (!isInitialized)
        {
            // Three end-of-frame waits happen only on the first run; later runs read the state at
            // once.
            for (int i = 0; i < 3; i++)
            {
                yield return wfeof;
            }
            isInitialized = true;
        }
        if (isDefaultSkin)
        {
            isLocked = false;
        }
        else
        {
            // Find returns null when no saved entry matches skinName. A new entry is then added,
            // and isLocked keeps its current value, such as the inspector value on the first run.
            skinStatus = SaveManager.Instance.state.skinsStatus.Find((SaveState.SkinStatus x) => x.name == skinName);
            if (skinStatus == null)
            {
                SaveManager.Instance.AddSkinStatus(skinName);
            }
            else
            {
                isLocked = skinStatus.isLocked;
            }
        }
        // Runs after isLocked is settled, because the try button is shown only for locked skins
        // while online.
        CheckInternet(GameManager.Instance.hasInternetConnection);
        if (isLocked)
        {
            CurrentLockedPanel.SetActive(true);
            progressPanel.SetActive(true);
            bodyImage.SetActive(false);
            equipButton.SetActive(false);
            equippedArea.SetActive(false);
            equippedTextImage.SetActive(false);
            // Social and watch-ad skins show a single unlock button in place of the progress
            // panel; all other locked skins show the progress panel.
            if (isLikeFacebookSkin || isFollowTwitterSkin || isYoutubeSkin || isWatchAdSkin || isInstagramSkin)
            {
                progressPanel.SetActive(false);
                if (isLikeFacebookSkin)
                {
                    twitterButton.SetActive(false);
                    facebookButton.SetActive(true);
                    youtubeButton.SetActive(false);
                    adWatchButton.SetActive(false);
                }
                else if (isFollowTwitterSkin)
                {
                    facebookButton.SetActive(false);
                    twitterButton.SetActive(true);
                    youtubeButton.SetActive(false);
                    adWatchButton.SetActive(false);
                }
                else if (isYoutubeSkin)
                {
                    facebookButton.SetActive(false);
                    twitterButton.SetActive(false);
                    youtubeButton.SetActive(true);
                    adWatchButton.SetActive(false);
                }
                else if (isInstagramSkin)
                {
                    facebookButton.SetActive(false);
                    twitterButton.SetActive(false);
                    youtubeButton.SetActive(false);
                    instagramButton.SetActive(true);
                    adWatchButton.SetActive(false);
                }
                else if (isWatchAdSkin)
                {
                    facebookButton.SetActive(false);
                    twitterButton.SetActive(false);
                    youtubeButton.SetActive(false);
                    adWatchButton.SetActive(true);
                }
            }
            else
            {
                facebookButton.SetActive(false);
                twitterButton.SetActive(false);
                youtubeButton.SetActive(false);
                progressPanel.SetActive(true);
            }
            // Only one progress kind is shown. If every target is 0, or the candy target applies
            // only while the event is inactive, the progress text and its background are hidden.
            if (killProgressCount != 0)
            {
                progressText.text = SaveManager.Instance.state.totalKillCount + " / " + killProgressCount;
                progressBackground.SetActive(true);
                progressText.gameObject.SetActive(true);
            }
            else if (slimeKillProgressCount != 0)
            {
                progressText.text = SaveManager.Instance.state.slimeKillProgressCount + " / " + slimeKillProgressCount;
                progressBackground.SetActive(true);
                progressText.gameObject.SetActive(true);
            }
            else if (collectPieceProgressCount != 0)
            {
                progressText.text = SaveManager.Instance.state.collectPieceProgressCount + " / " + collectPieceProgressCount;
                progressBackground.SetActive(true);
                progressText.gameObject.SetActive(true);
            }
            else if (hitDummyProgressCount != 0)
            {
                progressText.text = SaveManager.Instance.state.hitDummyProgressCount + " / " + hitDummyProgressCount;
                progressBackground.SetActive(true);
                progressText.gameObject.SetActive(true);
            }
            else if (isHalloweenEventSkin && GameManager.Instance.isHalloweenEventActive && collectCandyProgressCount != 0)
            {
                progressText.text = SaveManager.Instance.state.collectCandyProgressCount + " / " + collectCandyProgressCount;
                progressBackground.SetActive(true);
                progressText.gameObject.SetActive(true);
            }
            else
            {
                progressBackground.SetActive(false);
                progressText.gameObject.SetActive(false);
            }
            // Called last so that, while the event is inactive, it overrides the buttons and
            // progress set above.
            SetUIForHalloween();
            gameObject.GetComponent<RectTransform>().localScale = Vector3.one;
        }
        else if (skinName == SaveManager.Instance.state.equippedSkinName)
        {
            CurrentLockedPanel.SetActive(false);
            equipButton.SetActive(false);
            if (isDefaultSkin)
            {
                chooseColorPanel.SetActive(true);
            }
            equippedArea.SetActive(true);
            equippedTextImage.SetActive(true);
            bodyImage.SetActive(true);
            // Spine builds AnimationState asynchronously, so the coroutine waits for it before
            // choosing the walk animation.
            yield return new WaitWhile(() => bodyAnimation.AnimationState == null);
            bodyAnimation.AnimationState?.SetAnimation(0, "walk", true);
            gameObject.GetComponent<RectTransform>().localScale = selectedScale;
        }
        else
        {
            CurrentLockedPanel.SetActive(false);
            equipButton.SetActive(true);
            if (isDefaultSkin)
            {
                chooseColorPanel.SetActive(false);
            }
            equippedArea.SetActive(false);
            equippedTextImage.SetActive(false);
            bodyImage.SetActive(true);
            yield return new WaitWhile(() => bodyAnimation.AnimationState == null);
            bodyAnimation.AnimationState?.SetAnimation(0, "idle", true);
            gameObject.GetComponent<RectTransform>().localScale = Vector3.one;
        }
        // Runs in all three branches, so the flag slots are hidden whatever the lock state.
        StartCoroutine(RemoveFlag());
        // For the saved equipped skin, equipSkin repeats the equipped view and then unequips every
        // other card, because isInitialized is already true here.
        if (!isLocked && SaveManager.Instance.state.equippedSkinName == skinName)
        {
            equipSkin();
        }
    }

    /// <summary>
    /// Only acts for an event skin while the event is inactive; otherwise it changes nothing.
    /// </summary>
    public void SetUIForHalloween()
    {
        if (isHalloweenEventSkin && !GameManager.Instance.isHalloweenEventActive)
        {
            if (progressPanel)
            {
                progressPanel.SetActive(false);
            }
            if (facebookButton)
            {
                facebookButton.SetActive(false);
            }
            if (twitterButton)
            {
                twitterButton.SetActive(false);
            }
            if (youtubeButton)
            {
                youtubeButton.SetActive(false);
            }
            if (instagramButton)
            {
                instagramButton.SetActive(false);
            }
            if (adWatchButton)
            {
                adWatchButton.SetActive(false);
            }
            eventLockDescription.SetActive(true);
            if (rectTransform == null)
            {
                rectTransform = GetComponent<RectTransform>();
            }
            // Moves the card to the end of its parent, so inactive event skins sort after all
            // other cards in the list.
            rectTransform.SetAsLastSibling();
        }
    }

    /// <summary>
    /// Shows the equipped view and saves this skin's name as equipped, then resets every other
    /// card.
    /// </summary>
    public void equipSkin()
    {
        CurrentLockedPanel.SetActive(false);
        equipButton.SetActive(false);
        if (isDefaultSkin)
        {
            chooseColorPanel.SetActive(true);
        }
        equippedArea.SetActive(true);
        equippedTextImage.SetActive(true);
        bodyImage.SetActive(true);
        // The animation switches only if Spine has already built its state; otherwise the card
        // shows without a new animation.
        if (bodyAnimation.AnimationState != null)
        {
            bodyAnimation.AnimationState?.SetAnimation(0, "walk", true);
        }
        gameObject.GetComponent<RectTransform>().localScale = selectedScale;
        SaveManager.Instance.SetEquippedSkinName(skinName);
        // Compares by name against the equipped name just saved, so this card is skipped and every
        // other card in skinsList gets unEquipSkin, locked ones included.
        if (isInitialized)
        {
            for (int i = 0; i < GameManager.Instance.skinsList.Count; i++)
            {
                if (GameManager.Instance.skinsList[i].skinName != SaveManager.Instance.state.equippedSkinName)
                {
                    GameManager.Instance.skinsList[i].unEquipSkin();
                }
            }
        }
    }

    /// <summary>
    /// Unlocked cards return to the idle, equip-button view. Locked cards rebuild the same locked
    /// view that initializeSkin builds, so a change to one should be matched in the other.
    /// </summary>
    public void unEquipSkin()
    {
        if (!isLocked)
        {
            CurrentLockedPanel.SetActive(false);
            equipButton.SetActive(true);
            bodyImage.SetActive(true);
            if (bodyAnimation.AnimationState != null)
            {
                bodyAnimation.AnimationState?.SetAnimation(0, "idle", true);
            }
            if (isDefaultSkin)
            {
                chooseColorPanel.SetActive(false);
            }
            equippedArea.SetActive(false);
            equippedTextImage.SetActive(false);
            gameObject.GetComponent<RectTransform>().localScale = Vector3.one;
        }
        else
        {
            // Unlike initializeSkin's locked branch, this path does not change equippedArea's
            // scale handling beyond resetting it to 1.
            CurrentLockedPanel.SetActive(true);
            progressPanel.SetActive(true);
            equipButton.SetActive(false);
            bodyImage.SetActive(false);
            if (isDefaultSkin)
            {
                chooseColorPanel.SetActive(false);
            }
            equippedArea.SetActive(false);
            equippedTextImage.SetActive(false);
            gameObject.GetComponent<RectTransform>().localScale = Vector3.one;
            if (isLikeFacebookSkin || isFollowTwitterSkin || isYoutubeSkin || isWatchAdSkin || isInstagramSkin)
            {
                progressPanel.SetActive(false);
                if (isLikeFacebookSkin)
                {
                    twitterButton.SetActive(false);
                    facebookButton.SetActive(true);
                    youtubeButton.SetActive(false);
                    adWatchButton.SetActive(false);
                }
                else if (isFollowTwitterSkin)
                {
                    facebookButton.SetActive(false);
                    twitterButton.SetActive(true);
                    youtubeButton.SetActive(false);
                    adWatchButton.SetActive(false);
                }
                else if (isYoutubeSkin)
                {
                    facebookButton.SetActive(false);
                    twitterButton.SetActive(false);
                    youtubeButton.SetActive(true);
                    adWatchButton.SetActive(false);
                }
                else if (isInstagramSkin)
                {
                    facebookButton.SetActive(false);
                    twitterButton.SetActive(false);
                    youtubeButton.SetActive(false);
                    instagramButton.SetActive(true);
                    adWatchButton.SetActive(false);
                }
                else if (isWatchAdSkin)
                {
                    facebookButton.SetActive(false);
                    twitterButton.SetActive(false);
                    youtubeButton.SetActive(false);
                    adWatchButton.SetActive(true);
                }
            }
            else
            {
                facebookButton.SetActive(false);
                twitterButton.SetActive(false);
                youtubeButton.SetActive(false);
                progressPanel.SetActive(true);
            }
            if (killProgressCount != 0)
            {
                progressText.text = SaveManager.Instance.state.totalKillCount + " / " + killProgressCount;
                progressBackground.SetActive(true);
                progressText.gameObject.SetActive(true);
            }
            else if (slimeKillProgressCount != 0)
            {
                progressText.text = SaveManager.Instance.state.slimeKillProgressCount + " / " + slimeKillProgressCount;
                progressBackground.SetActive(true);
                progressText.gameObject.SetActive(true);
            }
            else if (collectPieceProgressCount != 0)
            {
                progressText.text = SaveManager.Instance.state.collectPieceProgressCount + " / " + collectPieceProgressCount;
                progressBackground.SetActive(true);
                progressText.gameObject.SetActive(true);
            }
            else if (hitDummyProgressCount != 0)
            {
                progressText.text = SaveManager.Instance.state.hitDummyProgressCount + " / " + hitDummyProgressCount;
                progressBackground.SetActive(true);
                progressText.gameObject.SetActive(true);
            }
            else if (isHalloweenEventSkin && GameManager.Instance.isHalloweenEventActive && collectCandyProgressCount != 0)
            {
                progressText.text = SaveManager.Instance.state.collectCandyProgressCount + " / " + collectCandyProgressCount;
                progressBackground.SetActive(true);
                progressText.gameObject.SetActive(true);
            }
            else
            {
                progressBackground.SetActive(false);
                progressText.gameObject.SetActive(false);
            }
            SetUIForHalloween();
        }
    }

    /// <summary>
    /// Saves the unlocked state before equipping, so equipSkin and any later initializeSkin read
    /// the skin as unlocked.
    /// </summary>
    public void unlockSkin()
    {
        SaveManager.Instance.SetSkinStatus(skinName, false);
        isLocked = false;
        equipSkin();
    }

    /// <summary>
    /// Uses the same flag order as the locked view, so the action matches the visible button.
    /// </summary>
    public void doSkinAction()
    {
        if (isLikeFacebookSkin)
        {
            GameManager.Instance.likeFacebook();
        }
        else if (isFollowTwitterSkin)
        {
            GameManager.Instance.followTwitter();
        }
        else if (isYoutubeSkin)
        {
            GameManager.Instance.SubscribeToYoutube();
        }
        else if (isInstagramSkin)
        {
            GameManager.Instance.FollowInstagram();
        }
        else if (isWatchAdSkin)
        {
            // Passes this card so the ad panel has a reference back to the skin it unlocks.
            GameManager.Instance.GetSkinAdPanel(skinName, adWatchCount, this);
        }
    }

    /// <summary>
    /// Same as doSkinAction but with no watch-ad branch, so for a watch-ad skin it does nothing.
    /// </summary>
    public void doSkinActionWeb()
    {
        if (isLikeFacebookSkin)
        {
            GameManager.Instance.likeFacebook();
        }
        else if (isFollowTwitterSkin)
        {
            GameManager.Instance.followTwitter();
        }
        else if (isYoutubeSkin)
        {
            GameManager.Instance.SubscribeToYoutube();
        }
        else if (isInstagramSkin)
        {
            GameManager.Instance.FollowInstagram();
        }
    }

    public void GetTrySkinPanel()
    {
        GameManager.Instance.OpenTrySkinPanel(this);
    }

    /// <summary>
    /// Shows the try button only when online and the skin is locked; cards without a try button are
    /// ignored.
    /// </summary>
    private void CheckInternet(bool isOnline)
    {
        if (tryButton != null)
        {
            if (isOnline && isLocked)
            {
                tryButton.SetActive(true);
            }
            else
            {
                tryButton.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Waits until the Spine skeleton exists, then makes the three flag slots fully transparent,
    /// which keeps the flag out of the skin preview.
    /// </summary>
    public IEnumerator RemoveFlag()
    {
        yield return new WaitWhile(() => bodyAnimation.Skeleton == null);
        flagSlot = bodyAnimation.Skeleton.FindSlot("flag/flag_walking_f0");
        flag2Slot = bodyAnimation.Skeleton.FindSlot("flag/flag_idle_f0");
        flagPoleSlot = bodyAnimation.Skeleton.FindSlot("flag/flagPole");
        flagSlot.SetColor(transparent);
        flag2Slot.SetColor(transparent);
        flagPoleSlot.SetColor(transparent);
    }
}
