using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The two scenes as the editor's scene files would hold them: blank objects named after the
/// fields that hold them, the prefabs, and the buttons with the calls the editor wires to them.
/// </summary>
public static partial class Host
{
    /// <summary>Build index 0: the menu.</summary>
    static void MenuScene()
    {
        GameObject canvas = Obj("Canvas");
        MainMenuScript menu = Add<MainMenuScript>(Obj("MainMenu"));
        Add<AudioSource>(menu.gameObject);
        LoadScenesScript loader = Add<LoadScenesScript>(Obj("LoadScenes"));
        Add<AudioSource>(loader.gameObject);
        LevelSelectionScript levels = Add<LevelSelectionScript>(Obj("LevelSelection"));
        NewBehaviourScript purchaser = Add<NewBehaviourScript>(Obj("Purchaser"));
        Add<S_Ads>(Obj("Ads")).rewardedAdUnitId = "menu-rewarded";

        GameObject noVideo = Obj("NoVideoDialog", canvas, false);
        Label("NoVideoText", noVideo, "No video available right now");
        Btn("NoVideoOK", noVideo, Show(noVideo, false));

        GameObject page1 = Obj("Page1", canvas);
        GameObject modes = Obj("ModeSelection", canvas, false);
        GameObject players = Obj("PlayerSelection", canvas, false);
        GameObject levelPanel = Obj("LevelSelectionPanel", canvas, false);
        GameObject easyHard = Obj("EasyHard", canvas, false);
        GameObject loading = Obj("Loading", canvas, false);
        GameObject exit = Obj("ExitDialog", canvas, false);
        GameObject rateUs = Obj("RateUsDialog", canvas, false);

        Btn("Play", page1, Call(menu, "ModeSelectionEnable"));
        Btn("Exit", page1, Call(menu, "ExitEnable"));
        Btn("RateUs", page1, Call(menu, "RateUsDialogueEnable"));
        menu.RemoveAdButton = purchaser.RemoveAd_Button = Btn("RemoveAds", page1, Call(purchaser, "OnPurchase", "removead"));
        menu.RemoveAdButton.SetActive(false);
        purchaser.UnlockLevels_Button = Btn("UnlockAll", page1, Call(purchaser, "OnPurchase", "unlockall"));

        Btn("ArcadeMode", modes, Call(menu, "ArcadeModeButton"));
        Btn("TimerMode", modes, Call(menu, "TimerModeButton"));
        Btn("TimerModeLoading", modes, Call(loader, "LoadingScreenONTimer"));
        Btn("Career", modes, Call(menu, "PlayButtonClickSound"), Show(modes, false), Show(players, true));
        Btn("ModesBack", modes, Call(menu, "ModeSelectionDisable"));

        loader.usernameInput = Add<InputField>(Obj("NameInput", players));
        loader.countryText = Label("countryText", players, "PAKISTAN");
        foreach (string country in new[] { "PAK", "ENG", "India", "WI", "Bangla", "AUS" })
            Btn("Select" + country, players, Call(loader, "Select" + country), Call(menu, "PlayButtonClickSound"));
        loader.PakBig = Obj("PakBig", players);
        loader.EngBig = Obj("EngBig", players, false);
        loader.IndiaBig = Obj("IndiaBig", players, false);
        loader.WIBig = Obj("WIBig", players, false);
        loader.BanglaBig = Obj("BanglaBig", players, false);
        loader.AusBig = Obj("AusBig", players, false);
        Btn("Next", players, Call(loader, "CountrySelectNext"), Show(players, false), Show(levelPanel, true));

        loader.LevelSelectionPanel = levelPanel;
        loader.usernameLevelSelection = Label("usernameLevelSelection", levelPanel);
        menu.LevelsArray = new GameObject[11];
        for (int i = 1; i <= 11; i++)
        {
            GameObject level = i <= 10 ? Btn("Level" + i, levelPanel, Call(levels, "Level" + i), Call(menu, "PlayButtonClickSound")) : levelPanel;
            GameObject levelLock = menu.LevelsArray[i - 1] = Obj("Lock" + i, level);
            Obj("Padlock", levelLock);
            GameObject watch = Btn("WatchVideo", levelLock);
            S_Rewardedvideo video = Add<S_Rewardedvideo>(watch);
            video.NovideoAvlaible_Dialog = noVideo;
            watch.GetComponent<Button>().onClick.AddListener(Call(video, "ShowRewardedVideo", "LevelUn"));
        }
        Btn("LevelsBack", levelPanel, Show(levelPanel, false), Show(players, true));

        levels.easyHardPanel = easyHard;
        Btn("Easy", easyHard, Call(levels, "EasyButtonClicked"));
        Btn("Hard", easyHard, Call(levels, "HardButtonClicked"));
        Btn("EasyHardClose", easyHard, Show(easyHard, false));

        levels.loadingScreenDialogue = loader.loadingScreenDialogue = loading;
        levels.loadingBar = loader.loadingBar = Add<Slider>(Obj("loadingBar", loading));
        loader.lsScript = levels;

        menu.ExitDialogueBox = exit;
        Btn("ExitYes", exit, Call(menu, "ExitYesButton"));
        Btn("ExitNo", exit, Call(menu, "ExitDisable"));
        menu.RateUsDialogueBox = rateUs;
        Label("RateUsText", rateUs, "Enjoying the game? Rate us!");
        Btn("RateUsClose", rateUs, Call(menu, "RateUsDialogueDisable"));

        menu.Page1GO = page1;
        menu.ModeSelectionGO = modes;
        menu.playerSelectionScreen = players;
        menu.menuLight = Obj("menuLight", null, false);
        Fill(menu, canvas);
        Fill(loader, canvas);
    }

