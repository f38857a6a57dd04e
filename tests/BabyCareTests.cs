/*
 * Plays the baby-care scenes end to end through Engine. Each test calls Scene, which loads level 9
 * and first builds two things: the unlockScene whose IsWorkDone flags record finished tasks, and
 * the effect and crying sound players. It then runs the test's own builder, which lays tools and
 * targets out at fixed world points. The tests tap, drag and press at those points and send by
 * hand, in the order the scripts expect, the animation events a clip would fire, advancing frames
 * or seconds between them. Assertions read task flags, sprite names, active states, Animator
 * triggers and AudioSource state, and each test ends with NoExceptions.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BabyCareTests : GameTest
{
    /// <summary>
    /// SR expects the named object to be found, while On is the presence check the assertions use
    /// for objects they only know by name.
    /// </summary>
    static SpriteRenderer SR(string n) => GameObject.Find(n).GetComponent<SpriteRenderer>();
    static bool On(string n) => GameObject.Find(n) != null;
    /// <summary>
    /// Clips(p) makes six clips named p0 to p5, so a clip's name shows which index a handler
    /// played: fx.clip.name == "fx3" means sound[3].
    /// </summary>
    static AudioClip[] Clips(string p) => Enumerable.Range(0, 6).Select(i => Clip(p + i)).ToArray();
    /// <summary>
    /// Lips reads the sprite name shown on the baby's lips object, such as open once the bottle
    /// reaches the mouth.
    /// </summary>
    static string Lips => SR("lips").sprite.name;
    /// <summary>
    /// a passes through to Obj as the active flag; inBowl, filledSpoon and mouthFood are built with
    /// it false and start inactive.
    /// </summary>
    static GameObject Spr(string n, float x = 0, float y = 0, Transform p = null, bool a = true)
    { GameObject g = Obj(n, x, y, p, a); g.AddComponent<SpriteRenderer>(); return g; }
    /// <summary>
    /// Tool adds an AudioSource to a Box; the bath tools and the diaper tabs are built this way.
    /// </summary>
    static GameObject Tool(string n, float x, float y) { GameObject g = Box(n, x, y); g.AddComponent<AudioSource>(); return g; }

    // The chosen baby (babyNumber 0) with its face, as baby[0].
    static GameObject[] Baby()
    {
        GameObject b = Obj("BabyAnimationController");
        // The five lip sprites are ordered open, smile, cry, rest, eat, so lip index 2 shows the
        // sprite named cry, which J24 reads on the chosen baby.
        Add<BabyAnimationController>(b, c => { c.lipExpression = Spr("lips", 0, 0, b.transform); c.lips = new[] { "open", "smile", "cry", "rest", "eat" }.Select(Art).ToArray(); });
        return new[] { b };
    }
    /// <summary>
    /// W adds a component and returns the same object so calls nest:
    /// W&lt;AnimatedSpoon&gt;(W&lt;Animator&gt;(Spr(...))) gives one object carrying a renderer, an
    /// Animator and AnimatedSpoon.
    /// </summary>
    static GameObject W<T>(GameObject g) where T : Component { g.AddComponent<T>(); return g; }
    /// <summary>
    /// u holds the four task flags the asserts read, and U is its object, handed to scripts as
    /// sceneUnlock or SceneUnlock; fx and cries are the sources of the effect and crying players.
    /// </summary>
    unlockScene u; GameObject U; AudioSource fx, cries;
    // Loads a baby scene: its tasks, the two effect players and what build adds.
    void Scene(System.Action build) => Engine.Load(9, "baby", () =>
    {
        // Flags 0 to 3 start false; nextScene starts inactive, and J23 expects it on only after
        // the towel, once the bath flags are set.
        U = Obj("unlock"); u = Add<unlockScene>(U, c => { c.IsWorkDone = new bool[4]; c.NextSceneIndication = Obj("nextScene", active: false); c.completionParticle = Obj("done"); });
        // The AudioSource is added to the same object after the handler is configured, and the
        // field keeps the source rather than the handler, because the tests check its clip, loop
        // and isPlaying.
        fx = Add<soundHandLer>(Obj("fx"), h => h.sound = Clips("fx")).gameObject.AddComponent<AudioSource>();
        cries = Add<mamaBabySoundHandler>(Obj("cries"), h => h.sound = Clips("cry")).gameObject.AddComponent<AudioSource>();
        // build runs after the shared objects exist, so its setup lambdas can hand U to the task
        // scripts.
        build();
    });

    void LampAt(GameObject nose)
    {
        // The lamp sits at (2, 3), which J22 taps; its lampOn child, the shade and closedEyes
        // start inactive and turn on when the baby sleeps.
        GameObject lamp = Box("Lamp", 2, 3);
        Obj("lampOn", 2, 3, lamp.transform, false);
        Add<Lamp>(lamp, l => { l.blackShade = Obj("shade", active: false); l.babyNossi = nose; l.sceneUnlock = U;
            l.hand = Obj("lampHand"); l.indecatorForTissue = Obj("tissueHint"); l.closedEyesStatic = Obj("closedEyes", active: false); });
    }

    // A touch that begins on a tool, moves it to a point, is held there, then lifts.
    static void Press(Vector2 from, Vector2 to, float seconds)
    {
        Engine.Touch(from, TouchPhase.Began);
        // end stops 1e-4 s short of the target so that a Time.time landing on it after float steps
        // adds no extra Moved touch; each Engine.Touch has to advance Time.time, or the loop would
        // not end.
        for (float end = Time.time + seconds - 1e-4f; Time.time < end;) Engine.Touch(to, TouchPhase.Moved);
        Engine.Touch(to, TouchPhase.Ended);
    }

    [Fact]
    public void J21_FeedTheBaby()
    {
        GameObject spoon = null, bottle = null, jar = null;
        Scene(() =>
        {
            LampAt(Obj("nose"));
            // The bottle's target at (0, 1.5) carries the Animator and AnimatedFidder; the Fidder
            // tool at (-2, -4) is what the test drags there.
            bottle = W<Animator>(Box("forFidder", 0, 1.5f));
            Add<AnimatedFidder>(bottle, a => a.sceneUnlock = U);
            Add<Fidder>(Box("Fidder", -2, -4), f => f.forFidder = bottle);
            // boul at (0, -2) and the hint are shared by Food and Spoon, and inBowl starts
            // inactive under the bowl.
            GameObject boul = Box("boul", 0, -2), inBowl = Spr("inBowl", 0, -2, boul.transform, false), hint = Obj("hint");
            Spr("dummyFood");
            jar = W<Animator>(Box("jar", 2, -4));
            Add<Food>(jar, f => { f.boul = boul; f.food = inBowl; f.handHint = hint; f.boulFullSp = Art("full"); });
            spoon = W<AnimatedSpoon>(W<Animator>(Spr("filledSpoon", 0, 1.5f, a: false)));
            Add<Spoon>(Box("Spoon", -2, -2), s => { s.forSpoon = Box("forSpoon", 0, 1.5f); s.filledSpoon = spoon; s.food = Spr("mouthFood", a: false);
                s.boul = boul; s.baby = Baby(); s.sceneUnlock = U; s.handHint = hint; });
        });
        Engine.Frame();

        // Dropping the bottle on its target fires on once. The events that follow stand in for the
        // bottle clip: objInPosition opens the lips and plays fx0, then soundEnd and animEnd end
        // it, and a frame later task 2 is set and the Fidder shows again.
        Engine.Drag(V(-2, -4), V(0, 1.5f), 2);
        Assert.Equal(new[] { "on" }, bottle.GetComponent<Animator>().triggers);
        bottle.SendMessage("objInPosition");
        Assert.True(Lips == "open" && fx.isPlaying && fx.clip.name == "fx0");
        bottle.SendMessage("soundEnd"); bottle.SendMessage("animEnd"); Engine.Frame();
        Assert.True(!fx.isPlaying && u.IsWorkDone[2] && SR("Fidder").enabled);

        // A tap on the jar at (2, -4) starts its clip; its three events, sent in that order, leave
        // the bowl showing the full sprite.
        Engine.Tap(V(2, -4));
        Assert.Equal(new[] { "on" }, jar.GetComponent<Animator>().triggers);
        foreach (string e in new[] { "inPosition", "boulFull", "atAnimEnd" }) jar.SendMessage(e);
        Assert.Equal("full", SR("boul").sprite.name);
        // Feeding needs two spoon trips, with task 3 still false before each; a trip is a drag,
        // spoonInPosition, 2.5 s, AnimEnd and a frame.
        for (int i = 0; i < 2; i++)
        {
            Assert.False(u.IsWorkDone[3]);
            Engine.Drag(V(-2, -2), V(0, 1.5f), 2);
            spoon.SendMessage("spoonInPosition"); Engine.Run(2.5f);
            spoon.SendMessage("AnimEnd"); Engine.Frame();
        }
        // After the second trip the bowl food is gone but the lamp hint is not yet up; two frames
        // later task 3 is set and lampHand shows.
        Assert.False(On("inBowl") || On("lampHand"));
        Engine.Frames(2);
        Assert.True(u.IsWorkDone[3] && On("lampHand"));
        NoExceptions();
    }

    [Fact]
    public void J22_SleepAndNose()
    {
        GameObject nose = null;
        Scene(() =>
        {
            nose = Box("nose", 0, 1, 0.5f);
            LampAt(nose);
            Add<Tissue>(Box("Tissue", -2, -4), t => { t.usedTissueBox = Obj("usedBox", active: false); t.nossi = nose;
                t.sceneUnlock = U; t.handIndecator = Obj("hand"); });
        });
        Vector2 lamp = V(2, 3), tissue = V(-2, -4), noseAt = V(0, 1);
        Engine.Frame();

        // Tapping the lamp puts the baby to sleep and turns on the shade, the lit lamp and the
        // closed eyes.
        Engine.Tap(lamp);
        Assert.True(Lamp.isSleeping && On("shade") && On("lampOn") && On("closedEyes"));
        // While the baby is asleep, a tissue press on the nose and a second lamp tap change
        // nothing: the baby sleeps on, the nose stays opaque and neither task is done.
        Press(tissue, noseAt, 0.5f);
        Engine.Tap(lamp);
        Assert.True(Lamp.isSleeping && nose.GetComponent<SpriteRenderer>().color.a == 1);
        Assert.False(u.IsWorkDone[0] || u.IsWorkDone[1]);

        // After 4.5 s more of sleep, task 1 is set and fx loops sound[3]; a lamp tap then wakes
        // the baby, stops the sound, hides the shade and shows the tissue hint.
        Engine.Run(4.5f);
        Assert.True(u.IsWorkDone[1] && fx.isPlaying && fx.loop && fx.clip.name == "fx3");
        Engine.Tap(lamp);
        Assert.False(Lamp.isSleeping || fx.isPlaying || On("shade") || !On("tissueHint"));
        // Once the baby is awake, the same press wipes the nose: task 0 is set and the nose is
        // deactivated.
        Press(tissue, noseAt, 0.5f);
        Assert.True(u.IsWorkDone[0] && !nose.activeSelf);
        NoExceptions();
    }

    [Fact]
    public void J23_Bath()
    {
        GameObject foam = null, anim = null;
        Animator face = null;
        Scene(() =>
        {
            GameObject hair = Box("hair", 0, 2.5f, 1.5f), lather = Box("lather", 0, 0, 2), hat = Spr("hat"), moch = Spr("moch"), drops = Obj("drops", active: false);
            GameObject mover = Obj("hintMover");
            // The fourth hint position, (1, -3), is where hintMover is checked once the shower is
            // done.
            Add<showHintBathingMain>(mover, h => { h.positions = new[] { V(0, 0), V(0, 0), V(0, 0), V(1, -3) }; h._hint = Obj("bathHint", 0, 0, mover.transform, false); });
            foam = Spr("foam", a: false);
            anim = W<ShampoAnimEnd>(W<Animator>(Spr("shampooAnim")));
            GameObject bottle = Tool("Shampoo", -1.2f, -4);
            Add<shampo>(bottle, s => { s.forShampo = hair; s.shampoAnim = anim; s.shampoSolotion = foam; s.hand = Obj("shampooHand"); });
            Add<Sponge>(Tool("Sponge", 0, -4), s => { s.ForSpong = hair; s.forShampo = foam; s.Hat = hat; s.moch = moch; s.hand = Obj("spongeHand");
                // Hat and moch share one array of five sprites, hat0 to hat4.
                s.HatSp = s.mochSp = Enumerable.Range(0, 5).Select(i => Art("hat" + i)).ToArray(); });
            // The Animator is added to the baby inside Soap's setup so the test can read its bool
            // and trigger after soaping.
            Add<Soap>(Tool("Soap", -2.5f, -4), s => { s.ForSoap = lather; s.Dirt = Spr("dirt"); s.baby = Baby(); face = s.baby[0].AddComponent<Animator>(); });
            Add<Shower>(Tool("Shower", 1.2f, -4), s => { s.ForSoap = lather; s.Shampo = bottle; s.shampoSolotion = foam; s.Hat = hat; s.moch = moch;
                s.showerPartical = Obj("showerDrops"); s.bodyDrops = drops; s.sceneUnlock = U; });
            Add<Towel>(Tool("Towel", 2.5f, -4), t => { t.forTowel = Box("body", 0, -0.5f, 2); t.bodyDrop = drops; t.sceneUnlock = U; });
        });
        SpriteRenderer hat = SR("hat");
        Engine.Frame();

        // Shampoo dragged onto the hair at (0, 2.5) fires on, shows the foam and sets the static
        // isShampoDone; AnimEnd plus a frame brings back the bottle and its hand hint.
        Engine.Drag(V(-1.2f, -4), V(0, 2.5f), 2);
        Assert.Equal(new[] { "on" }, anim.GetComponent<Animator>().triggers);
        Assert.True(foam.activeSelf && shampo.isShampoDone);
        anim.SendMessage("AnimEnd"); Engine.Frame();
        Assert.True(SR("Shampoo").enabled && On("shampooHand"));

        // Sponging for 0.6 s and then waiting 2 s clears the foam and puts hat0 on the hat at full
        // alpha.
        Press(V(0, -4), V(0, 2.5f), 0.6f); Engine.Run(2f);
        Assert.True(!foam.activeSelf && hat.sprite.name == "hat0" && hat.color.a == 1);

        // Soap held for 2.2 s on the lather at the origin removes the dirt, sets eyeCloseToCry,
        // fires only handwave and loops cry0 on the crying player.
        Press(V(-2.5f, -4), V(0, 0), 2.2f);
        Assert.True(!On("dirt") && face.GetBool("eyeCloseToCry") && cries.isPlaying && cries.loop && cries.clip.name == "cry0");
        Assert.Equal("handwave", face.triggers.Single());

        // Holding the shower for 1.5 s stops both players, sets tasks 0 to 2 and leaves 3 for the
        // towel; it also shows bathHint and the body drops, with hintMover at (1, -3). Two seconds
        // later AppController.HatMoch is 1.
        Engine.Hold(V(1.2f, -4), 1.5f);
        Assert.False(cries.isPlaying || fx.isPlaying);
        Assert.Equal(new[] { true, true, true, false }, u.IsWorkDone);
        Assert.True(On("bathHint") && On("drops") && GameObject.Find("hintMover").transform.position == new Vector3(1, -3, 0));
        Engine.Run(2f);
        Assert.Equal(1, AppController.HatMoch);

        // The towel pressed on the body at (0, -0.5) clears the drops, and a frame later the
        // next-scene sign shows.
        Press(V(2.5f, -4), V(0, -0.5f), 1.2f); Engine.Frame();
        Assert.True(!On("drops") && On("nextScene"));
        NoExceptions();
    }

    [Fact]
    public void J24_DiaperAndPowder()
    {
        GameObject panel = null, dirty = null, anim = null;
        GameObject[] babies = null;
        // Set before the scene loads, babyNumber 1 selects the second of the two babies built
        // below.
        AppController.babyNumber = 1;
        Scene(() =>
        {
            Spr("face-for-boy");
            // back is checked to turn off while the diaper panel or the powder is in use and to
            // come on again after each task.
            W<tk2dButton>(W<BoxCollider>(Obj("BackButton", 0, 4.5f)));
            dirty = Obj("dirtyDiaper", active: false);
            Add<diperActivation>(Obj("timer"), d => { d.GandaDiper = dirty; d.chosniListner = Spr("nipple"); d.baby = babies = Baby().Concat(Baby()).ToArray(); });
            panel = Obj("panel", active: false);
            GameObject target = Box("target", 0, 0, 1, panel.transform), flap = Obj("flap", 0, 0, panel.transform), hand = Obj("diaperHand", 0, 0, panel.transform);
            // The four tabs sit at x = -2 + 1.2i (-2, -0.8, 0.4 and 1.6) and y -3; each is later
            // dragged onto target at the origin.
            for (int i = 0; i < 4; i++)
                Add<diaperFliping>(Tool("tab" + i, -2 + i * 1.2f, -3), f => { f.transform.parent = panel.transform; f.OtherObject = target; f.FlipingObj = flap;
                    f.rotationAngle = 45; f.main = panel; f.dirtToHide = dirty; f.hand = hand; f.SceneUnlock = U; });
            Add<mainWorking>(Box("diaperBtn", -2.5f, -4.5f), m => { m.MainItem = panel; m.otherItems = new[] { panel }; });
            GameObject powder = Box("powder", 2.5f, -4.5f), top = Spr("top", 2.5f, -4.5f, powder.transform);
            anim = W<Animator>(Box("powderOnBaby", 0, 1, 2, active: false));
            GameObject puff = W<deActivatePowderPrefabe>(Spr("puff", 0, 0, Obj("prefabs", active: false).transform)), particles = Obj("particles", 0, 1, active: false);
            Add<spawnerPowder>(particles, s => { s.ObjectToShow = puff; s.SpawnTimeDelay = 0.5f; });
            Add<powderAnim>(anim, p => { p.powderMain = powder; p.Child = Obj("cloud", 0, 1, anim.transform); p.particles = particles; p.SceneUnlock = U; });
            Add<dragePowder>(powder, d => { d.OtherObject = anim; d.powderChiled = top; });
        });
        tk2dButton back = GameObject.Find("BackButton").GetComponent<tk2dButton>();
        Engine.Frame();

        // Five seconds in, the chosen baby loops cry0 and the dirty diaper shows; tapping the
        // diaper button at (-2.5, -4.5) then opens the panel and the hand and disables back.
        Engine.Run(5f);
        Assert.Equal(new[] { null, "cry" }, babies.Select(b => R(b.transform.GetChild(0).gameObject).sprite?.name)); // the chosen baby cries
        Assert.True(dirty.activeSelf && cries.isPlaying && cries.loop && cries.clip.name == "cry0");
        Engine.Tap(V(-2.5f, -4.5f));
        Assert.True(panel.activeSelf && On("diaperHand") && !back.enabled);
        for (int i = 0; i < 4; i++) Engine.Drag(V(-2 + i * 1.2f, -3), V(0, 0), 2);
        Engine.Run(0.5f);
        // After the four tabs and 0.5 s, task 2 is set, back is on, the crying has stopped, and
        // both the panel and the dirty diaper are hidden.
        Assert.False(!u.IsWorkDone[2] || !back.enabled || cries.isPlaying || panel.activeSelf || dirty.activeSelf || diperActivation.IsCrying);

        u.IsWorkDone[2] = false; // the powder reports task 2 itself
        // The powder dragged onto powderOnBaby at (0, 1) fires rotate, sets task 2 and hides both
        // the powder and back.
        Engine.Drag(V(2.5f, -4.5f), V(0, 1), 2);
        Assert.Equal(new[] { "rotate" }, anim.GetComponent<Animator>().triggers);
        Assert.False(!u.IsWorkDone[2] || SR("powder").enabled || back.enabled);
        // With SpawnTimeDelay 0.5, a puff clone is fading by 0.6 s, gone a second later and back a
        // second after that.
        anim.SendMessage("activeateParticles"); Engine.Run(0.6f);
        Assert.True(SR("puff(Clone)").color.a < 1);
        Engine.Run(1f);
        Assert.False(On("puff(Clone)"));
        Engine.Run(1f);
        Assert.True(On("puff(Clone)"));
        // The last two events end the powder: task 3 is set, clicks are allowed again, and back
        // and the powder show again.
        anim.SendMessage("deactivateParticles"); anim.SendMessage("endingAnim");
        Assert.True(u.IsWorkDone[3] && mainWorking.isClickAvailble && back.enabled && SR("powder").enabled);
        NoExceptions();
    }

    [Fact]
    public void J25_BabyRoom()
    {
        GameObject bed = null, beds = null, toys = null;
        Scene(() =>
        {
            Add<ExpandableItems>(Obj("Expandable Items"), e => e.Items = new GameObject[0]);
            Add<lightsOff>(Box("switch", 2.5f, 4), l => l.Shap = Obj("roomShade", active: false));
            beds = Obj("beds", active: false); toys = Obj("toys", active: false);
            // The buttons sit at x = -2.5 + 1.2i: btn0, for beds, at -2.5 and btn1, for toys, at
            // -1.3.
            for (int i = 0; i < 2; i++)
                Add<bntClick>(Box("btn" + i, -2.5f + i * 1.2f, -4), b => { b.btnNumber = i; b.scrollers = new[] { beds, toys }; });
            bed = W<Animator>(Spr("bed")); Spr("bedFront", 0, 0, bed.transform);
            GameObject still = Spr("bedStatic"); Spr("stillFront", 0, 0, still.transform);
            Add<listner>(bed, l => { l.indexNumUnlock = 2; l.SceneUnlock = U; l.scroller = beds; l.path = "bed ("; l.staticSprite = still; l.isBed = true; });
            foreach (string n in new[] { "nipple", "toy" })
                Add<ListnerLoadByPath>(Spr(n), l => { l.SceneUnlock = U; l.isNipple = n == "nipple"; l.isToy = n == "toy"; l.Path = n + " ("; });
            W<toyScript>(W<Animator>(Tool("teddy", 1, -4)));
            Add<babyAnimScript>(Obj("babyAnim"), b => b.sounds = Clips("baby")).gameObject.AddComponent<AudioSource>();
        });
        Vector2 lamp = V(2.5f, 4), bedBtn = V(-2.5f, -4), toyBtn = V(-1.3f, -4), teddy = V(1, -4);
        Engine.Frame();

        // With the lights off, the bed button opens nothing; with them back on it opens beds, and
        // the toy tap right after leaves toys closed.
        Engine.Tap(lamp); Engine.Tap(bedBtn);
        Assert.True(On("roomShade") && !beds.activeSelf);
        Engine.Tap(lamp); Engine.Tap(bedBtn); Engine.Tap(toyBtn);
        Assert.True(!On("roomShade") && !toys.activeSelf && beds.activeSelf);

        // Choosing bed 3 fires start, sets task 2, closes the beds and loads a front sprite whose
        // path ends in front/bed (3). OnAnimationEnd then moves the choice to bedStatic as bed (3)
        // and clears bed, and the toy button now opens toys.
        bed.SendMessage("IndexRecieved", 3);
        Assert.Equal(new[] { "start" }, bed.GetComponent<Animator>().triggers);
        Assert.True(u.IsWorkDone[2] && !beds.activeSelf && SR("bedFront").sprite.name.EndsWith("front/bed (3)"));
        bed.SendMessage("OnAnimationEnd"); Engine.Tap(toyBtn);
        Assert.True(SR("bedStatic").sprite.name == "bed (3)" && SR("bed").sprite == null && toys.activeSelf);

        diperActivation.IsCrying = true; diperActivation.IsClean = false; mamaBabySoundHandler.playClip(0, true); // a wet, crying baby
        // Picking nipple 1 for that baby sets task 0, marks it clean and stops the crying.
        GameObject.Find("nipple").SendMessage("IndexRecieved", 1);
        Assert.True(u.IsWorkDone[0] && diperActivation.IsClean && !diperActivation.IsCrying && !cries.isPlaying);
        // Toy 2 sets task 1 and shows toy (2).
        GameObject.Find("toy").SendMessage("IndexRecieved", 2);
        Assert.True(u.IsWorkDone[1] && SR("toy").sprite.name == "toy (2)");

        Animator toy = GameObject.Find("teddy").GetComponent<Animator>();
        // A second tap while the teddy plays gives no new trigger. After AnimEnd a tap triggers
        // again, and TeddyMovement plus 2.1 s leaves the teddy at (-2.61, -2.64).
        Engine.Tap(teddy); Engine.Tap(teddy);
        Assert.True(toy.GetComponent<AudioSource>().isPlaying && toy.triggers.Count == 1);
        toy.SendMessage("AnimEnd"); Engine.Tap(teddy);
        Assert.Equal(2, toy.triggers.Count);
        toy.SendMessage("TeddyMovement"); Engine.Run(2.1f);
        Assert.Equal(new Vector3(-2.61f, -2.64f, 0), toy.transform.position);

        AudioSource voice = GameObject.Find("babyAnim").GetComponent<AudioSource>();
        // NormalState followed by gigle sets state N and plays baby0; after stopSound and with
        // AppController.IsSound false, clap plays nothing.
        voice.SendMessage("NormalState"); voice.SendMessage("gigle");
        Assert.True(babyAnimScript.babyAnimState == "N" && voice.isPlaying && voice.clip.name == "baby0");
        voice.SendMessage("stopSound"); AppController.IsSound = false; voice.SendMessage("clap");
        Assert.False(voice.isPlaying);
        NoExceptions();
    }
}
