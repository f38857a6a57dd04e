/*
 * Tests the game's start flow inside a simulated engine: a splash scene that switches level after
 * a delay, and a main-menu play button that opens level 2. Each test registers levels whose
 * callbacks build objects, then advances time, taps and frames through Engine and checks the
 * loaded level and ad counters.
 */
using ChartboostSDK;
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void J1_Splash()
    {
        Engine.RegisterLevel(1, "main", () => { });
        Engine.Load(0, "splash", () =>
        {
            Obj("O");
            Add<changeLevel>(Obj("Splash"), c => { c.sceneNum = 1; c.TimeDelay = 5; });
        });
        Transform o = GameObject.Find("O").transform;
        Engine.Run(2.6f);
        Assert.InRange(o.eulerAngles.z, 9.5f, 10f);
        Engine.Run(0.9f);
        Assert.InRange(o.eulerAngles.z, 4f, 6f);
        // At 2.6 + 0.9 = 3.5 seconds, still under the 5 second TimeDelay, level 0 must remain
        // loaded. Another 1.6 seconds brings the total to 5.1, past the delay.
        Assert.Equal(0, Application.loadedLevel);
        Engine.Run(1.6f);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void J2_PlayFromMainMenu()
    {
        GoogleMobileAdsDemoScript adMob = null;
        Engine.RegisterLevel(2, "selection", () => { });
        Engine.RegisterLevel(1, "main", () =>
        {
            adMob = Add<GoogleMobileAdsDemoScript>(Obj("AdMob"));
            Box("play", 0, -2);
            Add<LevelChange>(GameObject.Find("play"), l => { l.isMainMenu = true; l.LevelNumber = 2; });
            Add<DialogHandler>(Obj("DialogController"), d =>
            {
                d.ExitDialog = Obj("exit", active: false);
                d.RateUsDialog = Obj("rate", active: false);
                d.adFreeDialog = Obj("adfree", active: false);
                d.ButtonsToDeactivate = new GameObject[0];
            });
        });
        Engine.LoadLevel(1);
        Engine.Frame();

        // Each of the first two taps has one static blocking flag set, so level 1 must stay
        // loaded.
        AppController.isDialogue = true;
        Engine.Tap(new Vector2(0, -2));
        EscapeScript.isRatus = true;
        AppController.isDialogue = false;
        Engine.Tap(new Vector2(0, -2));
        Assert.Equal(1, Application.loadedLevel);

        EscapeScript.isRatus = false;
        Engine.Tap(new Vector2(0, -2));
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(1, adMob.interstitialsShown);

        // Reloading reruns the setup callback, which replaces adMob with a fresh instance. The
        // cached Chartboost interstitial is shown instead, and the new adMob count stays 0.
        Engine.LoadLevel(1);
        Engine.Frame();
        Chartboost.cacheInterstitial(CBLocation.Static);
        Engine.Tap(new Vector2(0, -2));
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(new[] { "Static" }, Chartboost.shown);
        Assert.Equal(0, adMob.interstitialsShown);

        Engine.LoadLevel(1);
        // Sending PlayButton to the dialog controller reaches level 2 without a tap.
        GameObject.Find("DialogController").SendMessage("PlayButton");
        Engine.Frame();
        Assert.Equal(2, Application.loadedLevel);
        NoExceptions();
    }
}