    /// <summary>Build index 1: the batting ground, with the cricket parts and the older swing-and-hit parts.</summary>
    static void GroundScene()
    {
        GameObject canvas = Obj("Canvas");
        GameObject hud = Obj("HUD", canvas);
        GOBallOne game = Add<GOBallOne>(At("GOBallOne", 0, 1, 20));
        Add<AudioSource>(game.gameObject);
        LevelManager manager = Add<LevelManager>(Obj("LevelManager"));
        LoadScenesScript loader = Add<LoadScenesScript>(Obj("LoadScenes"));
        Add<AudioSource>(loader.gameObject);
        LevelSelectionScript levels = Add<LevelSelectionScript>(Obj("LevelSelection"));
        GameManager sounds = Add<GameManager>(Obj("GameManager"));
        Add<AudioSource>(sounds.gameObject);
        Add<S_Ads>(Obj("Ads")).rewardedAdUnitId = "ground-rewarded";

        // the batsman, his bat and the ball
        GameObject batsman = At("Batsman", 0, 0, 0);
        Add<Player>(batsman);
        Add<Animator>(batsman);
        GameObject bat = At("Bat", 0, 1, 0.5f, null);
        bat.tag = "BatTag";
        Add<TagChanger>(bat);
        manager.batCollider = Add<BoxCollider>(bat);
        manager.batCollider.enabled = false;
        GameObject ball = Obj("Ball", null, true, "HardBall");
        Add<HardBall>(ball);
        Add<BallScript>(ball);
        Add<Rigidbody>(ball);
        Add<SphereCollider>(ball);
        Add<TrailRenderer>(ball);
        game.Ball = Engine.Prefab(ball);
        GameObject wicket = Obj("Wicket");
        Add<WicketHit>(wicket);
        Add<BoxCollider>(wicket);
        foreach (string part in new[] { "Stump1", "Stump2", "Stump3", "Bails" })
            Add<Rigidbody>(Obj(part, wicket)).isKinematic = true;
        manager.wicketPrefab = Engine.Prefab(wicket);
        manager.wicketPosition = At("wicketPosition", 0, 0, -1);
        Add<BoxCollider>(Obj("LateShot", null, true, "LateShot"));
        game.ValidZoneObj = Add<ValidHitZoneScript>(At("ValidHitZone", 0, 1, 3));
        Add<BoxCollider>(game.ValidZoneObj.gameObject);
        Add<BoxCollider>(Add<LessBounce>(Obj("Ground")).gameObject);
        Add<BoxCollider>(Add<SizeIncreaser>(Obj("SizeZone")).gameObject);
        manager.playerBoundryRight = At("playerBoundryRight", 0, 0, -1.5f).transform;
        manager.playerBoundryLeft = At("playerBoundryLeft", 0, 0, 1.5f).transform;
        manager.playerSpeed = 2;
        manager.disableBatColliderTime = 1;
        manager.goBallOne = game;
        manager.playerMaterials = new[] { new Material { name = "PadMaterial1" }, new Material { name = "PadMaterial2" } };
        manager.playerPadTex = new Texture[6];
        string[] countries = { "PAK", "ENG", "IND", "WI", "BAN", "AUS" };
        for (int i = 0; i < 6; i++) manager.playerPadTex[i] = new Texture { name = "Pad" + countries[i] };

        // the bowling
        game.ParentPos = At("BallRelease", 0, 1, 20).transform;
        game.ballTargets = new GameObject[5];
        game.ballTargetCircles = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            game.ballTargets[i] = At("BallTarget" + (i + 1), 0, 0.5f + 0.2f * i, -0.6f + 0.3f * i);
            game.ballTargetCircles[i] = Obj("TargetCircle" + (i + 1), null, false);
        }
        game.selectedBallForce = new float[] { 15, 15, 15, 15, 15 };
        game.remarkTextValue = new[] { "Well played!", "Great batting!", "Superb timing!", "What a knock!" };
        GameObject leftCloth = Obj("leftCloth"), rightCloth = Obj("rightCloth");
        Add<Cloth>(leftCloth);
        Add<Cloth>(rightCloth);
        game.leftCloth = leftCloth;
        game.rightCloth = rightCloth;

