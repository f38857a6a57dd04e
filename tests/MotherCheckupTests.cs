/*
 * Tests the mother's checkup, feeding and juice scenes. Mother builds the parts all of them share:
 * named eye and hand objects, a hand path, the mother with a lip controller fed one sprite per
 * LipAnim name, an eight-clip sound handler and a five-task unlockScene. CheckupScene, FeedScene
 * and JuiceScene run inside Engine.Load and fill the fields the tests then read. Gesture turns a
 * drag into Began, Moved, Stationary and Ended touches, and SendMessage calls invoke
 * animation-event methods directly. Asserts check task flags, lip sprite names, animator triggers
 * and the clip name on the sound handler's source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.ProjectNamespace;
using UnityEngine;
using Xunit;

public class MotherCheckupTests : GameTest
{
    /// <summary>
    /// Filled by the scene builders and read by the tests. xUnit makes a new instance per test, so
    /// these never carry over between tests.
    /// </summary>
    GameObject mom, arm, heart, beat, tableBP, stetho, sAnim, cream2, usAnim, dialog, mask, face, swet, tablet, mouth;
    GameObject panel, glass, fill, table, pourer, water, green, machine, hintJug, item;
    GameObject[] hints, anims;
    GameObject dlg, hand;
    SpriteRenderer lips, baby;
    AudioSource sfx;
    unlockScene unlock;
    /// <summary>
    /// Valid only after Mother has created unlock.
    /// </summary>
    bool[] Done => unlock.IsWorkDone;

    static List<string> Triggers(GameObject go) => go.GetComponent<Animator>().triggers;
    /// <summary>
    /// An and Sp return their argument so they can be nested inside other builder calls.
    /// </summary>
    static GameObject An(GameObject go) { go.AddComponent<Animator>(); return go; }
    static GameObject Sp(GameObject go) { go.AddComponent<SpriteRenderer>(); return go; }

    // Touch down at from, move to to, stay hold seconds, lift unless end is false.
    static void Gesture(Vector2 from, Vector2 to, float hold = 0, int steps = 10, bool end = true)
    {
        Engine.Touch(from, TouchPhase.Began);
        // Moved touches land at evenly spaced points, and the last one (i == steps) is exactly at
        // to.
        for (int i = 1; i <= steps; i++) Engine.Touch(Vector2.Lerp(from, to, i / (float)steps), TouchPhase.Moved);
        // The 1e-4 slack stops float drift in the summed DeltaTime from adding an extra Stationary
        // frame. A hold of 0 sends none.
        for (float t = 0; t < hold - 1e-4f; t += Engine.DeltaTime) Engine.Touch(to, TouchPhase.Stationary);
        if (end) Engine.Touch(to, TouchPhase.Ended);
    }

    // The chosen mother, her eyes, hands and hand path; the effects, sounds and tasks.
    GameObject Mother()
    {
        foreach (string n in new[] { "left eye", "ri8 eye", "lefthand", "righthand" }) Obj(n);
        Add<iTweenPath>(Obj("path"), p => { p.pathName = "righthandPath"; p.nodes = new List<Vector3> { Vector3.zero, Vector3.one }; });
        GameObject m = An(Obj("mama1")), l = Obj("lips", 0, 3, m.transform);
        lips = l.AddComponent<SpriteRenderer>();
        // Lip sprites are made from every LipAnim name in declared order, so asserts compare
        // against names such as "Crying", "Smile" and "MouthOpen".
        Add<MomyAnimationController>(m, c => { c.lipExpression = l; c.lips = Enum.GetNames(typeof(LipAnim)).Select(Art).ToArray(); });
        sfx = Obj("soundHandLer").AddComponent<AudioSource>();
        // Clips are named sfx0 to sfx7, and tests tell which effect played by name: sfx3 for the
        // stethoscope, sfx4 for the ultrasound and eating, and sfx2 for the tablet.
        Add<soundHandLer>(sfx.gameObject, s => s.sound = Enumerable.Range(0, 8).Select(i => Clip("sfx" + i)).ToArray());
        Sounds();
        // One object serves as both the next-scene indicator and the completion particle.
        unlock = Add<unlockScene>(Obj("unlock"), u => { u.IsWorkDone = new bool[5]; u.NextSceneIndication = u.completionParticle = Obj("fx"); });
        return m;
    }

    void Checkup()
    {
        // One frame after loading lets the scene update once before any input arrives.
        Engine.Load(6, "checkup", CheckupScene);
        Engine.Frame();
    }

    void CheckupScene()
    {
        mom = Mother();
        // x is a spare object reused for hands, hints and tables the tests never inspect. belly at
        // (0, -1) is the target for both cream and probe.
        GameObject u = unlock.gameObject, x = Obj("x"), belly = Box("belly", 0, -1), monitor = Obj("monitor");
        An(Obj("BpCounting"));
        heart = An(Obj("beat", active: false)); tableBP = Obj("tableBP");
        arm = An(Box("arm", -2, 1));
        Add<BloodPressureAnim>(arm, a => { a.tableBloodPressure = tableBP; a.heartBeat = heart; a.sceneUnlocker = u; });
        // The cuff at (-2.5, -4) is dragged onto the arm at (-2, 1).
        Add<BloodPressure>(Box("cuff", -2.5f, -4), b => { b.forbloodPressure = arm; b.heartBeat = heart; b.tableBloodPressure = tableBP; });
        stetho = Box("stetho", -1.25f, -4); beat = Obj("heart", active: false);
        // The stethoscope at (-1.25, -4) drops onto the chest at (0, 1).
        Add<StathoScop>(stetho, s => { s.handAnim = s.tableStathoScop = s.hint = x; s.forStathoScop = Box("chest", 0, 1); s.heart = beat; s.sceneUnlocker = u; });
        Add<StathoScopAnim>(sAnim = Sp(Obj("sAnim")), s => s.stathoScopObj = stetho);

        cream2 = Sp(Obj("cream2", active: false));
        // The cream tube at (0, -4) drops onto the belly. cream2 is what J13 waits on before a
        // scan can work.
        Add<CreamTube>(Box("cream", 0, -4), c => { c.forCream = belly; c.tubeCream1 = Sp(Obj("cream1", active: false)); c.tubeCream2 = cream2; c.HandAnim = c.hint = x; c.mamas = new[] { mom }; });
        Obj("screen", parent: monitor.transform);
        usAnim = An(Sp(Obj("usAnim")));
        dialog = Obj("dialog", active: false);
        Add<Cancel>(Box("cancel", 2, 2, 1, dialog.transform));
        baby = Sp(Obj("baby")).GetComponent<SpriteRenderer>();
        // The dialog's baby sprite is chosen from the four babyN sprites by
        // AppController.babyNumber, as J13 asserts.
        Add<UltraSoundAnim>(usAnim, a => { a.ultraSoundSuccess = dialog; a.tableUltraSound = a.monitor = monitor; a.dialogBox = baby.gameObject; a.sceneUnlocker = u; a.dialogBoxSp = Enumerable.Range(0, 4).Select(i => Art("baby" + i)).ToArray(); });
        Add<UltraSound>(Box("probe", 1.25f, -4), p => { p.handAnim = p.tableUltraSound = x; p.forUltraSound = belly; p.monitor = monitor; p.ultraSoundAnim = usAnim; });

        face = An(Box("face", 0, 3.5f)); swet = Obj("swet", active: false);
        mask = Box("mask", 2.5f, -4);
        // The mask at (2.5, -4) drops onto the face at (0, 3.5).
        Add<OxygenMask>(mask, o => { o.forOxygenMask = face; o.swet = swet; o.hand = x; });
        Add<OxygenMaskAnim>(face, o => { o.oxygenMaskObj = mask; o.swet = swet; o.sceneUnlocker = u; });
        mouth = Box("mouth", 0, 2.8f); tablet = Box("tablet", 2.5f, -2.5f);
        // The tablet at (2.5, -2.5) drops onto the mouth at (0, 2.8).
        Add<Tablet>(tablet, t => { t.sceneUnlock = u; t.forTablet = mouth; t.mama = new[] { mom }; });
    }

    [Fact]
    public void J12_BloodPressureAndStethoscope()
    {
        Checkup();
        // A cuff drop makes the arm opaque, shows the heart with "startHeartBeat" and hides the BP
        // table.
        Gesture(V(-2.5f, -4), V(-2, 1));
        Assert.True(R(arm).color.a == 1 && heart.activeSelf && !tableBP.activeSelf && Triggers(heart)[0] == "startHeartBeat");
        Gesture(V(-2.5f, -4), V(-2, 1)); // the cuff is busy until its clip ends
        Assert.Equal(new[] { "on" }, Triggers(arm));
        // These messages invoke the arm's animation events. Start turns the lips to Crying, the
        // end count turns them to Smile and plays the counter out.
        arm.SendMessage("AtStartBP");
        Assert.Equal("Crying", lips.sprite.name);
        arm.SendMessage("BPEndCount");
        Assert.Equal("Smile", lips.sprite.name);
        Assert.Equal(new[] { "bpCount", "Exit" }, Triggers(GameObject.Find("BpCounting")));
        // Task 1 waits for the final AtEnimEnd event, not for the drop.
        Assert.False(Done[1]);
        arm.SendMessage("AtEnimEnd");
        Assert.True(Done[1] && tableBP.activeSelf && !heart.activeSelf);

        // The stethoscope is held on the chest without lifting. The heartbeat loops sfx3, and task
        // 3 is marked while the touch is still down.
        Gesture(V(-1.25f, -4), V(0, 1), 0.1f, end: false);
        Assert.True(beat.activeSelf && sfx.isPlaying && sfx.loop && sfx.clip.name == "sfx3" && Done[3]);
        // Lifting hides the heart and stops the loop.
        Engine.Touch(V(0, 1), TouchPhase.Ended);
        Assert.False(beat.activeSelf || sfx.isPlaying);
        sAnim.SendMessage("AtEnimEnd");
        Assert.False(R(sAnim).enabled);
        NoExceptions();
    }

    [Fact]
    public void J13_Ultrasound()
    {
        Checkup();
        Gesture(V(1.25f, -4), V(0, -1)); // no cream yet: no scan
        Assert.False(R(usAnim).enabled);
        // Cream needs a 0.8 s hold on the belly before cream2 shows.
        Gesture(V(0, -4), V(0, -1), 0.8f);
        Assert.True(cream2.activeSelf);

        Gesture(V(1.25f, -4), V(0, -1));
        // With cream on, the scan shows the ultrasound animation fully opaque.
        Assert.True(R(usAnim).enabled && R(usAnim).color.a == 1f);
        // The success dialog appears between 0.9 s and 1.1 s after the scan and plays sfx4.
        Engine.Run(0.9f);
        Assert.False(dialog.activeSelf);
        Engine.Run(0.2f);
        Assert.True(dialog.activeSelf && sfx.clip.name == "sfx4");
        Assert.Equal("baby" + AppController.babyNumber, baby.sprite.name);
        // The cancel button at (2, 2) closes the dialog and fires the animation's "on" trigger
        // exactly once.
        Engine.Tap(V(2, 2));
        Assert.False(dialog.activeSelf);
        Assert.Equal(new[] { "on" }, Triggers(usAnim));
        // After atAnimEnd and one frame, task 2 is marked, the sweat shows and the animation
        // hides.
        usAnim.SendMessage("atAnimEnd");
        Engine.Frame();
        Assert.True(Done[2] && swet.activeSelf && !R(usAnim).enabled);
        Engine.Run(2.1f); // the cream fades away
        Assert.False(cream2.activeSelf);
        NoExceptions();
    }

    [Fact]
    public void J14_OxygenMaskAndTablet()
    {
        Checkup();
        Engine.Run(1.2f); // past the mother's idle mouth opening
        // The mask drop hides the mask, shows the face animation and fires a single "on".
        Gesture(V(2.5f, -4), V(0, 3.5f));
        Assert.True(!mask.activeSelf && R(face).enabled && Triggers(face).Single() == "on");
        Gesture(V(2.5f, -2.5f), V(0, 2.8f)); // no tablet while the mask is on
        Assert.False(R(mouth).enabled || Done[0]);
        // Breath start sets the lips to Crying and plays the breath sound. AtEnimEnd marks task 4,
        // returns the mask and hides sweat and face.
        face.SendMessage("startBreathSound");
        Assert.Equal("Crying", lips.sprite.name);
        Assert.True(Playing(SoundName.breath));
        face.SendMessage("AtEnimEnd");
        Assert.True(Done[4] && mask.activeSelf && !swet.activeSelf && !R(face).enabled);

        // With the mask off, the tablet works: the mouth opens, task 0 is marked and sfx2 plays.
        Gesture(V(2.5f, -2.5f), V(0, 2.8f));
        Assert.True(lips.sprite.name == "MouthOpen" && Done[0] && sfx.clip.name == "sfx2");
        // After 5 frames the mouth overlay is partly faded in and the tablet hidden. After 20 more
        // the overlay is gone and the tablet is back.
        Engine.Frames(5);
        Assert.True(R(mouth).enabled && R(mouth).color.a < 1 && !R(tablet).enabled);
        Engine.Frames(20);
        Assert.True(!R(mouth).enabled && R(tablet).enabled);
        NoExceptions();
    }

    // Five foods in two rows of three; the last cell stays empty.
    static Vector2 Item(int i) => V((50 + 100 * (i % 3) - 400) / 128f, -3.2f - 100 / 128f * (i / 3));

    void FeedScene()
    {
        mom = Mother();
        dlg = An(Sp(Obj("dialog")));
        // The dialog asks for one of food 0 to 2, which is why J15 can use (wanted + 1) % 3 as a
        // different food.
        Add<loadEatableDialog>(dlg, d => { d.maxEatables = 3; d.path = "food ("; });
        Add<eatablesScripts>(Obj("eatables"), e => { e.eatAblesDialog = dlg; e.Hand = hand = Obj("hand"); });
        // Only food 4 is locked, and it needs 3 games played.
        Add<UnlockedArray>(Obj("unlocked"), a => a.eatAbles = new[] { 0, 0, 0, 0, 3 });
        GameObject scroller = Obj("EatableScroller");
        item = Box("item", 2.5f, 0);
        Add<ItemButtonScroller>(scroller, s =>
        {
            // Six styles with 100×100 backgrounds, laid out horizontally in 2 rows, give the grid
            // that Item maps indices onto.
            s.optionsSkin = new GUISkin { customStyles = Enumerable.Range(0, 6).Select(i => new GUIStyle { normal = { background = new Texture2D(100, 100) } }).ToArray() };
            s.rowSelectedStyle = new GUIStyle(); s.windowPosition = V(0, 1000); s.windowSize = V(800, 280); s.parallelItems = 2;
            s.orientation = ItemButtonScroller.ORIENTATION.HORIZONTAL; s.isItemsLock = s.SendIndexInStart = true; s.listener = item;
        });
        Add<ListnarEatables>(item, l => { l.Path = "food ("; l.hand = hand; });
        Add<DragEatableListner>(item, d => { d.mumMouth = Box("mouth", 0, 3); d.mama = new[] { mom }; d.Dialog = dlg; d.scrollerl = scroller; d._unclockScene = unlock.gameObject; });
    }

    [Fact]
    public void J15_FeedTheMother()
    {
        Engine.Load(7, "feed", FeedScene);
        // With 1 game played, tapping food 4 (needs 3) opens the purchase dialogue with toPlay = 3
        // - 1 = 2.
        AppController.gamePlayed = 1;
        Engine.Run(1.1f);
        // Sent after 1.1 s so the wanted food is set before the test reads it.
        dlg.SendMessage("ChangeEatable"); // the dialog clip's event
        int wanted = AppController.MC_EatableNumber;
        Assert.Equal($"food ({wanted})", R(dlg).sprite.name);
        Engine.Tap(Item(4)); // locked: 3 games needed, 1 played
        Assert.True(AppController.showPurchaseDialogue && AppController.toPlay == 2 && hand.activeSelf);

        // The wanted food is dragged to the mouth at (0, 3) over 20 steps and held 0.3 s. This
        // hides the hand, marks task 2, opens the mouth, plays sfx4 and clears the dialog.
        Gesture(Item(wanted), V(0, 3), 0.3f, 20);
        Assert.True(!hand.activeSelf && R(item).sprite.name == $"food ({wanted})" && Done[2]);
        Assert.True(lips.sprite.name == "MouthOpen" && sfx.clip.name == "sfx4" && R(dlg).sprite == null);
        Assert.Equal(new[] { "start", "stop" }, Triggers(dlg));
        int other = (wanted + 1) % 3;
        // At 2.5 s a new pick is still blocked, and at 3 s it is taken and the dialog restarts.
        Engine.Run(2.5f);
        Engine.Tap(Item(other)); // the picker waits 3 s after the wanted food
        Assert.Equal(wanted, ListnarEatables.SelectedEatable);
        Engine.Run(0.5f);
        Engine.Tap(Item(other));
        Assert.Equal(other, ListnarEatables.SelectedEatable);
        Assert.Equal("start", Triggers(dlg).Last());
        Engine.Run(0.5f);
        Engine.Tap(Item(5)); // the empty cell picks nothing
        Assert.Equal(other, ListnarEatables.SelectedEatable);
        NoExceptions();
    }

    void JuiceScene()
    {
        mom = Mother();
        // cap is only another name for x.
        GameObject x = Obj("x"), cap = x, jugCap = An(Sp(Obj("jugCap")));
        Obj("BackButton").AddComponent<tk2dButton>();
        Obj("eatable").AddComponent<BoxCollider>();
        Sprite[] fruits = Enumerable.Range(0, 6).Select(i => Art("fruit" + i)).ToArray();
        glass = Box("glass", -2, -2);
        fill = Box("fill", -2, -1.4f, 0.5f, glass.transform);
        Add<ShowPixels>(fill, s => s.WantToEmpty = true);
        Add<juceGlassDinking>(glass, j => { j.OtherObject = Box("mouth", 0, 3); j._unclockScene = unlock.gameObject; j.mama = new[] { mom }; j.glassFilling = fill; });
        Add<juiceGlassActivation>(Obj("glasses"), a => { a.glass = glass; a.glassFilling = fill; a.glassMainScene = table = Obj("table"); });
        hints = new[] { Sp(Obj("h")), Sp(Obj("h")), Sp(Obj("h")) };
        anims = new[] { An(Sp(Obj("3"))), An(Sp(Obj("4"))), An(Sp(Obj("5"))) };
        pourer = An(Box("pourer", 1, 1.5f, 1, null, false)); water = Obj("water", active: false); hintJug = Obj("hintJug");

        // The shake panel starts inactive. J16 activates it by hand before using it.
        Transform p = (panel = Obj("ShakeMain", active: false)).transform;
        Add<loadHint>(panel, h => { h.Gobjfruits = hints; h.fruits = fruits; h.juiceGlassDrinking = fill; h.spritesGlass = new[] { Art("g0"), Art("g1") }; h.HintHand = new[] { x, x }; });
        GameObject jug = Box("jug", 0, 0, 1, p), bottle = Box("bottle", 2.5f, 1.5f, 1, p);
        green = Box("green", -2, 2, 1, p, false);
        Add<shakeBtnClick>(jug, s => { s.greenbtn = green; s.jugCap = jugCap; s.hintJug = hintJug; });
        // Fruits 3 to 5 sit at x = 2f - 8, that is -2, 0 and 2, on y = -4. f copies n so each
        // lambda keeps its own number.
        for (int n = 3; n < 6; n++)
        {
            int f = n;
            Add<dragFruitInJug>(Box("fruit", 2 * f - 8, -4, 1, p), d => { d.OtherObject = jug; d.fruitNumber = f; d.fruitAnim = anims; d.fruitsSprite = fruits; d.hintFruits = hints; d.handAnim = x; });
        }
        Add<waterBottleAnim>(pourer, w => { w.waterBottle = bottle; w.waterBottleCap = cap; w.Water = water; w.WaterParticle = x; });
        // The bottle at (2.5, 1.5) is dragged onto the pourer at (1, 1.5).
        Add<bottleDraging>(bottle, b => { b.OtherObject = pourer; b.bottleCap = cap; b.HintHandJug = x; });
        machine = An(Obj("machine", parent: p));
        Add<MachinAnimation>(machine, m => { m.Flaver = m.glassFilling = m.particles = x; m.waterSprite = water; m.jugCap = jugCap; m.ShakeMain = panel; });
        Add<bntOnMachine>(green, b => { b.machine = machine; b.hand = x; });
        // done at (-2.5, 4) closes the panel, and back at (2.5, 4) is the cancel variant.
        Add<shakeDeactivation>(Box("done", -2.5f, 4, 1, p), d => d.shakeMain = panel);
        Add<shakeDeactivation>(Box("back", 2.5f, 4, 1, p), d => { d.shakeMain = panel; d.isCancel = true; });
        Add<loadShakeItems>(item = Sp(Obj("item", parent: p)), l => l.GobjSprites = new[] { Art("i0"), Art("i1") });
    }

    [Fact]
    public void J16_MakeJuice()
    {
        Engine.Load(7, "juice", JuiceScene);
        Engine.Frame();
        panel.SetActive(true); // as the menu's shake button opens it
        Engine.Frame();
        // On opening, the hints show fruits 3 to 5 and the shake item shows its second sprite.
        Assert.Equal(new[] { "fruit3", "fruit4", "fruit5", "i1" }, hints.Append(item).Select(h => R(h).sprite.name));
        Engine.Tap(V(-2.5f, 4)); // no juice yet: the panel stays
        for (int f = 3; f < 6; f++) Gesture(V(2 * f - 8, -4), V(0, 0));
        // Dropping all three fruits into the jug at the origin shows each fruit animation with its
        // own sprite and makes every hint opaque.
        Assert.True(anims.All(a => a.activeSelf && R(a).sprite.name == "fruit" + a.name) && hints.All(h => R(h).color.a == 1));
        Assert.True(panel.activeSelf && hintJug.activeSelf && !green.activeSelf);
        Gesture(V(2.5f, 1.5f), V(1, 1.5f));
        // These invoke the pourer's animation events in clip order. The water shows, the pourer
        // hides and a single "startWater" is recorded.
        foreach (string e in new[] { "startParticles", "ShowWater", "isBackAllowd", "resetBottle" }) pourer.SendMessage(e);
        Assert.True(water.activeSelf && !pourer.activeSelf && Triggers(pourer).Single() == "startWater");
        Engine.Tap(V(2.5f, 4)); // no going back once the water is in
        Assert.True(panel.activeSelf && green.activeSelf);
        // The green button at (-2, 2) starts the machine and swaps the table for the filled glass.
        Engine.Tap(V(-2, 2));
        Assert.True(Triggers(machine).Single() == "start" && glass.activeSelf && fill.activeSelf && !table.activeSelf);
        machine.SendMessage("FlverActivation");
        machine.SendMessage("FlaverShakeCompletion");
        // After the shake completes, done closes the panel and re-enables main clicks.
        Engine.Tap(V(-2.5f, 4));
        Assert.True(!panel.activeSelf && mainWorking.isClickAvailble);

        Texture2D juice = R(fill).sprite.texture;
        Gesture(V(-2, -2), V(0, 2), end: false); // at the mouth: the top rows drain first
        Assert.True(lips.sprite.name == "Eating" && juice.GetPixel(0, 60).a == 0 && juice.GetPixel(0, 40).a == 1);
        // Four more frames at the mouth drain down to row 10. Task 3 is marked while the glass is
        // still shown.
        for (int k = 0; k < 4; k++) Engine.Touch(V(0, 2), TouchPhase.Stationary);
        Assert.True(juice.GetPixel(0, 10).a == 0 && glass.activeSelf && Done[3]);
        // One more frame finishes the drink. The glass hides and returns to (-2, -2), the table
        // returns and juiceMaked is cleared.
        Engine.Touch(V(0, 2), TouchPhase.Stationary);
        Assert.True(!glass.activeSelf && table.activeSelf && !bntOnMachine.juiceMaked);
        Assert.Equal(new Vector3(-2, -2, 0), glass.transform.position);
        Assert.DoesNotContain(Engine.Errors, e => e.Contains("out of bounds"));
        NoExceptions();
    }
}
