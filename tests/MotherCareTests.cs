/*
 * Drives four mother-care minigames through the test engine: knitting a shirt, dressing up,
 * massaging a foot and playing songs. Each test builds its scene in the Engine.Load callback and
 * keeps the created objects in locals. It then feeds touches, taps, holds and drags, or calls
 * scene methods by name with SendMessage. Finally it asserts on sprite names, texture alpha,
 * animator triggers, audio state and the unlockScene IsWorkDone flags. Unlock and Rend build the
 * parts the tests share, and every test ends by checking that nothing threw.
 */
using UnityEngine;
using Xunit;

public class MotherCareTests : GameTest
{
    /// <summary>
    /// Builds an unlockScene with one IsWorkDone slot per task, so the count must exceed the
    /// highest index a listener marks; J17 passes 4 and expects slot 3 to be set.
    /// </summary>
    static unlockScene Unlock(int tasks) => Add<unlockScene>(Obj("sceneUnlock"), u =>
    {
        u.IsWorkDone = new bool[tasks]; u.sceneNumber = 5;
        u.NextSceneIndication = Obj("next", active: false); u.completionParticle = Obj("particles");
    });

    /// <summary>
    /// Gives the object a SpriteRenderer whose starting sprite comes from Art, so SpriteOf and
    /// Alpha have a sprite to read before any script swaps it.
    /// </summary>
    static GameObject Rend(string name, Transform parent = null, bool active = true)
    {
        GameObject go = Obj(name, parent: parent, active: active);
        go.AddComponent<SpriteRenderer>().sprite = Art(name);
        return go;
    }

    /// <summary>
    /// The null-conditional returns null instead of throwing when a script has cleared the sprite,
    /// as the dress-up test expects for the removed shirt.
    /// </summary>
    static string SpriteOf(GameObject go) => go.GetComponent<SpriteRenderer>().sprite?.name;
    /// <summary>
    /// Samples column 0 of the given texture row, which shows how far ShowPixels has revealed or
    /// drained the shirt row by row.
    /// </summary>
    static float Alpha(GameObject go, int row) => go.GetComponent<SpriteRenderer>().sprite.texture.GetPixel(0, row).a;