        // the HUD and the shot buttons
        manager.levelText = Label("levelText", hud);
        game.countryName = Label("countryName", hud);
        game.remainingBallsText = Label("remainingBallsText", hud);
        manager.recommendedShotText = Label("recommendedShotText", hud);
        manager.readyGoBall = Label("readyGoBall", hud);
        Btn("Pause", hud, Call(loader, "PauseButtonOn"));
        foreach (string shot in new[] { "cutshot", "drive", "defense", "sweep", "hook" })
            typeof(LevelManager).GetField(shot).SetValue(manager, Btn(char.ToUpper(shot[0]) + shot.Substring(1), hud).GetComponent<Button>());
        manager.easyModeButton = Btn("Easy", hud).GetComponent<Button>();
        GameObject marker = Obj("TimingMarker", canvas, false);
        manager.sliderHookImage = Add<Image>(marker);
        manager.slider = Add<Slider>(Obj("TimingSlider", marker));

        // the small objective panels
        GameObject small = Obj("SmallObjective", canvas), smallTwo = Obj("SmallObjectiveTwo", canvas);
        game.objSmallOne = Label("objSmallOne", small, "Objective");
        game.objSmallTwo = Label("objSmallTwo", smallTwo, "Objective");
        manager.shots1 = new Text[5];
        manager.shots2 = new Text[5];
        string[] kinds = { "sweep", "drive", "hook", "defense", "cutshot" };
        for (int i = 0; i < 5; i++)
        {
            typeof(LevelManager).GetField(kinds[i] + "Text").SetValue(manager, manager.shots1[i] = Label(kinds[i] + "Text", small));
            typeof(LevelManager).GetField(kinds[i] + "Text2").SetValue(manager, manager.shots2[i] = Label(kinds[i] + "Text2", smallTwo));
        }

