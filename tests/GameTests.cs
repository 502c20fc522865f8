/*
 * Drives the game's own scenes under xUnit to pin down the behaviour of saving, object pools,
 * collectible pieces, steering, sword combat, skin cards, skin tries, ad counting, analytics, the
 * tutorial and the hold button. The constructor resets shared static state before every test: the
 * PlayerPrefs file, network reachability and whether the rewarded unit has an ad loaded. Because
 * that state and the sent-event log are static, the assembly attribute runs tests one at a time.
 * Tests build scenes through Load, move time with Engine.Frame(0.1f) or Scene.Frames, and fake
 * contacts with Scene.Touch. Several tests load a second scene on purpose, to check what the first
 * one left in PlayerPrefs.
 */
using System.IO;
using System.Linq;
using CnControls;
using DalraVo.TransportLayer;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test loads the example's scene afresh, with an empty save, online, and no ad loaded.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Taken from the first rewarded unit in the config, so every test and the ad card talk about
    /// the same unit. Being static, it is read once for the whole class.
    /// </summary>
    static readonly string RewardedUnit = TransportLayer.MoPubAdManagerConfig.RewardedAdUnits[0].id;

    /// <summary>
    /// xUnit builds a new instance for each test, so this body runs before every test and undoes
    /// whatever the previous test changed.
    /// </summary>
    public GameTests()
    {
        // Every scene loaded in a test reads and writes this one JSON file. The reload tests
        // depend on that shared file.
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "ninja-tests-prefs.json");
        // File.Delete does not throw when the file is absent, so the first test in a run gets an
        // empty save just like the later ones.
        File.Delete(PlayerPrefs.path);
        // Tests start online. TryButtonFollowsTheNetworkForLockedCards changes this value, and
        // tests that run after it rely on the reset here.
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        // With no rewarded ad loaded, the try panel takes the free path and the ad card stays
        // locked. Tests that need a reward set the flag to true themselves.
        TransportLayer.AdManager.SetLoaded(RewardedUnit, false);
    }

    /// <summary>
    /// The defaults give a classic round with the event off. Passing isHalloweenEventActive lets a
    /// test switch how the save and the cards treat event progress.
    /// </summary>
    static Scene Load(GameManager.GameMode gameMode = GameManager.GameMode.CLASSIC, bool isHalloweenEventActive = false)
    {
        Scene scene = Scene.Load(gameMode, isHalloweenEventActive);
        // These five frames let the scene finish starting up before a test reads its state.
        // SecondLaunchReadsTheSaveTheFirstWrote, for example, expects the "save" key to exist by
        // now.
        Scene.Frames(5);
        return scene;
    }

    /// <summary>
    /// Takes the piece from the pool rather than creating it, so every Piece a test gets is tracked
    /// in activeList and can be reused.
    /// </summary>
    static Piece SpawnPiece(Scene scene, Vector3 position) =>
        scene.poolManager.Spawn("Piece", position, Quaternion.identity).GetComponent<Piece>();

    /// <summary>
    /// Opens the try panel for the kill card, then lets the game close it on its own.
    /// </summary>
    static void PlayUntilTryPanelCloses(Scene scene)
    {
        scene.killCard.GetTrySkinPanel();
        // The loop stops after 500 frames of 0.1 s, which is 50 s of game time. The assert below
        // then fails the test instead of letting a stuck panel hang the run.
        for (int i = 0; i < 500 && scene.gameManager.trySkinPanel.activeSelf; i++) Engine.Frame(0.1f);
        Assert.False(scene.gameManager.trySkinPanel.activeSelf);
    }

    // 1. Saved progress
    [Fact]
    public void SecondLaunchReadsTheSaveTheFirstWrote()
    {
        Scene first = Load();
        Assert.True(PlayerPrefs.HasKey("save"));
        first.saveManager.SetBestScore(42);
        first.saveManager.AddTotalKillCount(3);

        // Loading again rebuilds state from the same PlayerPrefs file.
        SaveState state = Load().saveManager.state;

        // Checking NotSame shows the values below came back from storage, not from the first
        // scene's object.
        Assert.NotSame(first.saveManager.state, state);
        Assert.Equal(42, state.bestScore);
        Assert.Equal(3, state.totalKillCount);
        // A fresh save keeps samurai locked.
        Assert.Contains(state.skinsStatus, s => s.name == "samurai" && s.isLocked);
    }

    [Fact]
    public void SaveSplitsEventProgressAndResetsUnlocksAndFailsOnABrokenSave()
    {
        // Outside the event, collected pieces count toward piece progress.
        Load().saveManager.AddCollectPieceProgressCount(2);
        // With the event on, the same two calls go to the candy fields instead. The tuple shows
        // it: piece progress is still 2 from the earlier scene, candy progress is 5, piece best
        // stays 0 and candy best is 7.
        SaveManager save = Load(isHalloweenEventActive: true).saveManager;
        save.AddCollectPieceProgressCount(5);
        save.SetBestCollectPieceCount(7);
        Assert.Equal((2, 5, 0, 7), (save.state.collectPieceProgressCount, save.state.collectCandyProgressCount,
            save.state.bestCollectPieceCount, save.state.bestCollectCandyCount));

        save.UnlockAllSkins();
        // The unlock reaches the file, so a fresh load sees every skin unlocked.
        Assert.All(Load().saveManager.state.skinsStatus, s => Assert.False(s.isLocked));

        save = Load().saveManager;
        save.ResetSave();
        Assert.Equal(0, Load().saveManager.state.collectPieceProgressCount);

        // Overwrites the stored save with text that cannot be parsed. The next load must then
        // leave state null rather than throw.
        PlayerPrefs.SetString("save", "not a save");
        Assert.Null(Load().saveManager.state);
    }

    // 2. Object pools
    [Fact]
    public void PoolSpawnsAndDespawnsPieces()
    {
        Scene scene = Load();
        GameObject piece = scene.poolManager.Spawn("Piece", new Vector3(4, 5, 0), Quaternion.identity);

        Assert.True(piece.activeSelf);
        Assert.Equal((4f, 5f), (piece.transform.position.x, piece.transform.position.y));
        // activeList holds transforms, so the assert compares against piece.transform, not the
        // GameObject.
        Assert.Contains(piece.transform, scene.poolManager.activeList);

        scene.poolManager.Despawn(piece);
        Assert.False(piece.activeSelf);
        Assert.Empty(scene.poolManager.activeList);
    }

    [Fact]
    public void PoolRefusesUnknownNamesAndFullPoolsAndDespawnsByTag()
    {
        Scene scene = Load();
        PoolManager pool = scene.poolManager;
        // A name with no pool returns null instead of throwing.
        Assert.Null(pool.Spawn("Dragon"));

        // This overload places the object inside the box between the two corners: x between 1 and
        // 2, y between 1 and 3.
        GameObject boxed = pool.Spawn("Piece", new Vector3(1, 1, 0), new Vector3(2, 3, 0), Quaternion.identity);
        Assert.InRange(boxed.transform.position.x, 1f, 2f);
        Assert.InRange(boxed.transform.position.y, 1f, 3f);
        // The boxed piece plus these nineteen make twenty pieces out at once. The twenty-first
        // request below then returns null.
        for (int i = 1; i < 20; i++) Assert.NotNull(pool.Spawn("Piece"));
        Assert.Null(pool.Spawn("Piece"));

        var extra = new GameObject("Extra") { tag = "Piece" };
        // Hands the pool an object it never created. The pool deactivates it, parents it under the
        // "[Piece]" holder and gives it out on the next spawn, since every other piece is in use.
        pool.returnObjectToPool("Piece", extra);
        Assert.False(extra.activeSelf);
        Assert.Equal("[Piece]", extra.transform.parent.gameObject.name);
        Assert.Same(extra, pool.Spawn("Piece"));

        var untagged = new GameObject("Untagged");
        // Despawn goes by tag, so an untagged object is left active.
        pool.Despawn(untagged);
        Assert.True(untagged.activeSelf);

        // Delayed despawn by one second. After five frames of 0.1 s the piece is still active;
        // after eleven in total it is gone.
        pool.Despawn(boxed, 1f);
        Scene.Frames(5);
        Assert.True(boxed.activeSelf);
        Scene.Frames(6);
        Assert.False(boxed.activeSelf);
    }

    // 3. Collectible pieces
    [Fact]
    public void LiveNinjaCollectsAPiece()
    {
        Scene scene = Load();
        Piece piece = SpawnPiece(scene, Vector3.zero);

        // The touch is expected to add 0.05 to the score, grow the sword from 2.0 to 2.05 in both
        // its value and its scale, bump the round and save counters by one, and send the piece
        // back to the pool.
        Scene.Touch(piece.GetComponent<Collider2D>(), scene.playerHitBox);

        Assert.Equal(0.05f, scene.player.score, 4);
        Assert.Equal(2.05f, scene.player.swordSize, 4);
        Assert.Equal(2.05f, scene.player.sword.localScale.x, 4);
        Assert.Equal(1, scene.gameManager.playerCollectPieceCount);
        Assert.Equal(1, scene.saveManager.state.collectPieceProgressCount);
        Assert.False(piece.gameObject.activeSelf);
    }

    [Fact]
    public void PieceIgnoresTheDeadStopsAtTheBorderAndIsRecycledOffCamera()
    {
        Scene scene = Load();
        Piece piece = SpawnPiece(scene, new Vector3(12, 0, 0));
        // A dead ninja's hitbox does not collect, so both the piece and the bot's score stay as
        // they were.
        scene.bot.isDead = true;
        Scene.Touch(piece.GetComponent<Collider2D>(), scene.botHitBox);
        Assert.True(piece.gameObject.activeSelf);
        Assert.Equal(0f, scene.bot.score);

        // This piece starts near the border and moves right at 5 per frame-second. One 0.1 s step
        // carries it to 46.4, where it is stopped with zero velocity and held over the following
        // frames.
        Piece drifting = SpawnPiece(scene, new Vector3(45.9f, 0, 0));
        drifting.GetComponent<Rigidbody2D>().velocity = new Vector2(5, 0);
        Scene.Frames(3);
        Assert.True(drifting.GetComponent<Rigidbody2D>().velocity == Vector2.zero);
        Assert.Equal(46.4f, drifting.transform.position.x, 3);

        Piece seen = SpawnPiece(scene, new Vector3(5, 5, 0));
        // After 101 more frames, the stopped piece far outside the view is recycled. The piece at
        // (5, 5) is still in use.
        Scene.Frames(101);
        Assert.False(drifting.gameObject.activeSelf);
        Assert.True(seen.gameObject.activeSelf);
    }

    [Fact]
    public void PieceLooksLikeCandyInTheEventAndLosesItsTiltOutsideIt()
    {
        Scene scene = Load(isHalloweenEventActive: true);
        Piece candy = SpawnPiece(scene, Vector3.zero);
        // During the event, SetColor shows one of the candy sprites and scales the piece between 1
        // and 1.5.
        candy.SetColor(new Color(1, 0, 0));
        Assert.Contains(candy.GetComponent<SpriteRenderer>().sprite, scene.gameManager.candySprites);
        Assert.InRange(candy.transform.localScale.x, 1f, 1.5f);

        scene = Load();
        Piece piece = SpawnPiece(scene, Vector3.zero);
        Assert.Contains(piece.GetComponent<SpriteRenderer>().color, scene.gameManager.colorList);
        // The tilt set here must not survive despawning. The same instance comes back from the
        // pool with identity rotation.
        piece.transform.Rotate(Vector3.forward, 45);
        scene.poolManager.Despawn(piece.gameObject);
        Assert.Same(piece, SpawnPiece(scene, Vector3.zero));
        Assert.Equal(Quaternion.identity, piece.transform.rotation);
    }

    // 4. Player steering
    [Fact]
    public void StickMovesAndTurnsThePlayer()
    {
        Scene scene = Load();
        // Holding the stick up for ten 0.1 s frames is expected to move the player 5 units up. It
        // also fills the blink cooldown to half and sets playerDieTime to 1.5.
        CnInputManager.SetAxis("Vertical", 1);
        Scene.Frames(10);

        Assert.Equal(5f, scene.player.transform.position.y, 3);
        Assert.Equal(1f, scene.player.body.rotation.z, 3);
        Assert.Equal(0.5f, scene.playerController.blinkCooldownImage.fillAmount, 2);
        Assert.Equal(1.5f, scene.gameManager.playerDieTime, 3);

        CnInputManager.SetAxis("Vertical", 0);
        // After the stick is released, lastDirection keeps the last non-zero input, (0, 1).
        Engine.Frame(0.1f);
        Assert.Equal(new Vector2(0, 1), scene.playerController.lastDirection);

        // While the sword swings, stick input is ignored and the body stays still.
        scene.player.isSwingingSword = true;
        CnInputManager.SetAxis("Horizontal", 1);
        Engine.Frame(0.1f);
        Assert.True(scene.player.GetComponent<Rigidbody2D>().velocity == Vector2.zero);
    }

    [Fact]
    public void FlagIconPointsAtAnOffScreenCarrierOnly()
    {
        Scene scene = Load(GameManager.GameMode.HOLD_THE_FLAG);
        GameObject icon = scene.playerController.targetEnemyIcon.gameObject;
        Assert.False(icon.activeSelf);

        // The bot sits outside the camera view here, so the icon appears at the screen position
        // given in the assert.
        scene.bot.transform.position = new Vector3(40, 10, 0);
        Engine.Frame(0.1f);
        Assert.True(icon.activeSelf);
        Assert.Equal((930f, 534f), (icon.transform.position.x, icon.transform.position.y));

        // Once the bot is near the player, the icon hides again.
        scene.bot.transform.position = new Vector3(3, 0, 0);
        Engine.Frame(0.1f);
        Assert.False(icon.activeSelf);

        scene.bot.transform.position = new Vector3(40, 10, 0);
        Engine.Frame(0.1f);
        // Each block below first brings the icon back, then checks one reason for hiding it: an
        // inactive target, a cleared target and a dead player.
        scene.bot.gameObject.SetActive(false);
        Engine.Frame(0.1f);
        Assert.False(icon.activeSelf);

        scene.bot.gameObject.SetActive(true);
        Engine.Frame(0.1f);
        scene.playerController.RemoveEnemyTarget();
        Engine.Frame(0.1f);
        Assert.False(icon.activeSelf);

        scene.playerController.SetEnemyTarget(scene.bot.transform);
        Engine.Frame(0.1f);
        scene.player.isDead = true;
        Engine.Frame(0.1f);
        Assert.False(icon.activeSelf);
    }

    // 5. Sword combat
    [Fact]
    public void SwordCutsAnotherNinjaIntoPieces()
    {
        Scene scene = Load();
        // One sword touch kills the bot. The test expects 2 points, one saved kill, and six pieces
        // in the bot's colour, all moving toward positive x.
        Scene.Touch(scene.player.swordCollider, scene.botHitBox);

        Assert.True(scene.bot.isDead);
        Assert.False(scene.bot.swordCollider.enabled);
        Assert.Equal(2f, scene.player.score);
        Assert.Equal(1, scene.saveManager.state.totalKillCount);
        Assert.Equal(6, scene.poolManager.activeList.Count);
        Assert.All(scene.poolManager.activeList, p => Assert.Equal(scene.bot.color, p.GetComponent<SpriteRenderer>().color));
        Assert.All(scene.poolManager.activeList, p => Assert.True(p.GetComponent<Rigidbody2D>().velocity.x > 0));

        // After 21 frames the bot is alive again with its sword collider back on.
        Scene.Frames(21);
        Assert.False(scene.bot.isDead);
        Assert.True(scene.bot.swordCollider.enabled);
    }

    [Fact]
    public void SwordSparesItselfTheDeadAndTeammates()
    {
        Scene scene = Load();
        // A ninja's sword does not hurt its own hitbox, and a dead bot gives no points.
        Scene.Touch(scene.player.swordCollider, scene.playerHitBox);
        Assert.False(scene.player.isDead);
        scene.bot.isDead = true;
        Scene.Touch(scene.player.swordCollider, scene.botHitBox);
        Assert.Equal(0f, scene.player.score);

        scene = Load(GameManager.GameMode.TEAM);
        // In team mode, a hit on a teammate is ignored. Changing teamId to a different value makes
        // the same hit kill.
        scene.bot.teamId = scene.player.teamId;
        Scene.Touch(scene.player.swordCollider, scene.botHitBox);
        Assert.False(scene.bot.isDead);
        scene.bot.teamId = scene.player.teamId + 1;
        Scene.Touch(scene.player.swordCollider, scene.botHitBox);
        Assert.True(scene.bot.isDead);
    }

    [Fact]
    public void FlagGoesToTheKillerAndTheIconFollowsIt()
    {
        Scene scene = Load(GameManager.GameMode.HOLD_THE_FLAG);
        // The kill takes the flag from the bot to the player and clears the icon's target, because
        // the player now carries the flag. Ten frames then give 1.0 of flag time.
        Scene.Touch(scene.player.swordCollider, scene.botHitBox);
        Assert.True(scene.player.hasFlag);
        Assert.False(scene.bot.hasFlag);
        Assert.Null(scene.playerController.targetEnemy);
        Scene.Frames(10);
        Assert.Equal(1f, scene.gameManager.playerFlagTime, 3);

        Scene.Frames(15);
        // When the bot kills the player, the flag goes back to the bot, and the icon's target
        // follows it.
        Scene.Touch(scene.bot.swordCollider, scene.playerHitBox);
        Assert.True(scene.player.isDead);
        Assert.Same(scene.bot, scene.gameManager.ninjaWithFlag);
        Assert.Same(scene.bot.transform, scene.playerController.targetEnemy);
    }

    [Fact]
    public void SwordKillsSlimesAndFellsTrees()
    {
        Scene scene = Load();
        // A little slime dies in one hit, for 0.2 points and one slime progress.
        Scene.Touch(scene.player.swordCollider, scene.littleSlime.GetComponent<Collider2D>());
        Assert.Equal(0.2f, scene.player.score, 4);
        Assert.Equal(1, scene.saveManager.state.slimeKillProgressCount);

        Collider2D big = scene.bigSlime.GetComponent<Collider2D>();
        // The big slime takes three hits. Only the third counts as a kill, and health reads 3 once
        // it has died.
        Scene.Touch(scene.player.swordCollider, big);
        Scene.Touch(scene.player.swordCollider, big);
        Assert.Equal(1, scene.saveManager.state.slimeKillProgressCount);
        Scene.Touch(scene.player.swordCollider, big);
        Assert.Equal(2, scene.saveManager.state.slimeKillProgressCount);
        Assert.Equal(3, scene.bigSlime.health);

        Collider2D tree = scene.tree.GetComponent<Collider2D>();
        // The first hit on the tree knocks it upward. The second hit removes it, and the running
        // score reaches 1.7.
        Scene.Touch(scene.player.swordCollider, tree);
        Assert.True(scene.tree.GetComponent<Rigidbody2D>().velocity.y > 0);
        Assert.True(scene.tree.gameObject.activeSelf);
        Scene.Touch(scene.player.swordCollider, tree);
        Assert.False(scene.tree.gameObject.activeSelf);
        Assert.Equal(1.7f, scene.player.score, 4);
    }

    // 6. Skin cards
    [Fact]
    public void CardsShowTheirStateAndEquipSweepsTheOthers()
    {
        Scene scene = Load();
        // An unlocked card shows equip and the idle animation. The locked kill card shows its
        // progress as "0 / 5".
        Assert.True(scene.jazzCard.equipButton.activeSelf);
        Assert.Equal("idle", scene.jazzCard.bodyAnimation.AnimationState.GetCurrent(0).animationName);
        Assert.True(scene.killCard.lockedPanel.activeSelf);
        Assert.Equal("0 / 5", scene.killCard.progressText.text);
        Assert.True(scene.facebookCard.facebookButton.activeSelf);
        Assert.False(scene.facebookCard.progressPanel.activeSelf);

        // Equipping saves the skin name and scales the chosen card to 1.1.
        scene.jazzCard.equipSkin();
        Assert.Equal("jazz", scene.saveManager.state.equippedSkinName);
        Assert.Equal(1.1f, scene.jazzCard.transform.localScale.x);
        scene.saveManager.SetSkinStatus("ronin", false);
        // Equipping the ad card in a new scene sets the other cards back to idle with their equip
        // buttons. Only the equipped card walks, and every card keeps its flag-pole slot
        // transparent.
        scene = Load();
        scene.adCard.equipSkin();
        Assert.True(scene.jazzCard.equipButton.activeSelf);
        Assert.Equal("idle", scene.jazzCard.bodyAnimation.AnimationState.GetCurrent(0).animationName);
        Assert.Equal("walk", scene.adCard.bodyAnimation.AnimationState.GetCurrent(0).animationName);
        Assert.All(scene.gameManager.skinsList, c => Assert.Equal(0f, c.bodyAnimation.Skeleton.FindSlot("flag/flagPole").color.a));
    }

    [Fact]
    public void RoutesUnlockOnlyTheirOwnCard()
    {
        Scene scene = Load();
        // This card unlocks and equips the monk skin at once, while the other locked cards stay
        // locked.
        scene.facebookCard.doSkinAction();
        Assert.False(scene.facebookCard.isLocked);
        Assert.Equal("monk", scene.saveManager.state.equippedSkinName);
        Assert.All(new[] { scene.killCard, scene.adCard }, c => Assert.True(c.isLocked));

        TransportLayer.AdManager.SetLoaded(RewardedUnit, true);
        // The web path does not count a reward.
        scene.adCard.doSkinActionWeb();
        Assert.Equal(0, scene.saveManager.state.rewardedCount);
        // The ad card needs two rewarded actions. After the first it is still locked; the second
        // unlocks it and equips ronin.
        scene.adCard.doSkinAction();
        Assert.True(scene.adCard.isLocked);
        scene.adCard.doSkinAction();
        Assert.False(scene.adCard.isLocked);
        Assert.Equal("ronin", scene.saveManager.state.equippedSkinName);
    }

    [Fact]
    public void AdCardStaysLockedWithoutAReward()
    {
        Scene scene = Load();
        // With no ad loaded, neither action unlocks the card or counts a reward.
        scene.adCard.doSkinAction();
        scene.adCard.doSkinAction();
        Assert.True(scene.adCard.isLocked);
        Assert.Equal(0, scene.saveManager.state.rewardedCount);
    }

    [Fact]
    public void TryButtonFollowsTheNetworkForLockedCards()
    {
        Scene scene = Load();
        // Only locked cards get a try button, showing the ad sprite while online.
        Assert.True(scene.killCard.tryButton.activeSelf);
        Assert.False(scene.jazzCard.tryButton.activeSelf);
        Assert.Same(scene.gameManager.tryButtonAdSprite, scene.killCard.tryButton.GetComponent<UnityEngine.UI.Button>().image.sprite);

        // Going offline hides the try button on the next frame. A carrier network counts as online
        // again, and unlocked cards still get no button.
        Application.internetReachability = NetworkReachability.NotReachable;
        Engine.Frame(0.1f);
        Assert.False(scene.killCard.tryButton.activeSelf);
        Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
        Engine.Frame(0.1f);
        Assert.True(scene.killCard.tryButton.activeSelf);
        Assert.False(scene.jazzCard.tryButton.activeSelf);
    }

    [Fact]
    public void HalloweenCardIsLockedOutWithoutTheEventAndJazzWearsTheSavedColour()
    {
        Scene scene = Load();
        // Without the event, the Halloween card shows its lock text, hides its progress and sorts
        // last among the cards.
        Assert.True(scene.halloweenCard.eventLockDescription.activeSelf);
        Assert.False(scene.halloweenCard.progressPanel.activeSelf);
        Assert.Equal(scene.gameManager.skinsList.Count - 1, scene.halloweenCard.transform.GetSiblingIndex());
        // Saving colour index 2 here carries into the event scene. There the jazz ear slot and
        // hand both use colorList[2], and the Halloween card's progress reads "0 / 100".
        scene.saveManager.SetDefaultSkinColor(2);

        scene = Load(isHalloweenEventActive: true);
        Assert.False(scene.halloweenCard.eventLockDescription.activeSelf);
        Assert.Equal("0 / 100", scene.halloweenCard.progressText.text);
        Color saved = scene.gameManager.colorList[2];
        Assert.Equal(saved, scene.jazzCard.bodyAnimation.Skeleton.FindSlot("ear").color);
        Assert.Equal(saved, scene.jazzCard.jazzHand.color);
    }

    // 7. Try a skin
    [Fact]
    public void FreeTryStartsARoundInTheTriedLook()
    {
        Scene scene = Load();
        // A score set before the try must be cleared when the tried round starts.
        scene.player.score = 4;
        PlayUntilTryPanelCloses(scene);

        // With no ad loaded, the try is free. The player gets the kill card's colour and sword,
        // but the skin is not equipped, so the saved name stays null.
        Assert.True(scene.trySkin.isFreeTry);
        Assert.True(scene.gameManager.isInTryMode);
        Assert.Equal(scene.killCard.skinColor, scene.player.color);
        Assert.Same(scene.killCard.swordSprite, scene.player.sword.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(0f, scene.player.score);
        Assert.Null(scene.saveManager.state.equippedSkinName);
        Assert.Equal("GD_TrySkin_Free_Used [All]", TransportLayer.AnalyticManager.SentEvents.Last());
    }

    [Fact]
    public void TryWithALoadedVideoStartsTheRoundOnItsReward()
    {
        Scene scene = Load();
        // With an ad loaded, the try waits for the reward. Receiving it counts one rewarded view.
        TransportLayer.AdManager.SetLoaded(RewardedUnit, true);
        PlayUntilTryPanelCloses(scene);

        Assert.False(scene.trySkin.isFreeTry);
        Assert.Equal(1, scene.saveManager.state.rewardedCount);
        Assert.Equal(scene.killCard.skinColor, scene.player.color);
    }

    // 8. Ad counting
    [Fact]
    public void ClosedInterstitialsAndGrantedRewardsAreCounted()
    {
        Scene.Load();
        Scene scene = Load();
        // The interstitial count goes up and is reported when a loaded interstitial is shown.
        TransportLayer.AdManager.SetLoaded("interstitial", true);
        TransportLayer.AdManager.ShowInterstitial("interstitial");
        Assert.Equal(1, scene.saveManager.state.interstitialCount);
        Assert.Equal("InterstitialAdCount = 1", TransportLayer.AnalyticManager.SentEvents.Last());

        TransportLayer.AdManager.SetLoaded(RewardedUnit, true);
        scene.adCard.doSkinAction();
        Assert.Equal(1, scene.saveManager.state.rewardedCount);
        Assert.Contains("RewardedAdCount = 1", TransportLayer.AnalyticManager.SentEvents);
    }

    /// <summary>
    /// SentEvents is not cleared between tests, so this test compares counts before and after. An
    /// interstitial that ends with REWARD, or a rewarded ad that ends with CLOSE, adds no count and
    /// sends no event.
    /// </summary>
    [Fact]
    public void OtherAdResultsCountNothing()
    {
        Scene scene = Load();
        int sent = TransportLayer.AnalyticManager.SentEvents.Count;
        AdUtility.HandleInterstitialAdShow("interstitial", AdResult.REWARD);
        AdUtility.HandleRewardedAdShow(RewardedUnit, AdUtility.Revive, AdResult.CLOSE);
        Assert.Equal((0, 0), (scene.saveManager.state.interstitialCount, scene.saveManager.state.rewardedCount));
        Assert.Equal(sent, TransportLayer.AnalyticManager.SentEvents.Count);
    }

    // 9. Analytics events
    [Fact]
    public void AnalyticEventsReachTheSdk()
    {
        AnalyticUtility.SendEvent("GD_Start", AnalyticPlatform.All);
        AnalyticUtility.SendEvent("GD_Score", 12.5f);
        AnalyticUtility.LogUI_ButtonEvent("Shop");
        AnalyticUtility.LogUI_ButtonEventWithGameMode("Play", "TEAM");
        AnalyticUtility.LogUI_ButtonEvent("Revive", "GameOver");

        // The strings show the formats the SDK receives: the platform in brackets, a number after
        // " = ", and named parameters in braces. TakeLast(5) skips events left by earlier tests.
        Assert.Equal(new[]
        {
            "GD_Start [All]", "GD_Score = 12.5", "UI_Button {ButtonName: Shop}",
            "UI_Button {ButtonName: Play, GameMode: TEAM}", "UI_Button {ButtonName: Revive, From: GameOver}"
        }, TransportLayer.AnalyticManager.SentEvents.TakeLast(5));
    }

    // 10. Tutorial text
    [Fact]
    public void TutorialSwapsItsText()
    {
        Scene scene = Load();
        // Each call replaces the description text with the matching tutorial text.
        scene.tutorial.SetAttackText();
        Assert.Equal(scene.tutorial.attackText, scene.tutorial.description.text);
        scene.tutorial.SetBlinkText();
        Assert.Equal(scene.tutorial.blinkText, scene.tutorial.description.text);
    }

    // 11. Hold button
    [Fact]
    public void HoldButtonIsPressedBetweenDownAndUp()
    {
        Scene scene = Load();
        // isPressed stays true only between pointer down and pointer up.
        scene.holdButton.OnPointerDown(new PointerEventData());
        Assert.True(scene.holdButton.isPressed);
        scene.holdButton.OnPointerUp(new PointerEventData());
        Assert.False(scene.holdButton.isPressed);
    }
}