    [Fact]
    public void J17_Knit()
    {
        // Set before the scene loads so scene scripts see mother 2 from their first frame.
        AppController.motherNumber = 2;
        GameObject[] hands = null; GameObject shirt = null, wool = null, dressed = null, all = null, panel = null, hint = null;
        unlockScene unlock = null;
        Engine.Load(9, "knit", () =>
        {
            Sounds();
            unlock = Unlock(4);
            // Four hand animators go to the knitting controller, but only hands[1] is checked for
            // speed and triggers.
            hands = new[] { Obj("h1"), Obj("h2"), Obj("h3"), Obj("h4") };
            foreach (GameObject h in hands) h.AddComponent<Animator>();
            all = Obj("ScrollerAll", active: false);
            dressed = Rend("mamaShirt", active: false);
            panel = Obj("KnitPanel");
            shirt = Rend("KnitShirt", panel.transform);
            Add<ShowPixels>(shirt); shirt.AddComponent<Animator>(); shirt.AddComponent<AudioSource>();
            ListnerOthers others = Add<ListnerOthers>(Obj("ShirtListner"), l =>
            {
                // Slot 3 is the IsWorkDone flag asserted at the end, and Path plus the received
                // index gives the dressed sprite name "Shirts/shirt (3)".
                l.indexToUnlock = 3; l.SceneUnlock = unlock.gameObject; l.Path = "Shirts/shirt (";
                l.ScrollerAll = all; l.scroller = panel; l.otherToRemove = new GameObject[0]; l.child = dressed;
            });
            Add<shirtAnimation>(shirt, s => { s.scrollerAll = all; s.scrollerParent = panel; s.ListnerChiledShirt = others.gameObject; });
            wool = Rend("thread", panel.transform);
            // IndexRecieved(3) on the wool turns pathThread into "Knit/thread (3)".
            Add<listnerWoolBals>(wool, w => { w.Path = "Knit/shirt ("; w.pathThread = "Knit/thread ("; w.shirt = shirt; });
            // The needles box at (0, -2) is the touch target for every knitting gesture below.
            Add<knittingWorkingContrller>(Box("needles", 0, -2, 1, panel.transform), k => { k.mamaHandAnmim = hands; k.Shirt = shirt; });
            hint = Obj("hintHand");
            Add<loadHintKnitting>(Obj("hint", parent: panel.transform), h => h.Hand = hint);
        });
        Vector2 needles = new Vector2(0, -2);
        Animator hand = hands[1].GetComponent<Animator>(), shirtAnim = shirt.GetComponent<Animator>();
        AudioSource knitSound = shirt.GetComponent<AudioSource>();
        // After 5.1 s of no input the hint hand is expected to be showing.
        Engine.Run(5.1f);
        Assert.True(hint.activeSelf);
        // A short hold hides the hint, but with no thread chosen the shirt animator gets no
        // triggers.
        Engine.Hold(needles, 0.04f);
        Assert.False(hint.activeSelf);
        Assert.Empty(shirtAnim.triggers);

        // Choosing thread 3 before knitting. The shirt texture starts fully clear at row 0.
        wool.SendMessage("IndexRecieved", 3);
        Assert.Equal("Knit/thread (3)", SpriteOf(wool));
        Assert.Equal(0f, Alpha(shirt, 0));
        // One Began frame and one Stationary frame are expected to reveal rows 0 through 23 and no
        // more, with the sound playing and the hand at speed 1.
        Engine.Touch(needles, TouchPhase.Began);
        Engine.Touch(needles, TouchPhase.Stationary);
        Assert.Equal(1f, Alpha(shirt, 23));
        Assert.Equal(0f, Alpha(shirt, 24));
        Assert.True(knitSound.isPlaying);
        Assert.Equal(1f, hand.speed);
        // Lifting stops the sound and the hand and reveals no further rows.
        Engine.Touch(needles, TouchPhase.Ended);
        Assert.False(knitSound.isPlaying);
        Assert.Equal(0f, hand.speed);
        Assert.Equal(0f, Alpha(shirt, 24));
        // A second thread choice after knitting has begun is ignored, and the sprite stays on
        // thread 3.
        wool.SendMessage("IndexRecieved", 5);
        Assert.Equal("Knit/thread (3)", SpriteOf(wool));

        // A further 0.1 s hold finishes the knit. It sets the static isCompletKniting, reveals row
        // 63, stops the hand and fires "start" then "mids" on the shirt.
        Engine.Hold(needles, 0.1f);
        Assert.True(knittingWorkingContrller.isCompletKniting);
        Assert.Equal(1f, Alpha(shirt, 63));
        Assert.Equal("stop", hand.triggers[hand.triggers.Count - 1]);
        Assert.Equal(new[] { "start", "mids" }, shirtAnim.triggers);
        // These two messages invoke the shirt's animation methods by hand. After EndAnim the
        // dressed sprite appears, ScrollerAll returns, the panel hides and task 3 is marked.
        shirt.SendMessage("startAnim");
        shirt.SendMessage("EndAnim");
        Assert.Equal("Shirts/shirt (3)", SpriteOf(dressed));
        Assert.True(dressed.activeSelf && all.activeSelf && !panel.activeSelf);
        Assert.True(unlock.IsWorkDone[3]);
        NoExceptions();
    }

