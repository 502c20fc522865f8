/*
 * Plays one scripted session against the scene that Scene.Load builds, standing in for the engine.
 * Engine.Frame advances time, CnInputManager holds the stick, and Scene.Touch delivers contacts.
 * It runs in order through a classic round, sword cuts on slimes and a tree, the skin menu, a
 * try-skin spinner, rewarded and interstitial ads, a network drop, the tutorial and hold button,
 * and then a hold-the-flag scene. Every step reads its results back from the live components and
 * from the SaveState that the first scene's SaveManager exposes, until the second scene replaces
 * both.
 */
using System;
using System.Linq;
using CnControls;
using DalraVo.TransportLayer;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Loads the scene and plays a short session frame by frame, doing the engine's part: the stick, the
/// touches (as the physics engine would report them) and the clicks. Every result printed is the
/// game's own.
/// </summary>
public static class Program
{
    /// <summary>
    /// This is the same unit that GameManager.GetSkinAdPanel and ShowOutOfFlowIncentivizedAd show,
    /// so marking it loaded affects both routes.
    /// </summary>
    static readonly string RewardedUnit = TransportLayer.MoPubAdManagerConfig.RewardedAdUnits[0].id;

    public static void Main()
    {
        Scene scene = Scene.Load();
        SaveState save = scene.saveManager.state;
        Console.WriteLine($"Save read: {save.totalKillCount} kills, {save.collectPieceProgressCount} pieces and " +
            $"{save.slimeKillProgressCount} slimes so far, {save.rewardedCount} rewarded ads, equipped skin: {save.equippedSkinName ?? "none"}");
        // Five frames of 0.1 s give the activated components their Update calls before the cards
        // are printed.
        Scene.Frames(5);
        PrintCards(scene, "Skin cards");

        Console.WriteLine("\n-- Round: the stick is held right; three pieces lie ahead, the bot waits at x = 12");
        AnalyticUtility.LogUI_ButtonEventWithGameMode("Play", scene.gameManager.gameMode.ToString());
        foreach (float x in new[] { 3f, 5f, 7f })
        {
            scene.poolManager.Spawn("Piece", new Vector3(x, 0, 0), Quaternion.identity);
        }
        CnInputManager.SetAxis("Horizontal", 1);
        // The loop stops after 24 frames (2.4 s) or as soon as the bot is dead, whichever comes
        // first.
        for (int frame = 1; frame <= 24 && !scene.bot.isDead; frame++)
        {
            Engine.Frame(0.1f);
            Touches(scene, frame);
        }
        // The stick goes back to rest so that the frames after this loop do not keep moving the
        // player.
        CnInputManager.SetAxis("Horizontal", 0);
        Console.WriteLine($"Bot dead: {scene.bot.isDead}; {scene.poolManager.activeList.Count} pieces fly off it; total kills saved: {save.totalKillCount}");
        // Scene.MakeNinja gives the bot a respawnDelay of 2, so 25 frames of 0.1 s (2.5 s) outlast
        // it. When the bot is enabled again, Ninja.OnEnable clears isDead and score.
        Scene.Frames(25);
        Console.WriteLine($"2.5 s later the bot is back: dead {scene.bot.isDead}, score {scene.bot.score}; " +
            $"the player has played {scene.gameManager.playerDieTime:0.0} s");

        Console.WriteLine("\n-- The sword cuts a little slime, the big slime three times and the tree twice");
        Scene.Touch(scene.player.swordCollider, scene.littleSlime.GetComponent<Collider2D>());
        for (int i = 0; i < 3; i++)
        {
            // Scene builds the big slime with a maxHealth of 3, and BigGreenPiece.OnEnable copies
            // that into health. TakeDamage subtracts one per call, so die runs on the third call
            // that reaches it.
            Scene.Touch(scene.player.swordCollider, scene.bigSlime.GetComponent<Collider2D>());
            Console.WriteLine($"Big slime hit: health {scene.bigSlime.health}, slimes killed in all {save.slimeKillProgressCount}");
        }
        for (int i = 0; i < 2; i++)
        {
            // The tree is built with a maxHealth of 2, so two cuts are tried.
            Scene.Touch(scene.player.swordCollider, scene.tree.GetComponent<Collider2D>());
        }
        Console.WriteLine($"Tree standing: {scene.tree.gameObject.activeSelf}; player score {scene.player.score:0.00}, " +
            $"sword {scene.player.swordSize:0.00}");
        AnalyticUtility.SendEvent("GD_RoundScore", scene.player.score);

        Console.WriteLine("\n-- Skin menu: like the Facebook page for 'monk', then equip 'jazz'");
        scene.facebookCard.doSkinAction();
        PrintCards(scene, "After the like");
        AnalyticUtility.LogUI_ButtonEvent("Equip", "SkinMenu");
        scene.jazzCard.equipSkin();
        PrintCards(scene, "After equipping jazz");

        Console.WriteLine("\n-- Try 'samurai' through the spinner (no rewarded video is loaded)");
        scene.killCard.GetTrySkinPanel();
        int frames = 0;
        // The frame cap of 500 bounds the wait at 50 s of game time in case the panel never
        // closes.
        while (scene.gameManager.trySkinPanel.activeSelf && frames++ < 500)
        {
            Engine.Frame(0.1f);
        }
        // Each frame lasts 0.1 s, so dividing the frame count by 10 gives seconds.
        Console.WriteLine($"Spinner stopped after {frames / 10f:0.0} s; free try: {scene.trySkin.isFreeTry}; the round starts in " +
            $"colour {scene.player.color} with sword '{scene.player.sword.GetComponent<SpriteRenderer>().sprite.name}'; " +
            $"score {scene.player.score}; equipped skin still: {save.equippedSkinName}");

        Console.WriteLine("\n-- A rewarded video is loaded; 'ronin' needs two of them");
        TransportLayer.AdManager.SetLoaded(RewardedUnit, true);
        // GameManager.HandleRewardedAdShow counts REWARD results for each skin name and unlocks
        // the card once the count reaches adWatchCount, which Scene sets to 2 for this card.
        for (int i = 0; i < 2; i++)
        {
            scene.adCard.doSkinAction();
            Console.WriteLine($"Ad {i + 1} watched: ronin locked {scene.adCard.isLocked}");
        }
        TransportLayer.AdManager.SetLoaded("interstitial", true);
        TransportLayer.AdManager.ShowInterstitial("interstitial");
        Console.WriteLine($"Ads counted in the save: {save.rewardedCount} rewarded, {save.interstitialCount} interstitial");

        Console.WriteLine("\n-- The network drops");
        Application.internetReachability = NetworkReachability.NotReachable;
        // GameManager.Update compares reachability with hasInternetConnection on every frame and
        // raises OnMobileNetworkChanged only when the two differ, so one frame is needed before
        // listeners see the drop.
        Engine.Frame(0.1f);
        Console.WriteLine($"Try button on 'samurai': {scene.killCard.tryButton.activeSelf}");
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        Console.WriteLine("\n-- Tutorial and hold button");
        scene.tutorial.SetAttackText();
        Console.WriteLine("Tutorial: " + scene.tutorial.description.text);
        scene.tutorial.SetBlinkText();
        Console.WriteLine("Tutorial: " + scene.tutorial.description.text);
        scene.holdButton.OnPointerDown(new PointerEventData());
        Console.Write($"Hold button pressed: {scene.holdButton.isPressed}");
        scene.holdButton.OnPointerUp(new PointerEventData());
        Console.WriteLine($", released: {scene.holdButton.isPressed}");

        Console.WriteLine("\n-- Hold the flag: the bot carries it");
        // Loading again clears the previous scene, and the bot starts as the flag carrier in this
        // mode.
        scene = Scene.Load(GameManager.GameMode.HOLD_THE_FLAG);
        // The camera sits at the origin with orthographic size 10, so this position is far from
        // the view.
        scene.bot.transform.position = new Vector3(40, 10, 0);
        Engine.Frame(0.1f);
        Console.WriteLine($"Bot off screen: target icon shown {scene.playerController.targetEnemyIcon.gameObject.activeSelf} " +
            $"at {scene.playerController.targetEnemyIcon.position}");
        scene.bot.transform.position = new Vector3(2, 0, 0);
        Engine.Frame(0.1f);
        Console.WriteLine($"Bot on screen: target icon shown {scene.playerController.targetEnemyIcon.gameObject.activeSelf}");
        Scene.Touch(scene.player.swordCollider, scene.botHitBox);
        Engine.Frame(0.1f);
        Console.WriteLine($"Bot cut: the player has the flag {scene.player.hasFlag}, bot {scene.bot.hasFlag}; " +
            $"flag held {scene.gameManager.playerFlagTime:0.0} s");
        // The new scene has its own SaveManager, so the state is read again from it.
        save = scene.saveManager.state;
        Console.WriteLine($"\nSaved for the next start: {save.totalKillCount} kills, {save.collectPieceProgressCount} pieces, equipped {save.equippedSkinName}");
    }

