// The start: does the host's part on the stand-in engine. It builds the main menu (build index 1)
// and the level selection it leads to (build index 2) the way their scene files would, loads the
// menu, runs frames, taps Play and prints what the game did.
using System;
using UnityEngine;

static class Program
{
    /// <summary>
    /// Reassigned by every AddSoundManager call, so once the level selection loads it points at
    /// that level's manager, not the destroyed menu one; Playing reads it.
    /// </summary>
    static SoundManager sounds;
    static GoogleMobileAdsDemoScript adMob;

    static void Main()
    {
        // Registering only records how to build a level; Engine.LoadLevel runs the builder after
        // destroying the previous level's root objects.
        Engine.RegisterLevel(1, "main menu", MainMenu);
        Engine.RegisterLevel(2, "level selection", () =>
        {
            AddSoundManager();
            SoundButton();
        });

        Engine.LoadLevel(1);
        // At the default 0.02 s per frame this runs 50 frames.
        Engine.Run(1f);
        Console.WriteLine($"level {Application.loadedLevel} ({UnityEngine.SceneManagement.SceneManager.GetActiveScene().name}), music: {Playing()}");

        Console.WriteLine("tap Play");
        // The play button sits at (0, -2), so this Began/Ended pair of frames lands on its
        // colliders.
        Engine.Tap(new Vector2(0, -2));
        Console.WriteLine($"level {Application.loadedLevel} ({UnityEngine.SceneManagement.SceneManager.GetActiveScene().name}), " +
                          $"AdMob interstitials shown: {adMob.interstitialsShown}, Chartboost interstitials shown: {ChartboostSDK.Chartboost.shown.Count}");
        Engine.Run(1f);
        Console.WriteLine($"music: {Playing()}");
    }

    static void MainMenu()
    {
        AddSoundManager();
        adMob = new GameObject("AdMob").AddComponent<GoogleMobileAdsDemoScript>();
        GameObject play = Button("play", 0, -2);
        LevelChange levelChange = play.AddComponent<LevelChange>();
        levelChange.isMainMenu = true;
        // 2 is the build index the level selection is registered under in Main.
        levelChange.LevelNumber = 2;
        SoundButton();
        DialogHandler dialogs = new GameObject("DialogController").AddComponent<DialogHandler>();
        dialogs.ExitDialog = Dialog("exit-dialog");
        dialogs.RateUsDialog = Dialog("rate-us-dialog");
        dialogs.adFreeDialog = Dialog("ad-free-dialog");
        dialogs.ButtonsToDeactivate = new[] { play };
    }

    static void AddSoundManager()
    {
        sounds = new GameObject("SoundManager").AddComponent<SoundManager>();
        // One item per SoundName value, each with a clip named after it, so GetClip finds a clip
        // for every name.
        foreach (SoundName name in Enum.GetValues(typeof(SoundName)))
            sounds.soundItem.Add(new SoundItem { soundName = name, clip = new AudioClip(name.ToString()) });
    }

    static void SoundButton() =>
        Button("sound-button", 2.5f, 4.5f).AddComponent<GenericSoundOnOff>().OnOffSprites = new[] { Resources.Load<Sprite>("sound-on"), Resources.Load<Sprite>("sound-off") };

    static GameObject Button(string name, float x, float y)
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0);
        go.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(name);
        // The 2D collider serves Utility.isClicked_2D's OverlapPoint test; the 3D BoxCollider
        // serves tk2dButton's bounds test.
        go.AddComponent<BoxCollider2D>().size = new Vector2(1.5f, 1f);
        go.AddComponent<BoxCollider>();
        return go;
    }

    static GameObject Dialog(string name)
    {
        var go = new GameObject(name);
        // Inactive when the builder returns, so LoadLevel gives it no Awake or OnEnable.
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// musicSource is created in SoundManager.Awake, so this only works after the level's load has
    /// awakened the manager.
    /// </summary>
    static string Playing() =>
        sounds.musicSource.isPlaying ? sounds.musicSource.clip.name : "none";
}
