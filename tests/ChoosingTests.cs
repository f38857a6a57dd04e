/*
 * Drives the game's choosing screens through the test Engine: picking a mother, stepping through
 * and unlocking scenes, opening a locked feed item on a later start, and finishing a scene. Each
 * test builds its levels with the GameTest helpers inside a load or register callback. It then
 * advances time with Engine.Run or Frame, taps world positions, and checks the shared statics on
 * AppController and the PlayerPrefs values. GameTest resets the engine and every static before
 * each test, so a choice carries over only between levels of the same test, as when the chosen
 * mother is read back in the room.
 */
using App.ProjectNamespace;
using UnityEngine;
using Xunit;

public class ChoosingTests : GameTest
{
    /// <summary>
    /// Moms and Paths are index-aligned: mother i walks the path Paths[i] and counts as mother
    /// number i + 1, so "3-chinese-mom" at index 2 is mother 3.
    /// </summary>
    static readonly string[] Moms = { "1-asian-mom", "2-black-mom", "3-chinese-mom", "4-english-mom" };
    static readonly string[] Paths = { "SinPathAsian", "SinPathBlack", "SinPathChinese", "SinPathEnglish" };

    /// <summary>
    /// Only the normal background is set, a w-by-h texture, so any code that reads the style's
    /// background gets exactly those dimensions.
    /// </summary>
    static GUIStyle Style(int w, int h) => new GUIStyle { normal = { background = new Texture2D(w, h) } };

    /// <summary>
    /// Objects name0 to name3, in index order, so index i of the result is the i-th child of
    /// parent.
    /// </summary>
    static GameObject[] Four(string name, Transform parent = null)
    {
        var all = new GameObject[4];
        for (int i = 0; i < 4; i++) all[i] = Obj(name + i, parent: parent);
        return all;
    }

    [Fact]
    public void J9_ChooseAMother()
    {
        // Mother i stands at x = -2.4 + 1.6 i, that is -2.4, -0.8, 0.8 and 2.4, and starts at y
        // -2, the first node of a three-node vertical path that ends at y 2.
        Engine.Load(2, "mothers", () =>
        {
            Sounds();
            GameObject parent = Obj("moms");
            parent.AddComponent<Animator>();
            Add<SelectionScene>(parent);
            var moms = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                float x = -2.4f + 1.6f * i;
                // Add invokes the setter at once, so the lambda reads i and x for this iteration,
                // even though the loop variable itself is shared.
                Add<iTweenPath>(Obj("path" + i), p => { p.pathName = Paths[i]; p.nodes.AddRange(new[] { new Vector3(x, -2), new Vector3(x, 0), new Vector3(x, 2) }); });
                moms[i] = Box(Moms[i], x, -2, 1, parent.transform);
            }
            // Added in a second loop because each trigringMama is handed the whole moms array,
            // which is filled only once the first loop is done.
            for (int i = 0; i < 4; i++)
                Add<trigringMama>(moms[i], t => { t.parent = parent; t.moms = moms; t.mamaNumber = i + 1; });
        });
        Transform chinese = GameObject.Find(Moms[2]).transform;
        // Nothing moves during the first 1.9 seconds; one second later each mother has risen but
        // is still at or below the middle node at y 0.
        Engine.Run(1.9f);
        foreach (string m in Moms) Assert.Equal(-2f, GameObject.Find(m).transform.position.y);
        Engine.Run(1f);
        foreach (string m in Moms) Assert.InRange(GameObject.Find(m).transform.position.y, -1.5f, 0f);
        // The chosen mother keeps her column, -2.4 + 1.6 × 2 = 0.8, checked to three decimals.
        Assert.Equal(0.8f, chinese.position.x, 3);

        // The second tap, on mother 1, must not override the first choice: the number stays 3, the
        // parent gets one trigger only, and the chosen sprite draws above the others with order 2
        // against 1.
        Engine.Tap(chinese.position);
        Engine.Tap(GameObject.Find(Moms[0]).transform.position);
        Assert.Equal(3, AppController.motherNumber);
        Assert.Equal(new[] { "3" }, GameObject.Find("moms").GetComponent<Animator>().triggers);
        Assert.Equal(2, chinese.GetComponent<SpriteRenderer>().sortingOrder);
        Assert.Equal(1, GameObject.Find(Moms[0]).GetComponent<SpriteRenderer>().sortingOrder);
        Assert.True(Playing(SoundName.buttonClick));