    [Fact]
    public void J18_DressUp()
    {
        unlockScene unlock = null; GameObject all = null, pants = null, dress = null, shirt = null, exp = null, back = null, eatable = null, dressBtn = null;
        GameObject[] items = null, panels = null;
        Engine.Load(10, "dress", () =>
        {
            Sounds();
            // Eight task slots, because the dress-up listeners mark indices 0, 2 and 5.
            unlock = Unlock(8);
            all = Obj("ScrollerAll"); pants = Obj("PantScroller", active: false);
            // IndexRecieved(1) on ScrollerAll opens scrollers[1], the pant scroller, and hides
            // ScrollerAll itself.
            Add<ListnerAll>(all, l => { l.scrollers = new[] { Obj("ShirtScroller", active: false), pants }; l.scrollerAll = all; });
            dress = Rend("Dress", active: false); shirt = Rend("Shirt"); Rend("Pant"); Rend("Hat"); Rend("shirt"); Rend("lefthand");
            // A choice here sets the Dress sprite, clears the sprite of each otherToRemove object,
            // shows the dress, restores ScrollerAll, hides this scroller and marks slot 5.
            Add<ListnerOthers>(pants, l =>
            {
                l.indexToUnlock = 5; l.SceneUnlock = unlock.gameObject; l.Path = "Dress/dress ("; l.ScrollerAll = all;
                l.scroller = pants; l.otherToRemove = new[] { shirt }; l.child = dress;
            });
            // ItemClicked(i) on the expandable menu opens items[i] only.
            items = new[] { Obj("HatItems", active: false), Obj("ToyItems", active: false) };
            Add<GScroller>(items[0], g => g.Path = "K/hat (");
            Add<GScroller>(items[1], g => g.Path = "C/toy (");
            Rend("DisplayToys").AddComponent<AudioSource>();
            exp = Obj("Expandable Items");
            Add<ExpandableItems>(exp, e => e.Items = items);
            // Child order matters: GetChild(0) is shirtBtn and GetChild(1) is hatBtn, and the
            // asserts below hide and show them by index.
            Obj("shirtBtn", parent: exp.transform); Obj("hatBtn", parent: exp.transform);
            back = Obj("BackButton", 0, 4); back.AddComponent<tk2dButton>(); back.AddComponent<BoxCollider>();
            Add<ListnarEatables>(Obj("DressEatables"), l => { l.isDressUp = true; l.Path = "Food/item ("; });
            eatable = Obj("eatable"); eatable.AddComponent<BoxCollider>();
            // The dress button starts with its renderer and collider off, so the timed blink
            // checked later is visible.
            dressBtn = Obj("dressBtn", 2, 4); dressBtn.AddComponent<SpriteRenderer>().enabled = false; dressBtn.AddComponent<BoxCollider>().enabled = false;
            panels = new[] { Obj("footPanel", active: false), Obj("mp3Panel", active: false) };
            // Main buttons sit at x = 2i - 1, that is (-1, -4) for the foot panel and (1, -4) for
            // the mp3 panel. Each gets the whole panel array as otherItems, and each close button
            // at (2.5, 2) belongs to one panel.
            for (int i = 0; i < 2; i++)
            {
                GameObject p = panels[i];
                Add<mainWorking>(Box("btn" + i, 2 * i - 1, -4), m => { m.MainItem = p; m.otherItems = panels; });
                Add<closeMain>(Box("close" + i, 2.5f, 2, 0.5f, p.transform), c => c.main = p);
            }
        });
        all.SendMessage("IndexRecieved", 1);
        Assert.True(pants.activeSelf && !all.activeSelf);
        pants.SendMessage("IndexRecieved", 2);
        Assert.Equal("Dress/dress (2)", SpriteOf(dress));
        Assert.Null(shirt.GetComponent<SpriteRenderer>().sprite);
        Assert.True(dress.activeSelf && all.activeSelf && !pants.activeSelf && unlock.IsWorkDone[5]);

        // Opening the hat list disables the back button and hides the first menu child until a hat
        // is picked.
        exp.SendMessage("ItemClicked", 0);
        Assert.False(back.GetComponent<tk2dButton>().enabled || exp.transform.GetChild(0).gameObject.activeSelf);
        Assert.True(items[0].activeSelf && !items[1].activeSelf);
        // Picking hat 4 sets the Hat sprite to "K/hat (4)", re-enables back, shows hatBtn and
        // closes the hat list.
        items[0].SendMessage("K_ElementHat", 4);
        Assert.Equal("K/hat (4)", SpriteOf(GameObject.Find("Hat")));
        Assert.True(back.GetComponent<tk2dButton>().enabled && exp.transform.GetChild(1).gameObject.activeSelf && !items[0].activeSelf);
        exp.SendMessage("ItemClicked", 1);
        items[1].SendMessage("C_ElementToys", 2);
        Assert.Equal("C/toy (2)", SpriteOf(GameObject.Find("DisplayToys")));
        Assert.True(GameObject.Find("DisplayToys").GetComponent<AudioSource>().isPlaying && !items[1].activeSelf);
        // The hat and toy picks mark slots 2 and 0.
        Assert.True(unlock.IsWorkDone[2] && unlock.IsWorkDone[0]);
        // With isDressUp set, food 3 dresses the "shirt" object with "Food/item (3)" and swaps the
        // left hand sprite to "Hands/lefthand3".
        GameObject.Find("DressEatables").SendMessage("IndexRecieved", 3);
        Assert.Equal("Food/item (3)", SpriteOf(GameObject.Find("shirt")));
        Assert.Equal("Hands/lefthand3", SpriteOf(GameObject.Find("lefthand")));

        // The dress button stays hidden at 9.9 s, shows with its collider at 10.1 s, and is hidden
        // again by 13.1 s.
        Engine.Frame();
        Engine.Run(9.9f);
        Assert.False(dressBtn.GetComponent<SpriteRenderer>().enabled);
        Engine.Run(0.2f);
        Assert.True(dressBtn.GetComponent<SpriteRenderer>().enabled && dressBtn.GetComponent<BoxCollider>().enabled);
        Engine.Run(3f);
        Assert.False(dressBtn.GetComponent<SpriteRenderer>().enabled);

        // Tapping (1, -4) opens the mp3 panel and disables the eatable's collider.
        Engine.Tap(new Vector2(1, -4));
        Assert.True(panels[1].activeSelf && !eatable.GetComponent<BoxCollider>().enabled);
        // While the mp3 panel is open, the foot panel button does nothing.
        Engine.Tap(new Vector2(-1, -4));
        Assert.False(panels[0].activeSelf);
        // Only the mp3 panel is active, so its close button takes the tap. It hides the panel and
        // re-enables the eatable collider.
        Engine.Tap(new Vector2(2.5f, 2));
        Assert.True(!panels[1].activeSelf && eatable.GetComponent<BoxCollider>().enabled);
        // With no panel open, the foot button works again.
        Engine.Tap(new Vector2(-1, -4));
        Assert.True(panels[0].activeSelf);
        NoExceptions();
    }