    /// <summary>The physics engine's part: contacts between the player and the pieces and the bot.</summary>
    static void Touches(Scene scene, int frame)
    {
        // The position is taken once per frame, and every contact test uses it.
        Vector3 position = scene.player.transform.position;
        // The loop runs over a copy of activeList, so the list may change while a touch is
        // handled.
        foreach (Transform piece in scene.poolManager.activeList.ToList())
        {
            // A piece counts as touched within 0.6 units of the player.
            if ((piece.position - position).magnitude < 0.6f)
            {
                Scene.Touch(piece.GetComponent<Collider2D>(), scene.playerHitBox);
                Console.WriteLine($"Frame {frame}: player at {position} takes a piece: score {scene.player.score:0.00}, " +
                    $"sword {scene.player.swordSize:0.00}, pieces this round {scene.gameManager.playerCollectPieceCount}");
            }
        }
        // The sword reaches when the bot is closer than swordSize. At score 0 that is
        // minSwordSize, which is 2 here, and it grows by one unit for each point of score.
        if ((scene.bot.transform.position - position).magnitude < scene.player.swordSize)
        {
            Scene.Touch(scene.player.swordCollider, scene.botHitBox);
            Console.WriteLine($"Frame {frame}: the sword reaches the bot: player score {scene.player.score:0.00}, sword {scene.player.swordSize:0.00}");
        }
    }