        // the dialogs
        GameObject objective = game.ObjectiveDialogueBox = Obj("ObjectiveDialog", canvas, false);
        game.objectiveText = Label("objectiveText", objective);
        Btn("OK", objective, Call(loader, "ReturnTimeScaleandStartShoot"), Show(objective, false));
        GameObject pause = loader.PauseDialogue = Obj("PauseDialog", canvas, false);
        Btn("Resume", pause, Call(loader, "PauseButtonOFF"));
        Btn("Restart", pause, Call(loader, "RestartLevel"));
        Btn("Home", pause, Call(loader, "HomeButton"));
        GameObject complete = game.LevelCompleteDialogueBox = Obj("LevelCompleteDialog", canvas, false);
        game.remarksText = Label("remarksText", complete);
        Btn("NextLevel", complete, Call(loader, "NextLevel"));
        Btn("Restart", complete, Call(loader, "RestartLevel"));
        Btn("Home", complete, Call(loader, "homeCALL"));
        GameObject failed = game.LevelFailedDialogueBox = Obj("LevelFailedDialog", canvas, false);
        Label("FailedText", failed, "Level failed");
        Btn("Restart", failed, Call(loader, "RestartLevel"));
        Btn("Home", failed, Call(loader, "homeCALL"));
        GameObject noVideo = Obj("NoVideoDialog", canvas, false);
        Label("NoVideoText", noVideo, "No video available right now");
        Btn("NoVideoOK", noVideo, Show(noVideo, false));
        GameObject revive = game.reviveDialog = Obj("ReviveDialog", canvas, false);
        Label("ReviveText", revive, "Watch a video to revive?");
        LoseToRevive countdown = Add<LoseToRevive>(revive);
        countdown.goBallOne = game;
        countdown.fillBar = Add<Image>(Obj("ReviveBar", revive));
        Add<Animator>(countdown.fillBar.gameObject);
        GameObject reviveVideo = Btn("WatchVideo", revive, Call(countdown, "RewardButtonPressed"));
        S_Rewardedvideo video = Add<S_Rewardedvideo>(reviveVideo);
        video.NovideoAvlaible_Dialog = noVideo;
        reviveVideo.GetComponent<Button>().onClick.AddListener(Call(video, "ShowRewardedVideo", "ReviveLevel"));
        GameObject loading = levels.loadingScreenDialogue = loader.loadingScreenDialogue = Obj("Loading", canvas, false);
        levels.loadingBar = loader.loadingBar = Add<Slider>(Obj("loadingBar", loading));
        loader.lsScript = levels;

