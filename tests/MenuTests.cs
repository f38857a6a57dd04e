/*
 * Covers the main-menu journeys: the sound and music switches, the Escape, rate and exit dialogs,
 * outbound links and analytics, the ad-free purchase, ads, and the downloaded promotion config.
 * Each test builds level 1 and registers any other levels with the shared helpers, then drives
 * them with taps, key presses, messages and time, checking sprites, playing sounds, PlayerPrefs
 * and what the plug-in classes recorded. Button makes tk2d buttons whose colliders the dialogs
 * switch off, and Dialogs gives the DialogHandler its three dialogs, inactive. NextStart checks
 * what the purchase opens in three later levels and serves both halves of the purchase test.
 */
using System.Linq;
using App.ProjectNamespace;
using ChartboostSDK;
using OnePF;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// OwnPage is built on Store; the rating and link tests expect it opened, and the promotion
    /// test relies on a config banner pointing at it being skipped.
    /// </summary>
    const string Promo = "https://config.example/promo/img/", Store = "https://play.google.com/store/apps/details?id=com.example.";
    const string OwnPage = Store + "newbornbaby&hl=en";

    /// <summary>
    /// Box adds the sprite and a 2D collider; a 3D BoxCollider is added too, which the dialog and
    /// unlock checks switch on and off, and the tk2dButton messages target, or the button itself
    /// when target is null.
    /// </summary>
    static GameObject Button(string name, float x, float y, string message, GameObject target = null, Transform parent = null)
    {
        GameObject go = Box(name, x, y, 1, parent);
        Add<BoxCollider>(go);
        Add<tk2dButton>(go, b => { b.targetObject = target ?? go; b.messageName = message; });
        return go;
    }

    /// <summary>
    /// One frame after the load, so that each script has run its first frame.
    /// </summary>
    static void Start(int level) { Engine.LoadLevel(level); Engine.Frame(); }
    static void Tap(float x, float y) => Engine.Tap(new Vector2(x, y));
    static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
    static string SpriteOf(string name) => Get<SpriteRenderer>(name).sprite.name;
    /// <summary>
    /// The clip name while the source plays, otherwise "none", which lets one assertion check both
    /// state and clip.
    /// </summary>
    static string Playing(AudioSource a) => a.isPlaying ? a.clip.name : "none";
    static AudioSource Music => ProjectManager.MFX.musicSource;
    static GoogleMobileAdsDemoScript AdMob => Get<GoogleMobileAdsDemoScript>("AdMob");

    /// <summary>
    /// Each dialog starts inactive, and the given buttons are the ones switched off while a dialog
    /// is open.
    /// </summary>
    static DialogHandler Dialogs(params GameObject[] buttons) => Add<DialogHandler>(Obj("DialogController"), d => { d.ButtonsToDeactivate = buttons;
        d.ExitDialog = Obj("exit", active: false); d.RateUsDialog = Obj("rate", active: false); d.adFreeDialog = Obj("adfree", active: false); });

    /// <summary>
    /// The top-right sound button, with sprites "on" and "off" in that order.
    /// </summary>
    static void SoundButton() =>
        Add<GenericSoundOnOff>(Button("sound-button", 2.5f, 4.5f, "SoundOnOff"), g => g.OnOffSprites = new[] { Art("on"), Art("off") });

    [Fact]
    public void J3_SoundAndMusicSettings()
    {
        SoundInit init = null;
        // Level 3 has the game's Audio script and sound button; level 4 plays the babySmile effect
        // when it starts.
        Engine.RegisterLevel(3, "game", () => { Sounds(); Add<Audio>(Obj("Audio")); SoundButton(); });
        Engine.RegisterLevel(4, "bath", () => { Sounds(); Add<SoundPlayer>(Obj("SoundPlayer"), p => p.soundToPlay = SoundName.babySmile); });
        Engine.Load(1, "main", () =>
        {
            Sounds();
            SoundButton();
            Add<btnSoundClick>(Box("sfx", -2, 0), b => { b.On = Art("sfx-on"); b.Off = Art("sfx-off"); });
            Add<AudioSource>(Box("music", 2, 0));
            Add<btnMusicClick>(GameObject.Find("music"), b => { b.On = Art("music-on"); b.Off = Art("music-off"); });
            init = Add<SoundInit>(Obj("GamePlayM"), s => s.SoundClip = Clip("theme"));
        });
        // After the first frame the menu music plays, the button shows "on" and the kept SoundInit
        // plays its theme.
        Engine.Frame();
        GameObject kept = init.gameObject;
        AudioSource menuMusic = Get<AudioSource>("music");
        Assert.True(Playing(Music) == "BGM_Main_Menu" && SpriteOf("sound-button") == "on" && Playing(init.SoundSource) == "theme");
        // Turning the sound off writes FuKSound 1, stops the music and switches the sprite.
        Tap(2.5f, 4.5f);
        Assert.True(PlayerPrefs.GetInt("FuKSound") == 1 && !Music.isPlaying && SpriteOf("sound-button") == "off");

        Tap(-2, 0);  // with the sound off, the effects switch clicks silently
        Assert.True(!AppController.IsSound && SpriteOf("sfx") == "sfx-off" && !Playing(SoundName.buttonClick));
        // Clears every sound, so the next check sees only what the music switch plays.
        ProjectManager.MFX.StopAll();
        Tap(2, 0);  // silent tap
        Assert.True(!AppController.IsMusick && !menuMusic.isPlaying && SpriteOf("music") == "music-off" && !Playing(SoundName.buttonClick));
        // A second tap on the music switch turns it back on and restarts the menu source.
        Tap(2, 0);
        Assert.True(AppController.IsMusick && menuMusic.isPlaying);

        Start(1);  // the kept music starts once
        // The kept object survives the reload and keeps playing, while the level's new SoundInit
        // is a different object with no source.
        Assert.True(kept && kept.GetComponent<AudioSource>().isPlaying && init.gameObject != kept && init.SoundSource == null);
        Start(3);
        // Level 3 destroys the kept music and resets AudioBegin, and its sound button still reads
        // "off" from the pref.
        Assert.True(!kept && !SoundInit.AudioBegin && SpriteOf("sound-button") == "off");
        // Turning the sound on here starts the game music rather than the menu music.
        Tap(2.5f, 4.5f);
        Assert.Equal("BGM_Game_Play", Playing(Music));
        Start(4);  // music on, effects off
        Assert.False(Playing(SoundName.babySmile));
        NoExceptions();
    }

    [Fact]
    public void J4_LeaveOrRate()
    {
        // Level 2 is empty; it only receives the Escape from level 3.
        Engine.RegisterLevel(2, "selection", () => { });
        Engine.RegisterLevel(3, "game", () => Add<EscapeScript>(Obj("Escape"), e => e.CurrentLevel = 3));
        Engine.RegisterLevel(5, "menu with EscapeScript", () =>
        {
            GameObject rateUs = Obj("rateUs", active: false);
            Add<EscapeScript>(Obj("Escape"), e => e.rateUs = rateUs);
            Add<btnCancel>(Box("cancel", 0, -1, 1, rateUs.transform), c => c.parent = rateUs);
        });
        DialogHandler d = null;
        // The play button's collider is the one switched off while a dialog is open.
        Engine.Load(1, "main", () => d = Dialogs(Button("play", 0, -2, "")));
        BoxCollider play = Get<BoxCollider>("play");
        // With RateUs unset, the first Escape opens the rating dialog and disables play.
        Engine.KeyUp(KeyCode.Escape);
        Assert.True(d.RateUsDialog.activeSelf && !play.enabled);
        d.SendMessage("GoToPlayStore");
        // Going to the store stores RateUs 1, closes the dialog, re-enables play and opens this
        // game's page.
        Assert.True(PlayerPrefs.GetInt("RateUs") == 1 && !d.RateUsDialog.activeSelf && play.enabled);
        Assert.Equal(new[] { OwnPage }, Engine.OpenedUrls);
        // Once rated, Escape opens the exit dialog instead, and only ExitApplication quits.
        Engine.KeyUp(KeyCode.Escape);
        Assert.True(d.ExitDialog.activeSelf && !Engine.QuitCalled);
        d.SendMessage("ExitApplication");
        Assert.True(Engine.QuitCalled);

        // With CurrentLevel 3, Escape goes back to level 2.
        Start(3);
        Engine.KeyUp(KeyCode.Escape);
        Assert.Equal(2, Application.loadedLevel);

        // The quit flag stays set from the exit above, so it is cleared before checking level 5.
        Engine.QuitCalled = false;
        Start(5);
        Engine.KeyUp(KeyCode.Escape);  // rated: Escape quits
        Assert.True(Engine.QuitCalled);
        Engine.QuitCalled = false;
        // With RateUs back at 0, Escape opens the rating dialog and sets isRatus; a second Escape
        // closes it without quitting.
        PlayerPrefs.SetInt("RateUs", 0);
        Engine.KeyUp(KeyCode.Escape);
        Assert.True(GameObject.Find("rateUs") && EscapeScript.isRatus);
        Engine.KeyUp(KeyCode.Escape);  // btnCancel closes it
        Assert.True(!GameObject.Find("rateUs") && !EscapeScript.isRatus && !Engine.QuitCalled);
        // Reopened, a tap on its cancel button at (0, -1) quits the application.
        Engine.KeyUp(KeyCode.Escape);
        Tap(0, -1);
        Assert.True(Engine.QuitCalled);
        NoExceptions();
    }

    [Fact]
    public void J5_LinksAndAnalytics()
    {
        GameObject screen = null;
        DialogHandler d = null;
        Engine.Load(1, "main", () =>
        {
            Sounds();
            Add<GoogleAnalyticsV4>(Obj("GAv4"));
            d = Dialogs();
            Add<MoreGames>(Box("more-games", 2, 3));
            Add<GAMoreGames>(Obj("more-games-icon"), g => g.callName = "Icon");
            Add<GAScreenLog>(screen = Obj("ad-free-screen", active: false), g => g.callName = "AdFree");
        });
        Engine.Frame();
        // The more-games tap sends a touch event to GAActivity and plays the click.
        Tap(2, 3);
        Assert.Equal(new[] { "generateGAEvent:UX/touch/MoreGames/null" }, GoogleAnalytics.GAActivity.calls);
        Assert.True(Playing(SoundName.buttonClick));
        // The icon message logs an event with callName Icon, and activating the screen logs its
        // screen name, in that order.
        GameObject.Find("more-games-icon").SendMessage("OnClickedShowLog");
        screen.SetActive(true);
        Assert.Equal(new[] { "event:MoreGames/Icon/MainMenu/3", "screen:AdFree" }, Get<GoogleAnalyticsV4>("GAv4").logged);
        // OpenedUrls holds every URL opened during the test in order, so the tap and both messages
        // together must yield exactly these three.
        d.SendMessage("PrivacyPolicy");
        d.SendMessage("OpeningPlayStore");
        Assert.Equal(new[] { "market://search?q=pub:Example+Games+Studio", "https://www.studio.example/privacy-policy/", OwnPage },
            Engine.OpenedUrls);
        NoExceptions();
    }

    [Fact]
    public void J6_AdFreePurchase()
    {
        Engine.Load(1, "main", () =>
        {
            Add<GoogleAnalyticsV4>(Obj("GAv4"));
            Add<InAppBtn>(Obj("OpenIAB"));
            Add<GamePlayedCount>(Obj("GamePlayedCount"));
            Add<GoogleMobileAdsDemoScript>(Obj("AdMob"), a => a.bannerShown = true);
            // Ad objects that a paid purchase must remove; checked after the paid start.
            foreach (string ad in new[] { "Canvas Potrait", "Check Links", "Banner1", "Banner6" }) Obj(ad);
            DialogHandler d = Dialogs();
            // Set after Dialogs so the ad-free button is both a button the handler switches off
            // and one that sends ShowAdFreeDialog to it.
            d.ButtonsToDeactivate = new[] { Button("ad-free", 2, 4, "ShowAdFreeDialog", d.gameObject) };
            // The buy button sits inside the ad-free dialog, so the tap at (0, 0) reaches it only
            // once that dialog is shown.
            Add<IAPCaller>(Button("buy", 0, 0, "CallUnityIAP", parent: d.adFreeDialog.transform));
        });
        Engine.RegisterLevel(2, "selection", () =>
        {
            Add<GamePlayedCount>(Obj("GamePlayedCount"));
            GameObject mover = Obj("MoveToScene");
            Add<MoveToScene>(mover);
            for (int i = 2; i <= 8; i++)  // locked scene buttons: picture and lock
            {
                Transform scene = Button("Scene_" + i, i - 5, 3, "", mover).transform;
                scene.GetComponent<BoxCollider>().enabled = false;
                Obj("picture", parent: scene);
                Obj("lock", parent: scene);
            }
            // The play button gets a lock child, which NextStart reads for the next scene.
            Obj("lock", parent: Add<locker>(Box("play", 0, -3)).transform);
        });
        // The hat asks for a video while its video child is present.
        Engine.RegisterLevel(9, "dress up", () => Obj("video", parent: Add<WatchVideoHandler>(Button("hat", 0, 0, "PutOn")).transform));
        Engine.Frame();
        // Opening the dialog and buying while the store answers unpaid records the purchase and
        // the click event but unlocks nothing.
        Tap(2, 4);
        Tap(0, 0);  // the store answers unpaid
        Assert.Equal(new[] { "nbl_unlock_all" }, OpenIAB.purchases);
        Assert.Equal(new[] { "event:AdFree/BuyButtonClicked/MainMenu/3" }, Get<GoogleAnalyticsV4>("GAv4").logged);
        Assert.Equal((0, true, true), NextStart());

        Start(1);
        // From here the store answers paid, so the same taps store RemoveAds and GamePurchased.
        OpenIAB.AnswerPaidForTest(true);
        Tap(2, 4);
        Tap(0, 0);
        Assert.True(PlayerPrefs.GetInt("RemoveAds") == 1 && PlayerPrefs.GetInt("GamePurchased") == 1);
        AppController.isPurchased = 0;  // a new run reads it back from GamePurchased
        Start(1);
        // After a paid start every ad object is gone and AdMob's banner is off.
        Assert.DoesNotContain(new[] { "ad-free", "Canvas Potrait", "Check Links", "Banner1", "Banner6" }, n => GameObject.Find(n));
        Assert.False(AdMob.bannerShown);
        // Paid: all 7 scene buttons open, the next scene's lock hidden and the hat free.
        Assert.Equal((7, false, false), NextStart());
        NoExceptions();
    }

    /// <summary>Scene buttons opened; the next scene's lock shown; the hat behind a video.</summary>
    static (int, bool, bool) NextStart()
    {
        Start(2);
        // Set after Start, then one more frame, so the lock check reads scene 1 rather than the
        // start value.
        AppController.sceneNo = 1;  // the next scene, as the arrows step it
        Engine.Frame();
        // Range(2, 7) covers Scene_2 to Scene_8; a button counts as opened when its collider is
        // on, it sends MoveToSceneFunc and only its picture child is left.
        int opened = Enumerable.Range(2, 7).Select(i => GameObject.Find("Scene_" + i)).Count(s => s.GetComponent<BoxCollider>().enabled
            && s.GetComponent<tk2dButton>().messageName == "MoveToSceneFunc" && s.transform.childCount == 1);
        bool locked = GameObject.Find("play").transform.GetChild(0).gameObject.activeSelf;
        Start(9);
        // The hat needs a video while it keeps its video child and sends WatchVideoCaller.
        return (opened, locked, GameObject.Find("hat").transform.childCount == 1 && Get<tk2dButton>("hat").messageName == "WatchVideoCaller");
    }

    [Fact]
    public void J7_Ads()
    {
        // Loading the game-end level shows one AdMob interstitial at once; after a frame, loading
        // it again shows Chartboost's Default location.
        Engine.Load(4, "game end", () => { Add<GoogleMobileAdsDemoScript>(Obj("AdMob")); Add<ChartBoostCallGameLoopEnd>(Obj("ChartBoost")); });
        Assert.Equal(1, AdMob.interstitialsShown);
        Engine.Frame();  // Start caches one for the next time
        Engine.LoadLevel(4);
        Assert.Equal(new[] { "Default" }, Chartboost.shown);

        // With the flag set, the main menu shows another Chartboost ad, clears the flag and caches
        // a Default interstitial.
        AppController.chartBoostMainMenu = true;
        Engine.Load(1, "main", () =>
        {
            Add<GetLink>(Obj("GetLink"));
            Add<GoogleMobileAdsDemoScript>(Obj("AdMob"));
            Dialogs(Button("play", 0, -2, ""));
            GameObject banner = Obj("promotion-banner", active: false);
            Add<Animator>(banner);
            Add<StartStopAnimation>(banner, a => { a.startParameterName = "show"; a.stopParameterName = "hide"; });
            Add<CheckLink>(Obj("Check Links"), c => { c.moreGames = Obj("more-games", active: false); c.promotionBanner = banner; });
            Add<AdDialogHandler>(Obj("AdDialogHandler"), a => { a.mainBanner = banner; a.adDialog = Obj("ad-dialog", active: false); });
            Add<ChartBoostCall>(Obj("ChartBoost"));
        });
        // Set after the build but before the first frame, so the config below is what hides it.
        AdMob.bannerShown = true;
        Engine.Frame();
        Assert.True(Chartboost.shown.Count == 2 && !AppController.chartBoostMainMenu && Chartboost.hasInterstitial(CBLocation.Default));
        Engine.Run(1);  // the promo config says YES to both
        // After one second AdMob's banner is hidden and the icon shows; the promotion banner
        // follows a second later.
        Assert.True(!AdMob.bannerShown && GameObject.Find("more-games") && !GameObject.Find("promotion-banner"));
        Engine.Run(1);
        Assert.True(GameObject.Find("promotion-banner"));

        // Offline, both promotions stay hidden and AdMob's banner is shown again.
        Application.internetReachability = NetworkReachability.NotReachable;
        Engine.LoadLevel(1);  // offline: AdMob's banner, no icon
        Engine.Run(2);
        Assert.True(AdMob.bannerShown && !GameObject.Find("more-games") && !GameObject.Find("promotion-banner"));
        AdDialogHandler ads = Get<AdDialogHandler>("AdDialogHandler");
        // Showing the ad dialog hides AdMob's banner at once; within a second the dialog is up and
        // play is off.
        ads.ShowAdDialogHelper();
        Assert.False(AdMob.bannerShown);
        Engine.Run(1);
        Assert.True(ads.adDialog.activeSelf && !Get<BoxCollider>("play").enabled);
        ads.HideAdDialogHelper();
        // Within 0.52 seconds of hiding, the dialog is inactive, shrunk to x scale 0, play is back
        // on and AdMob's banner shows again.
        Engine.Run(0.52f);
        Assert.True(!ads.adDialog.activeSelf && ads.adDialog.transform.localScale.x == 0 && Get<BoxCollider>("play").enabled && AdMob.bannerShown);
        // The main banner's animator received "show", then "hide".
        Assert.Equal(new[] { "show", "hide" }, ads.mainBanner.GetComponent<Animator>().triggers);
        NoExceptions();
    }

    [Fact]
    public void J8_PromotionConfig()
    {
        GameObject banner = null;
        Engine.Load(1, "main", () =>
        {
            Add<GetLink>(Obj("GetLink"));
            banner = Obj("promotion-banner", active: false);
            Add<MoreGamesBanner>(banner, b => { b.bottomBannerImage = Add<Image>(Obj("bottom")); b.dialogBannerImage = Add<Image>(Obj("dialog")); });
        });
        // One frame lets GetLink store the config in PlayerPrefs; no landscape key is stored, and
        // banner 2's store URL is this game's rating URL.
        Engine.Frame();
        Assert.Equal(new[] { "YES", "YES", Promo + "portrait_dialog_2.png", Promo + "icon_7.png", Promo + "dialog_7.png", Store + "promo.dialog7", GetLink.myRatingUrl },
            new[] { "CanshowPromotionIcons", "CanShowPromotionBanner", "PortraitDialgueBanner2ImageUrl", "Image7Url", "Dialog7BannerImageUrl",
                "Dialog7BannerStoreUrl", "Banner2StoreUrl" }.Select(k => PlayerPrefs.GetString(k)));
        Assert.False(PlayerPrefs.HasKey("LandScapeBanner1ImageUrl"));

        banner.SetActive(true);  // as CheckLink shows it
        Engine.Frame();
        Assert.Equal("bottom_1 dialog_1", Shown(banner));
        Engine.Run(10);  // banner 2 is this game's own page: banner 1 stays
        Assert.Equal("bottom_1 dialog_1", Shown(banner));
        // A click opens the store page of the banner shown, banner 1.
        banner.SendMessage("Clicked");
        Assert.Equal(Store + "promo.first", Engine.OpenedUrls.Last());

        Start(1);  // a config without this game: the banners take turns
        // Set after the start, so banner 2 now points elsewhere and the two banners alternate
        // every 10 seconds, 2 and then 1.
        PlayerPrefs.SetString("Banner2StoreUrl", Store + "promo.second");
        banner.SetActive(true);
        Engine.Frame();
        Assert.Equal("bottom_2 dialog_2", Shown(banner));
        // Kept to check that the replaced sprite and its texture are destroyed, which Unity's
        // equality reports as null.
        Sprite old = banner.GetComponent<MoreGamesBanner>().bottomBannerImage.overrideSprite;
        Texture2D oldTexture = old.texture;
        Engine.Run(10);
        Assert.Equal("bottom_1 dialog_1", Shown(banner));
        Assert.True(old == null && oldTexture == null); // the banner it replaced is released

        Application.internetReachability = NetworkReachability.NotReachable;
        Engine.LoadLevel(1);
        // Loading offline writes NO to both promotion flags.
        Assert.True(PlayerPrefs.GetString("CanshowPromotionIcons") == "NO" && PlayerPrefs.GetString("CanShowPromotionBanner") == "NO");
        NoExceptions();
    }

    static string Shown(GameObject banner)
    {
        MoreGamesBanner b = banner.GetComponent<MoreGamesBanner>();
        // Both sprite names with the Promo prefix, "portrait_" and ".png" removed; a sprite named
        // Promo + "portrait_bottom_1.png" reads "bottom_1".
        return (b.bottomBannerImage.overrideSprite.name + " " + b.dialogBannerImage.overrideSprite.name).Replace(Promo + "portrait_", "").Replace(".png", "");
    }
}
