/*
 * Builds in code every object and component the game's scene needs and fills in their fields. It
 * returns the Scene, whose public fields let the driver reach each part. Make creates each object;
 * top-level objects start inactive and are collected in roots, and Load switches them on in build
 * order after Build has wired everything. Touch and Frames stand in for physics contacts and the
 * frame loop. MakeNinja and MakeCard build the repeated ninja and skin-card hierarchies.
 */
using System.Collections.Generic;
using CnControls;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds, in code, what the game's Unity scene holds: its objects, components and inspector wiring.
/// Everything is built inactive and wired, then activated managers first, as Unity loads a scene.
/// </summary>
public class Scene
{
    /// <summary>
    /// Each card's skeleton receives these slot names in MakeCard.
    /// </summary>
    public static readonly string[] SlotNames =
    {
        "ear", "ear2", "eyebrow_single", "jazz/jazz_body_secondColor", "body", "leg", "leg2",
        "flag/flag_walking_f0", "flag/flag_idle_f0", "flag/flagPole"
    };

    public GameManager gameManager;
    public SaveManager saveManager;
    public PoolManager poolManager;
    public Ninja player;
    public PlayerController playerController;
    public Collider2D playerHitBox;
    public Ninja bot;
    public Collider2D botHitBox;
    public LittleGreenPiece littleSlime;
    public BigGreenPiece bigSlime;
    public WalkingTree tree;
    public SkinController jazzCard, killCard, facebookCard, adCard, halloweenCard;
    public TrySkin trySkin;
    public Tutorial tutorial;
    public UIButtonInputer holdButton;

    /// <summary>
    /// One placeholder sprite is shared by the pieces, the swords and each card's default
    /// swordSprite.
    /// </summary>
    readonly Sprite blank = new Sprite { name = "blank" };
    /// <summary>
    /// Root objects in creation order. Load activates them in this order, and Build removes
    /// TrySkinPanel so that it stays hidden.
    /// </summary>
    readonly List<GameObject> roots = new List<GameObject>();

    /// <summary>Destroys the last scene's objects, then builds and activates a new one.</summary>
    public static Scene Load(GameManager.GameMode gameMode = GameManager.GameMode.CLASSIC, bool isHalloweenEventActive = false)
    {
        Engine.Clear();
        // Both axes reset so that a stick held in the previous scene does not carry over.
        CnInputManager.SetAxis("Horizontal", 0);
        CnInputManager.SetAxis("Vertical", 0);
        var scene = new Scene();
        scene.Build(gameMode, isHalloweenEventActive);
        // Activation follows build order, so the managers wake before the ninjas. Ninja.OnEnable
        // calls updateSword, which reads GameManager.Instance.minSwordSize.
        foreach (GameObject root in scene.roots)
        {
            root.SetActive(true);
        }
        return scene;
    }

    /// <summary>What the physics engine does on contact: both sides get OnTriggerEnter2D.</summary>
    public static void Touch(Collider2D a, Collider2D b)
    {
        // Contacts with a disabled collider or an inactive object are dropped, such as a bot that
        // has gone back to the pool.
        if (!a.enabled || !b.enabled || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) return;
        a.gameObject.SendMessage("OnTriggerEnter2D", b);
        b.gameObject.SendMessage("OnTriggerEnter2D", a);
    }

    public static void Frames(int count, float deltaTime = 0.1f)
    {
        // Each frame defaults to 0.1 s.
        for (int i = 0; i < count; i++) Engine.Frame(deltaTime);
    }

    GameObject Make(string name, Transform parent = null, string tag = "Untagged", bool isUI = false)
    {
        // UI objects get a RectTransform when created, which the cast of TargetIcon in Build
        // relies on.
        var gameObject = isUI ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        // Only roots are deactivated. A child follows its root's activation unless it was switched
        // off itself.
        if (parent == null)
        {
            gameObject.SetActive(false);
            roots.Add(gameObject);
        }
        gameObject.transform.parent = parent;
        gameObject.tag = tag;
        return gameObject;
    }