        GameObject.Find("moms").SendMessage("LoadLevel", 3);   // the chosen mother's clip event
        // One frame lets the load requested by the message take effect before loadedLevel is read.
        Engine.Frame();
        Assert.Equal(3, Application.loadedLevel);

        AppController.babyNumber = 1;   // as the ultrasound picks it
        // Both arrays are assigned inside the load callback, so they are set only after
        // Engine.Load has built level 4.
        GameObject[] mamas = null, babies = null;
        Engine.Load(4, "room", () =>
        {
            // The same array goes into the component's field and the local, so the test sees what
            // mamaLoading switches on and off.
            Add<mamaLoading>(Obj("mama"), m => m.mama = mamas = Four("mama", m.transform));
            Add<baby>(Obj("baby"), b => b._baby = babies = Four("baby", b.transform));
        });
        // Mother 3 shows the mama at index 2 (number minus one), while baby number 1 shows the
        // baby at index 1.
        Assert.Equal(new[] { false, false, true, false }, System.Array.ConvertAll(mamas, g => g.activeSelf));
        Assert.Equal(new[] { false, true, false, false }, System.Array.ConvertAll(babies, g => g.activeSelf));
        // Fails on any script exception logged since the test began, across every level loaded
        // above.
        NoExceptions();
    }

    [Fact]
    public void J10_ChooseAScene()
    {
        // Three custom styles and a 600 by 800 label background give the purchase dialog the
        // textures its layout reads.
        var skin = new GUISkin { customStyles = new[] { Style(10, 10), Style(200, 100), Style(10, 10) } };
        skin.label.normal.background = new Texture2D(600, 800);
        // Only registers the builder; Engine.LoadLevel(3) builds it, and every later LoadLevel(3),
        // including those in LoadsFrom, builds a fresh copy.
        Engine.RegisterLevel(3, "scenes", () =>
        {
            Sounds();
            Add<GamePlayedCount>(Obj("GamePlayedCount"));
            Add<soundHandLer>(Obj("sounds"), s => { s.gameObject.AddComponent<AudioSource>(); s.sound = new[] { Clip("locked"), Clip("open") }; });
            Add<InAppDialogue>(Obj("InAppDialogue"), d => d.newSkin = skin);
            // The large scene button is in the middle at y 1 with a 1.5 collider and a lock child;
            // the two arrows sit at x -2 and 2 on the same row.
            GameObject big = Box("big", 0, 1, 1.5f), left = Box("left", -2, 1), right = Box("right", 2, 1);
            Obj("lock", 0, 1, big.transform);
            Add<locker>(big);
            GameObject leftBig = Obj("leftBig", -3, 3), rightBig = Obj("rightBig", 3, 3);
            foreach (GameObject g in new[] { leftBig, rightBig })
            {
                g.AddComponent<SpriteRenderer>(); g.AddComponent<Animator>();
                // Both LoadImages share the same three buttons; isLeftBig is true only on leftBig.
                Add<LoadImages>(g, l => { l.path = "scenes/"; l.pathSmall = "small/"; l.btnBig = big; l.btnSLeft = left; l.btnSRight = right; l.isLeftBig = g == leftBig; });
            }
            foreach (GameObject g in new[] { left, right })
                Add<trigerbtns>(g, t => { t.Isprevious = g == left; t.start = 0; t.end = 7; t.leftBig = leftBig; t.rightBig = rightBig; });
            Add<LoadLevel>(Box("play", -2, -4));
            Add<soundPlayOnSceneUnlock>(Box("scene8", 2, -4), s => s.isScene8 = true);
        });
        Engine.LoadLevel(3);
        Engine.Frame();
        // The first start counts one game and sets both the played-scene count and the ScenePlayed
        // pref to 4, though the pref was never set beforehand.
        Assert.Equal((1, 4, 0, 4), (AppController.gamePlayed, AppController.scenePlayedCount, AppController.sceneNo, PlayerPrefs.GetInt("ScenePlayed")));

        // After one tap on each arrow sceneNo is 1, leftBig got a single "previous" trigger, and
        // scene 1 still shows its lock.
        Engine.Tap(new Vector2(-2, 1));
        Engine.Tap(new Vector2(2, 1));
        Assert.Equal(1, AppController.sceneNo);
        Assert.Equal(new[] { "previous" }, GameObject.Find("leftBig").GetComponent<Animator>().triggers);
        Assert.True(GameObject.Find("lock").activeSelf);
        // Tapping the locked scene opens the purchase dialog, records scene 1 as the one to play,
        // and plays the "locked" clip.
        Engine.Tap(new Vector2(0, 1));
        Assert.Equal((true, true, 1), (AppController.showPurchaseDialogue, AppController.isDialogue, AppController.toPlay));
        Assert.Equal("locked", GameObject.Find("sounds").GetComponent<AudioSource>().clip.name);
        Engine.Tap(new Vector2(0, -2.5f));   // the dialogue's close button
        // Closing the dialog clears both flags and loads no level.
        Assert.Equal((false, false, 3), (AppController.showPurchaseDialogue, AppController.isDialogue, Application.loadedLevel));

        // Another left tap moves to an open scene, so tapping the large button now loads level 4.
        Engine.Tap(new Vector2(-2, 1));
        Engine.Tap(new Vector2(0, 1));
        Assert.Equal(4, Application.loadedLevel);

        // With ScenePlayed at 6, each LoadsFrom call restarts level 3 so every tap lands on a
        // freshly built screen.
        PlayerPrefs.SetInt("ScenePlayed", 6);
        int LoadsFrom(Vector2 p) { Engine.LoadLevel(3); Engine.Frame(); Engine.Tap(p); return Application.loadedLevel; }
        Assert.Equal(6, LoadsFrom(new Vector2(0, 1)));
        // This second start counts the game as number 2 and shows scene 2.
        Assert.Equal(new[] { 2, 2 }, new[] { AppController.gamePlayed, AppController.sceneNo });
        Assert.Equal(6, LoadsFrom(new Vector2(-2, -4)));
        Assert.Equal(6, LoadsFrom(new Vector2(2, -4)));
        Engine.LoadLevel(3);
        Engine.Frame();
        string Sprite(string name) => GameObject.Find(name).GetComponent<SpriteRenderer>().sprite.name;
        // With sceneNo 2 the large button shows scene 2, its neighbours 1 and 3 fill the large
        // side images, and the arrows show the small art of 1 and 3.
        Assert.Equal(new[] { "scenes/2", "scenes/1", "scenes/3", "small/1", "small/3" },
            new[] { Sprite("big"), Sprite("leftBig"), Sprite("rightBig"), Sprite("left"), Sprite("right") });

        // Two unlocked scenes open Scene_1 to Scene_3 in the grid below, while Scene_4 stays
        // locked.
        PlayerPrefs.SetInt("NumberOfUnlockScenes", 2);
        Engine.Load(3, "grid", () =>
        {
            GameObject controller = Obj("controller");
            for (int i = 1; i <= 8; i++)
            {
                // Button i sits in column (i - 1) % 4 at x -2.4 + 1.6 × column and row (i - 1) / 4
                // at y 3 or 1; Scene_6, for example, is at (-0.8, 1).
                GameObject b = Obj("Scene_" + i, -2.4f + (i - 1) % 4 * 1.6f, 3 - (i - 1) / 4 * 2);
                b.AddComponent<BoxCollider>().enabled = i == 1;
                int index = i + 3;
                // Only Scene_1 starts open; the others get an empty message, and Scene_i targets
                // level i + 3, so Scene_3 loads level 6.
                Add<tk2dButton>(b, t => { t.targetObject = controller; t.messageName = i == 1 ? "MoveToSceneFunc" : ""; t.messageValue = index; });
                Obj("picture", parent: b.transform);
                Obj("lock", parent: b.transform);
            }
            Obj("home-button", -2, -4).AddComponent<BoxCollider>();
            Obj("sound-button", 2, -4).AddComponent<BoxCollider>();
            Add<MoveToScene>(controller, m => m.dialogPreviousLevel = Obj("dialog", active: false));
        });
        Engine.Frame();
        GameObject s3 = GameObject.Find("Scene_3"), s4 = GameObject.Find("Scene_4");
        // An opened button has its collider on, the scene message set, and only its picture left
        // as a child; a locked one keeps both children and its collider off.
        Assert.Equal((true, 1, "MoveToSceneFunc"), (s3.GetComponent<BoxCollider>().enabled, s3.transform.childCount, s3.GetComponent<tk2dButton>().messageName));
        Assert.Equal((false, 2), (s4.GetComponent<BoxCollider>().enabled, s4.transform.childCount));
        GameObject controllerObj = GameObject.Find("controller");
        // While the dialog is shown, the home button is off and a tap on the open Scene_3 loads
        // nothing.
        controllerObj.SendMessage("ShowDialog");
        Assert.True(GameObject.Find("dialog").activeSelf);
        Assert.False(GameObject.Find("home-button").GetComponent<BoxCollider>().enabled);
        Engine.Tap(s3.transform.position);
        Assert.Equal(3, Application.loadedLevel);
        controllerObj.SendMessage("HideDialog");
        // GameObject.Find skips inactive objects as well as destroyed ones, so null only shows
        // that the dialog is no longer active.
        Assert.Null(GameObject.Find("dialog"));
        Engine.Tap(s3.transform.position);
        // With the dialog hidden, the same tap loads level 3 + 3 = 6.
        Assert.Equal(6, Application.loadedLevel);
        NoExceptions();
    }

    [Fact]
    public void LockedItemUnlocksOnSecondStart()
    {
        var skin = new GUISkin { customStyles = new[] { Style(100, 100), Style(100, 100), Style(80, 120) } };
        Engine.RegisterLevel(5, "feed", () =>
        {
            Add<GamePlayedCount>(Obj("GamePlayedCount"));
            // Items 0 and 2 are listed, but not item 1, the one both taps hit.
            Add<UnlockedArray>(Obj("UnlockedArray"), u => u.eatAbles = new[] { 0, 2 });
            GameObject food = Obj("food");
            food.AddComponent<SpriteRenderer>();
            // The sprite name is Path plus the item index and a closing bracket, so item 1 loads
            // "Eatables/(1)".
            Add<ListnarEatables>(food, l => { l.Path = "Eatables/("; l.hand = Obj("hand"); });
            Add<ItemButtonScroller>(Obj("scroller"), s =>
            {
                s.optionsSkin = skin; s.isItemsLock = true; s.lockerId = 0; s.listener = food;
                s.orientation = ItemButtonScroller.ORIENTATION.HORIZONTAL;
                s.windowPosition = new Vector2(100, 200); s.windowSize = new Vector2(600, 300);
                s.listPadding = new Vector2(10, 10); s.buttonMargin = new Vector2(10, 10);
            });
        });
        // Item 1 at GUI pixels (280, 270): window 100 + padding 10 + margin 10 + one pitch of 110 + 50.
        var item1 = new Vector2((280 - 400) / 128f, (640 - 270) / 128f);
        // Screen pixels map to world units as x = (px - 400) / 128 and y = (640 - py) / 128, so
        // (280, 270) becomes about (-0.94, 2.89).
        Engine.LoadLevel(5);
        Engine.Frame();
        Engine.Tap(item1);
        // On the first start the tap opens the purchase dialog for item 1 and sets no sprite.
        Assert.Equal((true, 1), (AppController.showPurchaseDialogue, AppController.toPlay));
        Assert.Null(GameObject.Find("food").GetComponent<SpriteRenderer>().sprite);

        // Statics survive LoadLevel within a test, so the flag is cleared by hand before the
        // second start.
        AppController.showPurchaseDialogue = false;
        Engine.LoadLevel(5);
        Engine.Frame();
        Engine.Tap(item1);
        Assert.False(AppController.showPurchaseDialogue);
        // On the second start, game number 2 in both the static and the pref, the same tap opens
        // item 1 with no dialog.
        Assert.Equal((2, 2), (AppController.gamePlayed, PlayerPrefs.GetInt("GamePlayed")));
        Assert.Equal("Eatables/(1)", GameObject.Find("food").GetComponent<SpriteRenderer>().sprite.name);
        NoExceptions();
    }

    [Fact]
    public void J11_FinishAScene()
    {
        // Loads level n with a scene that needs two tasks, a hint with a 3-second delay and one
        // position per task, and returns the scene's unlockScene after one frame.
        unlockScene Scene(int n)
        {
            Engine.Load(n, "scene" + n, () =>
            {
                Sounds();
                GameObject particles = Obj("particles"), unlock = Obj("sceneUnlock");
                for (int i = 0; i < 2; i++) Obj("burst" + i, parent: particles.transform).AddComponent<ParticleSystem>();
                Add<unlockScene>(unlock, u => { u.IsWorkDone = new bool[2]; u.sceneNumber = n; u.NextSceneIndication = Obj("next", active: false); u.completionParticle = particles; });
                GameObject hint = Obj("hint");
                Add<showHint>(hint, h => { h.timeDelay = 3; h.Hand = Obj("hand", parent: hint.transform, active: false); h.position = new[] { new Vector2(1, 1), new Vector2(-1, -1) }; h.unlcScene = unlock; });
            });
            Engine.Frame();
            return GameObject.Find("sceneUnlock").GetComponent<unlockScene>();
        }
        AppController.scenePlayedCount = 5;
        unlockScene scene = Scene(5);
        Transform hint = GameObject.Find("hint").transform;
        // The hint stays hidden until 3 seconds have passed, then moves to the first task's
        // position and shows its hand.
        Engine.Run(2.9f);
        Assert.Null(GameObject.Find("hand"));
        Engine.Run(0.1f);
        Assert.Equal(new Vector3(1, 1, 0), hint.position);
        Assert.NotNull(GameObject.Find("hand"));
        // A tap anywhere hides the hand; once task 0 is done, the next hint after 3 seconds points
        // at task 1's position.
        Engine.Tap(new Vector2(0, -4));
        Assert.Null(GameObject.Find("hand"));
        scene.UpdateStatus(0);
        Engine.Run(3.1f);
        Assert.Equal(new Vector3(-1, -1, 0), hint.position);

        // Completing the last task finishes the scene: both bursts play, the achievement sound
        // plays, and the next-scene marker appears.
        scene.UpdateStatus(1);
        Engine.Frame();
        Transform particles = GameObject.Find("particles").transform;
        Assert.True(particles.GetChild(0).GetComponent<ParticleSystem>().isPlaying && particles.GetChild(1).GetComponent<ParticleSystem>().isPlaying);
        Assert.True(Playing(SoundName.achievement));
        Assert.NotNull(GameObject.Find("next"));
        // Finishing scene 5 gives one unlocked scene, raises the played count from 5 to 6 in both
        // the pref and the static, and sets sceneNo to 2.
        Assert.Equal((1, 6, 6, 2), (PlayerPrefs.GetInt("NumberOfUnlockScenes"), PlayerPrefs.GetInt("ScenePlayed"), AppController.scenePlayedCount, AppController.sceneNo));
        // The finished scene returns to level 3 between 2.4 and 2.6 seconds later.
        Engine.Run(2.4f);
        Assert.Equal(5, Application.loadedLevel);
        Engine.Run(0.2f);
        Assert.Equal(3, Application.loadedLevel);

        scene = Scene(4);   // a replay: counted, but the highest scene stays
        // The tasks are done in reverse order and still complete the scene.
        scene.UpdateStatus(1);
        scene.UpdateStatus(0);
        Engine.Frame();
        Assert.Equal((2, 6, 6, 1), (PlayerPrefs.GetInt("NumberOfUnlockScenes"), PlayerPrefs.GetInt("ScenePlayed"), AppController.scenePlayedCount, AppController.sceneNo));
        NoExceptions();
    }
}
