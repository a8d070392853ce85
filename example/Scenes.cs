/*
 * The scenes, built in code when each loads (the Unity scenes are not part of the scripts): the
 * objects the scripts use, their serialized fields, names, tags and prefabs, as the scripts look
 * them up. Scenes that hold none of this code load empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Video;

public static class Scenes
{
    /// <summary>
    /// The eleven dress-up categories, in a fixed order: the index of a name is the code its menu
    /// button gets, the row of gear prefabs its dressers get, and the first word of each "NAME
    /// Dresser" object, which UiEventResponder.PerformDressUpButtonsAnimations matches against the
    /// clicked name.
    /// </summary>
    static readonly string[] Categories = { "Headgears", "Hairs", "Faces", "Chests", "Shirts", "Gloves", "Belts", "Pants", "Boots", "Skin", "Capes" };

    /// <summary>
    /// Called by Host's sceneLoaded handler with the loaded scene's name; once it returns, Host
    /// records a description of every built object as the baseline that later reports compare
    /// against.
    /// </summary>
    public static void Build(string scene)
    {
        switch (scene)
        {
            case "Splash": Splash(); break;
            case "Loading": Loading(); break;
            case "MainScene": MainScene(); break;
            case "TapSuperHero": TapSuperHero(); break;
            case "FlyingHero": FlyingHero(); break;
            case "Puzzle": Puzzle(); break;
            // Any other scene name builds nothing, so Host has nothing new to report for it.
            default: Console.WriteLine("The scene " + scene + " holds none of this game's code: it is empty here."); break;
        }
    }

    /// <summary>
    /// Every scene object is made here: it is parented first, so x and y are local to the parent;
    /// then shown or hidden; then added to Host.built, which is what Host.Report walks.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        // A parent kept hidden also hides the children, even though each child stays activeSelf
        // true, which is the flag Host.Describe prints.
        go.transform.SetParent(parent == null ? null : parent.transform);
        go.transform.localPosition = new Vector3(x, y, 0);
        go.SetActive(active);
        Host.built.Add(go);
        return go;
    }

    /// <summary>
    /// Prefabs are never added to Host.built, so they and their components never show up in the
    /// printed changes.
    /// </summary>
    static GameObject Prefab(string name, params Type[] components)
    {
        var go = new GameObject(name);
        foreach (Type type in components)
            typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null);
        return go.AsPrefab();
    }

    static Text Label(string name, GameObject parent = null, bool active = true)
    {
        return Obj(name, parent, active).AddComponent<Text>();
    }

    static Image Picture(string name, GameObject parent = null)
    {
        return Obj(name, parent).AddComponent<Image>();
    }

    /// <summary>
    /// Listeners are added in the order given, and Host.Click runs onClick only while the Button is
    /// enabled, so a multi-step button does its steps in that order.
    /// </summary>
    static GameObject UiButton(string name, GameObject parent, params UnityAction[] calls)
    {
        GameObject go = Obj(name, parent);
        Button button = go.AddComponent<Button>();
        foreach (UnityAction call in calls)
            button.onClick.AddListener(call);
        return go;
    }

    /// <summary>
    /// The BoxCollider2D is what Host.Click needs before it sends OnMouseDown and OnClick, and it
    /// is what SetPurchasePanel turns off to block menu buttons.
    /// </summary>
    static GameObject Clickable(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = Obj(name, parent, active);
        go.AddComponent<BoxCollider2D>();
        return go;
    }

    static void MainCamera()
    {
        GameObject camera = Obj("Main Camera");
        // The tag lets Camera.main find this camera; UiEventResponder.MoveCam slides it by pages
        // times PageWidth.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
    }

    /// <summary>What MainScene makes once and keeps across loads (DontDestroyOnLoad); a scene started
    /// directly has it too, as for a player who came from the menu.</summary>
    static void KeptAcrossLoads()
    {
        // The pair is built only while AdManager.AdController is null; when it holds a value, this
        // method makes nothing.
        if (AdManager.AdController == null)
        {
            Obj("SaveAdsPrefs").AddComponent<SaveAdsPrefs>();
            Obj("AdManager").AddComponent<AdManager>();
        }
    }

    static void Splash()
    {
        GameObject video = Obj("SplashVideo");
        video.AddComponent<VideoPlayer>().clip = new VideoClip { length = 3 };
        video.AddComponent<SplashDisp>();
    }

    static void Loading()
    {
        // Built hidden and passed to LoadScene, so it stays out of view until that component shows
        // it.
        GameObject noInternet = Obj("NoInternet", active: false);
        Obj("Loading").AddComponent<LoadScene>().Set("NoInternet", noInternet);
    }

    static void MainScene()
    {
        MainCamera();
        Obj("EventSystem").AddComponent<EventSystem>();
        KeptAcrossLoads();
        // UiEventResponder.Start finds this object by the name "Text" and writes the saved coin
        // count into it, so the name must match exactly.
        Label("Text");
        GameObject feature = Clickable("FeatureApp");
        feature.AddComponent<SpriteRenderer>();
        feature.AddComponent<FeatureApp>().Set("FeatText", Obj("FeatText", active: false)).Set("GameID", "15");
        GameObject loader = Obj("Loader");
        loader.AddComponent<RotatorScript>();
        Obj("HideLoader").AddComponent<HideLoader>().loader = loader;
        Obj("Title", y: 424).AddComponent<TakeDown>();
        Obj("LannerelGUI").AddComponent<LannerelGUI>();

        // Menu buttons are parented here unless another parent is given, and this object later
        // carries the UiEventResponder and EventsTransaltor.
        GameObject menu = Obj("Menu");
        // Every button made by MenuButton is collected here, so each entry has a BoxCollider2D for
        // SetPurchasePanel to turn off.
        var buttons = new List<GameObject>();
        GameObject MenuButton(string name, int code = 0, GameObject parent = null)
        {
            GameObject go = Clickable(name, parent ?? menu);
            go.AddComponent<GUIButtonHandler>().Set("TypeDef", code);
            buttons.Add(go);
            return go;
        }
        foreach (string name in new[] { "MiniGames", "GamesBackBtn", "Achievements", "AchvmntBackBtn", "Create", "TypeBack", "SuperHqButtonSprite", "SuperHqBack", "MoreGames", "MaleHuman", "FemaleHuman", "MaleAlien", "FemaleAlien", "DressUpBackBtn", "WatchAD", "Super tap mgame", "Super Jumper mgame", "Pixel Hero mgame", "Flying Superheroes mgame" })
            MenuButton(name);
        // Category buttons get their index as their code, for example "Skin" gets 9.
        for (int i = 0; i < Categories.Length; i++)
            MenuButton(Categories[i], i);
        // Codes: 1000 and 5000 are coin prices; smaller ones store products ("iap" + code).
        var locks = new[] { MenuButton("MaleAlienLock", 3), MenuButton("FemaleAlienLock", 3), MenuButton("Locker1", 1000), MenuButton("Locker2", 5000), MenuButton("Locker3", 4) };
        // SetPurchasePanel turns code 2 into the product string "iap2"; the lock codes work the
        // same way, so 3 becomes "iap3" while 1000 stays "1000".
        MenuButton("RemoveAds", 2);
        // The post-increment gives "1000Coins" code 9 and each later pack the next code, up to 13
        // for "20000Coins".
        int pack = 9;
        foreach (string name in new[] { "1000Coins", "2500Coins", "5000Coins", "9000Coins", "20000Coins" })
            MenuButton(name, pack++);

        // With the default PageWidth of 20, MoveCam(4) moves a camera starting at x 0 to x 80,
        // where this headquarters sits; its five places are at local x 3 to 15.
        GameObject hq = Obj("SuperHQ", x: 80);
        SpriteRenderer[] places = Enumerable.Range(1, 5).Select(i => Obj("Place" + i, hq, x: 3 * i).AddComponent<SpriteRenderer>()).ToArray();
        CharacterLoader characterLoader = hq.AddComponent<CharacterLoader>().Set("CharacterSpawnPlace", places);
        // DisplaySuperHero fills this renderer with the sprite CharacterLoader returns for a slot
        // code.
        SpriteRenderer display = Obj("SuperHeroDisplay", hq).AddComponent<SpriteRenderer>();
        // Both button names are used five times, with codes 1 to 5, the same slots whose image
        // files CheckCharacterStack checks; a click line picks one of them by its N.
        for (int i = 1; i <= 5; i++)
        {
            MenuButton("ItemBorderSqh", i);
            MenuButton("delete", i);
        }
        // The DeleteConfirmation sits on the hidden panel itself, so DeleteHeroRecordConfirmation
        // shows the panel by activating that component's object; Yes and No can only be clicked
        // after that, since Host.Click only searches active objects.
        GameObject deletePanel = Obj("DeletePanel", active: false);
        DeleteConfirmation deleter = deletePanel.AddComponent<DeleteConfirmation>().Set("charachter", characterLoader).Set("DeleteConfirmPanel", deletePanel);
        UiButton("Yes", deletePanel, deleter.DeleteHeroRecord);
        UiButton("No", deletePanel, () => deletePanel.SetActive(false));

        // The image camera starts hidden; each character's save button is given its Camera
        // component.
        GameObject imagerCam = Obj("ImagerCam", active: false);
        imagerCam.AddComponent<Camera>();
        imagerCam.AddComponent<CharacterImageSaver>();
        // Eleven rows of three prefabs, for example "HairsGear2", where row c goes to the dresser
        // of category c.
        GameObject[][] gear = Categories.Select(c => Enumerable.Range(1, 3).Select(i => Prefab(c + "Gear" + i, typeof(SpriteRenderer))).ToArray()).ToArray();
        // This order gives the Characters indices UiEventResponder expects, so
        // SetActiveCharacter(2) shows only "MaleAlienCharacter".
        string[] types = { "Male", "Female", "MaleAlien", "FemaleAlien" };
        GameObject[] characters = types.Select(type =>
        {
            // All four characters start hidden at x 40, so item names repeated across them resolve
            // only inside the one SetActiveCharacter has shown.
            GameObject character = Obj(type + "Character", menu, false, 40);
            GameObject body = Obj("Body", character);
            for (int c = 0; c < Categories.Length; c++)
            {
                // Naming the dresser "Hairs Dresser" makes its first word "Hairs", which the
                // clicked category name must contain; the row is found below it with
                // GetComponentInChildren.
                GameObject dresser = Obj(Categories[c] + " Dresser", character);
                dresser.AddComponent<DresserCore>().Set("DisplayLocation", body.transform).Set("TypeName", Categories[c]).Set("GearItems", gear[c]);
                GameObject row = Obj(Categories[c] + " Row", dresser);
                row.AddComponent<AnimateDressUpItems>();
                for (int i = 0; i < 3; i++)
                {
                    // Items are named like "Hairs1" to "Hairs3" and carry codes 0 to 2, one for
                    // each of the three gear prefabs of that category.
                    GameObject item = Clickable(Categories[c] + (i + 1), row);
                    item.AddComponent<Animator>();
                    item.AddComponent<DresserItemEventHandler>().Set("DressItemCode", i);
                }
            }
            // Each save button is also a menu button with code 0, and its HeroDataSaver gets the
            // character's transform as the parent of the dresses to save.
            MenuButton(type + "Save", 0, character).AddComponent<HeroDataSaver>()
                .Set("DressesParent", character.transform).Set("ImagerCam", imagerCam.GetComponent<Camera>()).Set("ConvertLoader", characterLoader);
            return character;
        }).ToArray();

        GameObject purchasePanel = Obj("PurchasePanel", active: false);
        UnlockScript unlockScript = purchasePanel.AddComponent<UnlockScript>();
        Label("PurchaseText", purchasePanel).text = "Unlock this item?";
        GameObject confirm = Obj("PurchaseConfirm", purchasePanel);
        // ToArray takes a copy of the list at this point; no MenuButton call comes later, so this
        // array and the one given to UiEventResponder hold the same buttons.
        PurchaseConfirm purchaseConfirm = confirm.AddComponent<PurchaseConfirm>().Set("Buttons", buttons.ToArray());
        UiButton("Buy", confirm, purchaseConfirm.MakePurchase);
        UiButton("Close", confirm, purchaseConfirm.ClosePanel);
        // The five lock buttons made above are passed on here in this order: two alien locks, two
        // coin lockers, then Locker3.
        Obj("UnlockManager").AddComponent<UnlockManager>().Set("Locks", locks);

        menu.AddComponent<UiEventResponder>().Set("Characters", characters).Set("StackFullNotice", Obj("SlotsFullNotice", active: false))
            .Set("DeleteConfirmPanel", deleter).Set("Loader", characterLoader).Set("SuperHeroDisplay", display)
            .Set("PurchasePanel", unlockScript).Set("Buttons", buttons.ToArray());
        // This must come after the line above, because GetComponent has to find the
        // UiEventResponder already added.
        menu.AddComponent<EventsTransaltor>().Set("UiEventResponderScript", menu.GetComponent<UiEventResponder>());
    }

    /// <summary>
    /// The tap game's objects are assigned straight into GameManager's public fields; pictures and
    /// labels start shown, and the panels start hidden.
    /// </summary>
    static void TapSuperHero()
    {
        MainCamera();
        GameObject managers = Obj("GameManager");
        GameManager gm = managers.AddComponent<GameManager>();
        managers.AddComponent<GameStateManager>().text = Label("FirstRunText");
        gm.BG = Picture("BG");
        gm.Enemy = Picture("Enemy").gameObject;
        gm.currentEnemyImage = Picture("CurrentEnemy");
        gm.currentBG = Picture("CurrentBG");
        gm.healthBar = Picture("HealthBar");
        gm.bossTimerBar = Picture("BossTimerBar");
        gm.Timer = Obj("Timer");
        gm.spikyExplosion = Prefab("SpikyExplosion");
        gm.LastHitExplosion = Prefab("LastHitExplosion");
        gm.BGChangeExplosion = Prefab("BGChangeExplosion", typeof(destroyer));
        gm.ultimateKillExplosion = Prefab("UltimateKillExplosion");
        gm.ultimateKillButton = Obj("UltimateKill");
        gm.upgradeDamageButton = Obj("UpgradeDamage");
        // UiButton has no active parameter, so the boss button is hidden on the next line after it
        // is made.
        gm.fightBossButton = UiButton("FightBoss", null, gm.FightWithBoss);
        gm.fightBossButton.SetActive(false);
        gm.bossText = Obj("BossText", active: false);
        gm.collectiveCoins = Obj("CollectiveCoins", active: false);
        gm.bossTimerGO = Obj("BossTimer", active: false);
        gm.UnityAdsPopPanel = Obj("UnityAdsPopup", active: false);
        gm.ExitPopupPanel = Obj("ExitPopup", active: false);
        gm.HP_CURRENT_LEVEL_TEXT = Label("MinionHP");
        gm.CURRENT_LEVEL_TEXT = Label("World");
        gm.coinsCollected_TEXT = Label("Coins");
        gm.TOTAL_LEVELS_TEXT = Label("Level");
        gm.UNITY_ADS_POPUP_TEXT = Label("UnityAdsPopupText", gm.UnityAdsPopPanel);
        gm.KILLSHOTS_REMAINING_TEXT = Label("KillShots");
        gm.NEXT_UPGRADE_TEXT = Label("NextUpgrade");
        // The countdown label sits under the hidden boss timer, so it stays out of view until the
        // timer object is shown.
        gm.COUNTDOWN_TIMER = Label("Countdown", gm.bossTimerGO).gameObject;
        Clickable("Back").AddComponent<TapSuperHeroGameClick>();
    }

    static void FlyingHero()
    {
        MainCamera();
        KeptAcrossLoads();
        Obj("GameManager").AddComponent<AudioSource>();
        GameObject sound = Obj("SoundManager");
        sound.AddComponent<AudioSource>();
        SoundManager soundManager = sound.AddComponent<SoundManager>();
        soundManager.Gameplayclip = new AudioClip { name = "Gameplay" };
        GameObject light = Obj("Light");
        // FadeLight is given the Light on its own object.
        light.AddComponent<FadeLight>().lightToDim = light.AddComponent<Light>();
        Obj("Cloud", y: 8).AddComponent<TranslateObject>();

        // The hero starts at y 5.57 and is tagged "Hero"; its child is tagged "HeroInner" and
        // carries the Animator and trail.
        GameObject hero = Obj("Hero", y: 5.57f);
        hero.tag = "Hero";
        hero.AddComponent<Rigidbody2D>();
        hero.AddComponent<SuperHeroController>();
        GameObject inner = Obj("HeroInner", hero);
        inner.tag = "HeroInner";
        inner.AddComponent<Animator>();
        SantaTrail trail = inner.AddComponent<SantaTrail>();
        trail.Trail = Obj("Trail", inner, false);
        trail.StartSmoke = Prefab("StartSmoke", typeof(destroyer));

        // Only the selection screen starts shown; Play, Retry and the quit buttons switch between
        // the screens.
        GameObject selection = Obj("SelectionScreen");
        GameObject gamePlay = Obj("GamePlay", active: false);
        GameObject gameOver = Obj("GameOverScreen", active: false);
        GameObject quitDialogue = Obj("QuitDialogue", active: false);
        UIController ui = Obj("UIController").AddComponent<UIController>();
        ui.Score = Label("Score", gamePlay);
        ui.Time = Label("Time", gamePlay);
        ui.HighScore = Label("HighScore", gamePlay);
        ui.Coins = Label("Coins", gamePlay);
        ui.GameOverScore = Label("GameOverScore", gameOver);
        ui.GameOverHighScore = Label("GameOverHighScore", gameOver);
        ui.GameOverCoins = Label("GameOverCoins", gameOver);
        ui.SelectScreenHighScore = Label("SelectScreenHighScore", selection);
        ui.SelectionScreenCoins = Label("SelectionScreenCoins", selection);
        ui.LoadingScreen = Obj("LoadingScreen");
        ui.SelectionScreen = selection;
        ui.QuitDialogue = quitDialogue;

        GameObject pickers = Obj("CharacterSelectionManager");
        CharacterSelectionManager environments = pickers.AddComponent<CharacterSelectionManager>();
        environments.economy = new Economy();
        // Environments 1 and 2 are free and start unlocked; 3 to 5 cost 500, 1000 and 2000 and
        // start locked. For example, i = 2 gives id 3, price 500, locked.
        int[] prices = { 0, 0, 500, 1000, 2000 };
        environments.env = Enumerable.Range(0, 5).Select(i => new Enviornments { EnviornmentId = i + 1, price = prices[i], IsUnlocked = prices[i] == 0, Background = new Sprite { name = "EnvBackground" + (i + 1) }, Character = new Sprite { name = "EnvCharacter" + (i + 1) } }).ToArray();
        environments.UICharacterImage = Picture("EnvCharacter", selection);
        environments.UIBackgroundImage = Picture("EnvBackground", selection);
        environments.RetryUICharacterImage = Picture("RetryEnvCharacter", gameOver);
        environments.RetryUIBackgroundImage = Picture("RetryEnvBackground", gameOver);
        environments.Price = Label("Price", selection);
        // Five hidden world objects, all tagged "EV", given in order to the five Enviornment
        // fields.
        GameObject[] worlds = Enumerable.Range(1, 5).Select(i => Obj("Enviornment" + i, active: false)).ToArray();
        foreach (GameObject world in worlds)
            world.tag = "EV";
        environments.Enviornment1 = worlds[0];
        environments.Enviornment2 = worlds[1];
        environments.Enviornment3 = worlds[2];
        environments.Enviornment4 = worlds[3];
        environments.Enviornment5 = worlds[4];
        // x = 3i - 4.5 gives the four asteroid spots at x -4.5, -1.5, 1.5 and 4.5, all at y 12.
        environments.AsteroidPos = Enumerable.Range(0, 4).Select(i => new Vector3(3 * i - 4.5f, 12, 0)).ToArray();
        environments.AsteroidPrefabs = Enumerable.Range(1, 4).Select(i => Prefab("Asteroid" + i, typeof(RotateObject))).ToArray();
        environments.Next = UiButton("NextEnviornment", selection, environments.NextEnviornment).GetComponent<Button>();
        environments.Back = UiButton("BackEnviornment", selection, environments.BackEnviornment).GetComponent<Button>();
        environments.Select = UiButton("SelectEnviornment", selection, environments.SelectEnviornment).GetComponent<Button>();
        UiButton("ResetEnviornments", selection, environments.ResetEnviornments);

        CharacterSelection characters = pickers.AddComponent<CharacterSelection>();
        // Ten hidden characters, "Character0" to "Character9", kept on the selection screen.
        characters.characters = Enumerable.Range(0, 10).Select(i => Obj("Character" + i, selection, false)).ToArray();
        characters.nextButton = UiButton("NextCharacter", selection, characters.nextCharacter);
        characters.backButton = UiButton("BackCharacter", selection, characters.backCharacter);
        characters.SelectButton = UiButton("SelectCharacter", selection, characters.selectCharacter);
        characters.unlockButton = UiButton("UnlockCharacter", selection, characters.unlockCharacter);
        characters.Backgrounds = Enumerable.Range(1, 5).Select(i => new Sprite { name = "Background" + i }).ToArray();
        characters.Background = Obj("Background");
        characters.Background.AddComponent<SpriteRenderer>();
        UiButton("NextBackground", selection, characters.NextBackground);
        UiButton("PreviousBackground", selection, characters.PreviousBackground);

        InputManagerFSH input = Obj("InputManagerFSH").AddComponent<InputManagerFSH>();
        input.blast = Prefab("Blast", typeof(ParticleSystem), typeof(Renderer), typeof(ParticleSortingOrder), typeof(destroyer));
        input.NewHighScore = Prefab("NewHighScore", typeof(destroyer));
        input.TimeAdded = Prefab("TimeAdded", typeof(destroyer));
        input.GameOverScreen = gameOver;
        input.GamePlay = gamePlay;
        input.CSM = pickers;
        input.SoundManager = sound;
        input.ViewAds = Obj("ViewAds", gameOver);
        input.timeContentGamePlay = Obj("TimeContent", gamePlay);
        input.timeContentGamePlay.AddComponent<Animator>();

        // The listeners run in order: the selection screen is hidden, gameplay is shown, disabled
        // environments are checked, and then gameplay sound starts.
        UiButton("Play", selection, () => selection.SetActive(false), () => gamePlay.SetActive(true), environments.checkDisabledEnviornments, soundManager.GamePlaySound);
        UiButton("Tap", gamePlay, input.InputChecker, ui.GetSuperHeroFly);
        // Retry reverses the game-over switch and then resets the hero's position and the timer.
        UiButton("Retry", gameOver, () => gameOver.SetActive(false), () => gamePlay.SetActive(true), ui.ResetPosition, input.timereseter);
        UiButton("Reload", gameOver, ui.ReloadLevel);
        UiButton("BackButton", selection, ui.BackButton);
        UiButton("Quit", quitDialogue, ui.Quit);
        UiButton("StayHere", quitDialogue, () => quitDialogue.SetActive(false));
        UiButton("SoundOn", selection, soundManager.SoundON);
        UiButton("SoundOff", selection, soundManager.SoundOFF);
        UiButton("Facebook", selection, ui.fb);
        UiButton("Twitter", selection, ui.twitter);
        UiButton("MoreGames", selection, ui.MoreGames);
        UiButton("Rate", gameOver, ui.Rate);
    }

    static void Puzzle()
    {
        MainCamera();
        GameObject board = Obj("Puzzle");
        PuzzelGame puzzle = board.AddComponent<PuzzelGame>();
        // Five rows of three cells, each cell 2 units from the next.
        for (int y = 0; y < 5; y++)
            for (int x = 0; x < 3; x++)
            {
                // The cell at x 2, y 0 is the empty one, so "Block3" is never made; for example, x
                // 1, y 2 gives "Block8" at local (2, 4).
                GameObject block = Clickable(x == 2 && y == 0 ? "Empty" : "Block" + (3 * y + x + 1), board);
                block.transform.localPosition = new Vector3(2 * x, 2 * y, 0);
                block.AddComponent<SpriteRenderer>();
                // Coord keeps the grid cell; Blocks.OnMouseDown hands the clicked block to the
                // PuzzelGame on this parent board.
                block.AddComponent<Blocks>().Coord = new Vector2Int(x, y);
                // Only the empty cell is passed to the puzzle as its "emptyblock".
                if (block.name == "Empty")
                    puzzle.Set("emptyblock", block);
            }
    }
}