    [Fact]
    public void J19_FootMassage()
    {
        SoundManager mfx = null; unlockScene unlock = null; GameObject bar = null, back = null, panel = null, hand = null, foot = null;
        Engine.Load(11, "foot", () =>
        {
            mfx = Sounds(); unlock = Unlock(2);
            Obj("Trail").AddComponent<TrailRenderer>();
            // The progress bar starts at x scale 0 and is expected to track massage progress.
            bar = Obj("Upperbar"); bar.transform.localScale = new Vector3(0, 1, 1);
            back = Obj("BackButton"); back.AddComponent<tk2dButton>().enabled = false;
            panel = Obj("footPanel"); hand = Obj("hand", parent: panel.transform);
            foot = Box("foot", 0, 0, 3, panel.transform);
            Add<footWorkling>(foot, f => { f._sceneUnlock = unlock.gameObject; f.parent = panel; f.hand = hand; });
        });
        // Cleared first so the final assert shows that finishing the massage turns clicks back on.
        mainWorking.isClickAvailble = false;
        Engine.Frame();
        // A 100-step drag across the foot is expected to give exactly half progress: alpha 0.5,
        // bar 0.5, the trail at the drag's end, the hand hidden and task 1 still open.
        Engine.Drag(new Vector2(-1, 0), new Vector2(1, 0), 100);
        Assert.Equal(0.5f, foot.GetComponent<SpriteRenderer>().color.a, 3);
        Assert.Equal(0.5f, bar.transform.localScale.x, 3);
        Assert.Equal(new Vector3(1, 0, 0), GameObject.Find("Trail").transform.position);
        Assert.False(hand.activeSelf || unlock.IsWorkDone[1]);
        // A longer drag back passes full progress. The panel hides, the bar resets to 0, task 1 is
        // marked, back and clicks are enabled, and the achievement sound plays.
        Engine.Drag(new Vector2(1, 0), new Vector2(-1, 0), 110);
        Assert.False(panel.activeSelf);
        Assert.Equal(0f, bar.transform.localScale.x);
        Assert.True(unlock.IsWorkDone[1] && back.GetComponent<tk2dButton>().enabled && mainWorking.isClickAvailble);
        Assert.True(Playing(SoundName.achievement));
        NoExceptions();
    }