    void Build(GameManager.GameMode gameMode, bool isHalloweenEventActive)
    {
        GameObject camera = Make("Main Camera", null, "MainCamera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>().orthographicSize = 10;

        saveManager = Make("SaveManager").AddComponent<SaveManager>();
        gameManager = Make("GameManager").AddComponent<GameManager>();
        gameManager.gameMode = gameMode;
        gameManager.isHalloweenEventActive = isHalloweenEventActive;
        gameManager.maxCandyScale = 1.5f;
        // With a minSwordSize of 2, Ninja.updateSword gives a sword of 2 at score 0 and 2.5 at
        // score 0.5.
        gameManager.minSwordSize = 2;
        gameManager.colorList = new List<Color> { new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1), new Color(1, 1, 0) };
        gameManager.candySprites = new List<Sprite> { new Sprite { name = "candy1" }, new Sprite { name = "candy2" } };
        gameManager.tryButtonAdSprite = new Sprite { name = "tryAd" };
        gameManager.tryButtonAdPressedSprite = new Sprite { name = "tryAdPressed" };
        gameManager.facebookUrl = "https://example.com/facebook";
        gameManager.twitterUrl = "https://example.com/twitter";
        gameManager.youtubeUrl = "https://example.com/youtube";
        gameManager.instagramUrl = "https://example.com/instagram";

        // The prefab is made without Make, so it never joins roots and Load never activates it.
        GameObject piecePrefab = new GameObject("Piece");
        piecePrefab.SetActive(false);
        piecePrefab.tag = "Piece";
        piecePrefab.AddComponent<SpriteRenderer>().sprite = blank;
        piecePrefab.AddComponent<Rigidbody2D>();
        piecePrefab.AddComponent<Collider2D>();
        piecePrefab.AddComponent<Piece>();
        poolManager = Make("PoolManager").AddComponent<PoolManager>();
        poolManager.activeList = new List<Transform>();
        // The pool allows 20 pieces. The driver spawns 3, and each ninja death asks for
        // piecesOnDeath (6). Ninja.divideIntoPieces stops early if Spawn returns null.
        poolManager.pools = new List<PoolManager.ObjectPool>
        {
            new PoolManager.ObjectPool { prefab = piecePrefab, maximumInstances = 20, poolName = "Piece" }
        };

        player = MakeNinja("Player", new Vector3(0, 0, 0), out playerHitBox);
        playerController = player.gameObject.AddComponent<PlayerController>();
        playerController.gameCamera = camera.GetComponent<Camera>();
        playerController.playerNinja = player;
        GameObject hud = Make("HUD", null, isUI: true);
        playerController.blinkCooldownImage = Make("BlinkCooldown", hud.transform, isUI: true).AddComponent<Image>();
        playerController.blinkIcon = Make("BlinkIcon", hud.transform, isUI: true).AddComponent<Image>();
        playerController.shootButton = Make("ShootButton", hud.transform, isUI: true).AddComponent<Button>();
        playerController.targetEnemyIcon = (RectTransform)Make("TargetIcon", hud.transform, isUI: true).transform;
        // The target icon starts hidden.
        playerController.targetEnemyIcon.gameObject.SetActive(false);
        playerController.targetEnemyArrow = (RectTransform)Make("Arrow", playerController.targetEnemyIcon, isUI: true).transform;
        playerController.flagBonusScoreParticle = Make("FlagBonus", player.transform).AddComponent<ParticleSystem>();
        // LittleGreenPiece.die, Ninja.gainScore and Ninja.die compare against this field to tell
        // the player from bots.
        gameManager.player = player;

        bot = MakeNinja("Bot", new Vector3(12, 0, 0), out botHitBox);
        // The bot is on team 1, and the player keeps the default team 0.
        bot.teamId = 1;
        if (gameMode == GameManager.GameMode.HOLD_THE_FLAG)
        {
            // Both fields are set directly rather than through ChangeNinjaWithFlag, which would
            // also call PlayerController.Instance.
            gameManager.ninjaWithFlag = bot;
            bot.hasFlag = true;
        }

        GameObject little = Make("LittleGreenPiece", null, "LittleGreenPiece");
        little.transform.position = new Vector3(-5, 3, 0);
        little.AddComponent<Collider2D>();
        littleSlime = little.AddComponent<LittleGreenPiece>();
        // A sword kill adds scoreValue, then updateSword. For example, 0.2 on a score of 0 gives a
        // sword of 2.2.
        littleSlime.scoreValue = 0.2f;
        GameObject big = Make("BigGreenPiece", null, "BigGreenPiece");
        big.transform.position = new Vector3(-5, -3, 0);
        big.AddComponent<Collider2D>();
        bigSlime = big.AddComponent<BigGreenPiece>();
        bigSlime.scoreValue = 0.5f;
        // BigGreenPiece.OnEnable copies maxHealth into health each time the slime is enabled.
        bigSlime.maxHealth = 3;
        GameObject walkingTree = Make("WalkingTree", null, "Tree");
        walkingTree.transform.position = new Vector3(0, 6, 0);
        walkingTree.AddComponent<Rigidbody2D>();
        walkingTree.AddComponent<Collider2D>();
        tree = walkingTree.AddComponent<WalkingTree>();
        tree.maxHealth = 2;
        tree.pushSpeed = 3;
        tree.scoreValue = 1;

        Transform skinList = Make("SkinList", null, isUI: true).transform;
        jazzCard = MakeCard("jazz", skinList);
        jazzCard.isDefaultSkin = true;
        killCard = MakeCard("samurai", skinList);
        // TrySkinGameStarter copies this card's skinColor and swordSprite onto the player. They
        // are assigned after MakeCard, so they replace its blank default.
        killCard.killProgressCount = 5;
        killCard.skinColor = new Color(0.5f, 0, 0.5f);
        killCard.swordSprite = new Sprite { name = "samuraiSword" };
        facebookCard = MakeCard("monk", skinList);
        facebookCard.isLikeFacebookSkin = true;
        adCard = MakeCard("ronin", skinList);
        adCard.isWatchAdSkin = true;
        // This matches the per-skin reward count that HandleRewardedAdShow needs before it unlocks
        // the card.
        adCard.adWatchCount = 2;
        halloweenCard = MakeCard("pumpkin", skinList);
        halloweenCard.isHalloweenEventSkin = true;
        halloweenCard.collectCandyProgressCount = 100;
        // The list order is the print order. OpenSocialPage unlocks only the first card that
        // matches a route flag.
        gameManager.skinsList = new List<SkinController> { jazzCard, killCard, facebookCard, adCard, halloweenCard };

        GameObject trySkinPanel = Make("TrySkinPanel", null, isUI: true);
        // Taken out of roots, the panel stays inactive until GameManager.OpenTrySkinPanel shows
        // it. TrySkinGameStarter hides it again, which ends the driver's spinner wait.
        roots.Remove(trySkinPanel);
        SkeletonGraphic ball = trySkinPanel.AddComponent<SkeletonGraphic>();
        trySkin = trySkinPanel.AddComponent<TrySkin>();
        trySkin.ballAnim = ball;
        gameManager.trySkinPanel = trySkinPanel;

        GameObject ui = Make("TutorialAndInput", null, isUI: true);
        tutorial = ui.AddComponent<Tutorial>();
        tutorial.description = Make("Description", ui.transform, isUI: true).AddComponent<Text>();
        tutorial.attackText = "Swing your sword at other ninjas!";
        tutorial.blinkText = "Tap blink to dash away!";
        holdButton = Make("HoldButton", ui.transform, isUI: true).AddComponent<UIButtonInputer>();
    }