    /// <summary>
    /// Prints one line per card in skinsList order, with its lock state, scale, current animation
    /// and the visible controls.
    /// </summary>
    static void PrintCards(Scene scene, string title)
    {
        Console.WriteLine(title + ":");
        foreach (SkinController card in scene.gameManager.skinsList)
        {
            // Locked takes precedence. An unlocked card counts as equipped only while its
            // equippedArea is active.
            string state = card.isLocked ? "locked" : card.equippedArea.activeSelf ? "equipped" : "unequipped";
            // The progress text and the route buttons sit under lockedPanel, so activeInHierarchy
            // shows them only while that panel is also active. The try and equip buttons sit on
            // the card itself, so activeSelf is enough for them. Hidden entries become null and
            // are filtered out.
            var shown = new[] { card.progressText.gameObject.activeInHierarchy ? "progress " + card.progressText.text : null,
                card.facebookButton.activeInHierarchy ? "facebook button" : null, card.adWatchButton.activeInHierarchy ? "ad button" : null,
                card.eventLockDescription.activeInHierarchy ? "event lock" : null, card.tryButton.activeSelf ? "try button" : null,
                card.equipButton.activeSelf ? "equip button" : null };
            Console.WriteLine($"  {card.skinName,-8} {state,-10} scale {card.transform.localScale.x:0.0}, " +
                $"animation {card.bodyAnimation.AnimationState.GetCurrent(0)?.animationName ?? "-"}; shows {string.Join(", ", shown.Where(s => s != null))}");
        }
    }
}