        // the older swing-and-hit parts
        GameObject swingBat = Obj("SwingBat");
        BatScript batScript = Add<BatScript>(swingBat);
        Add<AudioSource>(swingBat);
        Add<BoxCollider>(swingBat);
        GameObject hitter = Obj("SwingBatsman");
        BatsManHit batsManHit = Add<BatsManHit>(hitter);
        Add<Animator>(hitter);
        Add<AudioSource>(hitter);
        batsManHit.BatGameObject = swingBat;
        Add<SphereCollider>(Add<Rigidbody>(Obj("SwingBall", null, true, "Ball")).gameObject);
        GameObject hitParent = At("HitBallPositionParent", 0, 1, 0);
        HitPositionScript hitPosition = Add<HitPositionScript>(hitParent);
        hitPosition.HitposParent = batScript.HitBallPositionParent = hitParent.transform;
        GameObject flying = Obj("FlyingBall");
        GameObject flyingBody = Obj("FlyingBallBody", flying);
        Add<Rigidbody>(flyingBody);
        Add<Ball2MoveCamera>(At("BallCamera", 0, 2, -3, flying)).Player = flyingBody;
        hitPosition.BallPrefab = Engine.Prefab(flying);
        batScript.SlowFrontPos = At("SlowFrontPos", 0, 0, -40);
        batScript.HomeRunPos = At("HomeRunPos", 0, 30, -120);
        batScript.LeftHitPos = At("LeftHitPos", -30, 0, -40);
        batScript.RightHitPos = At("RightHitPos", 30, 0, -40);
        batScript.LeftHomeRunPos = At("LeftHomeRunPos", -60, 30, -100);
        batScript.RightHomeRunPos = At("RightHomeRunPos", 60, 30, -100);
        batScript.LeftFoulPos = At("LeftFoulPos", -40, 0, 10);
        batScript.RightFoulPos = At("RightFoulPos", 40, 0, 10);
        batScript.DisplayScoreText = Label("DisplayScoreText", hud);
        batScript.TimeScore = Label("TimeScore", hud);
        GameObject homeRun = batScript.HomeRunFrame = game.HomeRunFrame = Obj("HomeRunFrame", canvas, false);
        Label("HomeRunText", homeRun, "HOME RUN!");
        Add<framefalse>(homeRun);
        GameObject foul = batScript.FOULframe = Obj("FoulFrame", canvas, false);
        Label("FoulText", foul, "FOUL");
        Add<framefalse>(foul);
        game.MyHitButton = Btn("HIT", hud, Call(batsManHit, "HitTrigger"));
        game.ArcadeBar = Obj("ArcadeBar", canvas, false);
        game.timeBar = Obj("TimeBar", canvas, false);
        game.BatOBJ = batScript;
        game.BatsManOBJ = batsManHit;

        GameObject bowler = Obj("Bowler");
        ThrowBallScript thrower = Add<ThrowBallScript>(bowler);
        Add<Animator>(bowler);
        thrower.BATSMAN = batsman.transform;
        game.ThrowBallOBJ = thrower;

        GameObject cheer = batScript.CheerCamera = Obj("CheerCamera", null, false);
        CheerCameraScript cheerCamera = Add<CheerCameraScript>(cheer);
        Add<AudioSource>(cheer);
        cheerCamera.HitButton = game.MyHitButton;
        cheerCamera.ArcadeGamePlayBar = game.ArcadeBar;
        cheerCamera.TimeBar = game.timeBar;
        cheerCamera.mainCamera = Obj("MainCamera", null, false);
        game.CheerCamObj = cheerCamera;
        girl1Script dancers = Add<girl1Script>(Obj("Dancers"));
        for (int i = 1; i <= 3; i++)
        {
            GameObject girl = At("Girl" + i, i * 2, 0, -10);
            typeof(girl1Script).GetField("Girl" + i).SetValue(dancers, girl);
            typeof(girl1Script).GetField("CubePosi" + i).SetValue(dancers, At("CubePosi" + i, i * 2, 0, -12).transform);
            typeof(BatScript).GetField("AnimGirl" + i).SetValue(batScript, Add<Animator>(girl));
        }
        batScript.CheerGirlLeaderCUBE = At("CheerGirlLeaderCUBE", 4, 1, -12).transform;
        Add<play2ndAnim>(Obj("TapAnim")).tappywappy = Obj("tappywappy", null, false);

        // scenery and cameras
        GameObject machine = At("BallingMachine", 0, 1, 22);
        manager.ballingMachine = machine.transform;
        Add<LookAtScript>(At("MachineWatcher", 5, 2, 5)).ballingMachine = machine.transform;
        LookAtTarget follower = Add<LookAtTarget>(At("CrowdCamera", -10, 5, 0));
        typeof(LookAtTarget).GetField("_target", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(follower, batsman.transform);
        Add<MouseMove>(At("Spectator", 0, 3, -5));
        Add<Rotator>(Obj("Fan"));

        Fill(game, hud);
        Fill(manager, hud);
        Fill(loader, null);
        Fill(batScript, hud);
        Fill(batsManHit, hud);
        Fill(cheerCamera, hud);
        Fill(thrower, hud);
        Fill(sounds, hud);
    }
}