    /// <summary>A ninja with its body, sword holder and sword, so the Ninja is three parents up from the
    /// Sword, and a hit collider tagged "Ninja" on a child.</summary>
    Ninja MakeNinja(string name, Vector3 position, out Collider2D hitBox)
    {
        // The root is tagged Ninja and carries the Rigidbody2D.
        GameObject root = Make(name, null, "Ninja");
        root.transform.position = position;
        root.AddComponent<Rigidbody2D>();
        Ninja ninja = root.AddComponent<Ninja>();
        ninja.body = Make("Body", root.transform).transform;
        GameObject sword = Make("Sword", Make("SwordHolder", ninja.body).transform);
        sword.AddComponent<SpriteRenderer>().sprite = blank;
        // The sword's collider is the one passed to Touch for cuts. Ninja.OnEnable enables it
        // again on every new life.
        ninja.swordCollider = sword.AddComponent<Collider2D>();
        sword.AddComponent<Sword>();
        ninja.sword = sword.transform;
        // The body contact uses its own child collider, separate from the sword's, so contacts
        // with the sword and with the body arrive on different objects.
        hitBox = Make("HitBox", root.transform, "Ninja").AddComponent<Collider2D>();
        ninja.movementSpeed = 5;
        ninja.initialBlinkTimer = 3;
        ninja.color = new Color(0, 1, 1);
        ninja.piecesOnDeath = 6;
        ninja.pieceSpeed = 4;
        ninja.respawnDelay = 2;
        return ninja;
    }