    [Fact]
    public void J20_Songs()
    {
        SoundManager mfx = null; unlockScene unlock = null; GameObject panel = null, song = null, anim = null, fwd = null, pause = null;
        // toggle[0] is the sprite shown while paused and toggle[1] while playing.
        Sprite[] shapes = { Art("s0"), Art("s1") }, toggle = { Art("paused"), Art("playing") };
        Engine.Load(12, "songs", () =>
        {
            mfx = Sounds(); unlock = Unlock(2);
            Obj("eatable").AddComponent<BoxCollider>();
            Obj("BackButton").AddComponent<BoxCollider>().enabled = false;
            panel = Obj("mp3Panel", active: false);
            Add<btnmp3>(panel, b => b.updateSceneInfo = unlock.gameObject);
            Add<closeMain>(Box("close", 2.5f, 4, 0.5f, panel.transform), c => c.main = panel);
            song = Rend("song", panel.transform); anim = Rend("songAnim", panel.transform);
            fwd = Box("forward", 1, -3, 1, panel.transform);
            // The forward button's own AudioSource is the song voice, and it starts on clip v0.
            fwd.AddComponent<AudioSource>().clip = Clip("v0"); fwd.AddComponent<Animator>();
            Add<btnForward>(fwd, f => { f.GobjSong = song; f.GobjSongAnim = anim; f.songShapes = shapes; f.songVoice = new[] { Clip("v0"), Clip("v1") }; });
            pause = Box("pause", -1, -3, 1, panel.transform);
            Add<btnPause>(pause, p => { p.btnForward = fwd; p.toggle_Sprites = toggle; });
        });
        AudioSource music = mfx.musicSource, voice = fwd.GetComponent<AudioSource>();
        // Background music is started before the panel opens so the test can see opening pause it
        // and closing restore it.
        mfx.Play(SoundName.BGM_Game_Play, true);
        // Activating the panel alone stops the music, marks task 0 and starts the voice.
        panel.SetActive(true);
        Engine.Frame();
        Assert.False(music.isPlaying);
        Assert.True(unlock.IsWorkDone[0] && voice.isPlaying);

        // A forward tap switches the animated sprite and the voice clip right away and fires
        // "change". The song sprite only updates when changeSprite is sent.
        Engine.Tap(new Vector2(1, -3));
        Assert.Equal(shapes[1], anim.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal("v1", voice.clip.name);
        Assert.Equal(new[] { "change" }, fwd.GetComponent<Animator>().triggers);
        fwd.SendMessage("changeSprite");
        Assert.Equal(shapes[1], song.GetComponent<SpriteRenderer>().sprite);
        // With two voices, a second forward tap wraps back to v0.
        Engine.Tap(new Vector2(1, -3));
        Assert.Equal("v0", voice.clip.name);

        // The pause button toggles the voice and swaps its own sprite between the two toggle
        // sprites.
        Engine.Tap(new Vector2(-1, -3));
        Assert.False(voice.isPlaying);
        Assert.Equal(toggle[0], pause.GetComponent<SpriteRenderer>().sprite);
        Engine.Tap(new Vector2(-1, -3));
        Assert.True(voice.isPlaying);
        Assert.Equal(toggle[1], pause.GetComponent<SpriteRenderer>().sprite);

        // Closing hides the panel, stops the voice, resumes the same background track and
        // re-enables the back button's collider.
        Engine.Tap(new Vector2(2.5f, 4));
        Assert.False(panel.activeSelf || voice.isPlaying);
        Assert.True(music.isPlaying && GameObject.Find("BackButton").GetComponent<BoxCollider>().enabled);
        Assert.Equal("BGM_Game_Play", music.clip.name);
        // With the FuKSound pref at 1 and all sound stopped, opening and closing the panel again
        // must not restart the music.
        PlayerPrefs.SetInt("FuKSound", 1);
        mfx.StopAll();
        panel.SetActive(true);
        panel.SetActive(false);
        Assert.False(music.isPlaying);
        NoExceptions();
    }
}