    /// <summary>A skin card with every panel, button, text and skeleton that SkinController reads.</summary>
    SkinController MakeCard(string skinName, Transform list)
    {
        GameObject card = Make(skinName, list, isUI: true);
        SkinController skin = card.AddComponent<SkinController>();
        skin.skinName = skinName;
        // Every card starts locked; Build chooses the default and the unlock routes afterwards.
        skin.isLocked = true;
        skin.lockedPanel = Make("LockedPanel", card.transform, isUI: true);
        skin.equipButton = Make("EquipButton", card.transform, isUI: true);
        skin.equippedArea = Make("EquippedArea", card.transform, isUI: true);
        skin.equippedTextImage = Make("EquippedText", card.transform, isUI: true);
        // The progress panel, the route buttons and the event lock are children of lockedPanel, so
        // they are only visible while it is.
        Transform locked = skin.lockedPanel.transform;
        skin.progressPanel = Make("ProgressPanel", locked, isUI: true);
        skin.progressBackground = Make("ProgressBackground", skin.progressPanel.transform, isUI: true);
        skin.progressText = Make("ProgressText", skin.progressPanel.transform, isUI: true).AddComponent<Text>();
        skin.facebookButton = Make("FacebookButton", locked, isUI: true);
        skin.twitterButton = Make("TwitterButton", locked, isUI: true);
        skin.youtubeButton = Make("YoutubeButton", locked, isUI: true);
        skin.instagramButton = Make("InstagramButton", locked, isUI: true);
        skin.adWatchButton = Make("AdWatchButton", locked, isUI: true);
        // Each route button starts hidden.
        foreach (GameObject route in new[] { skin.facebookButton, skin.twitterButton, skin.youtubeButton, skin.instagramButton, skin.adWatchButton })
        {
            route.SetActive(false);
        }
        skin.chooseColorPanel = Make("ChooseColorPanel", card.transform, isUI: true);
        skin.eventLockDescription = Make("EventLockDescription", locked, isUI: true);
        skin.eventLockDescription.SetActive(false);
        skin.tryButton = Make("TryButton", card.transform, isUI: true);
        Button tryButton = skin.tryButton.AddComponent<Button>();
        // The Button's image is the Image on the same object.
        tryButton.image = skin.tryButton.AddComponent<Image>();
        skin.bodyImage = Make("BodyImage", card.transform, isUI: true);
        skin.bodyAnimation = skin.bodyImage.AddComponent<SkeletonGraphic>();
        skin.bodyAnimation.slotNames.AddRange(SlotNames);
        skin.jazzHand = Make("Hand", skin.bodyImage.transform, isUI: true).AddComponent<Image>();
        skin.jazzSwordTilt = Make("SwordTilt", skin.bodyImage.transform, isUI: true).AddComponent<Image>();
        skin.swordSprite = blank;
        return skin;
    }
}
