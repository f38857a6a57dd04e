/*
 * Plays the celebration, feeding, checkup and decorations scenes through Engine. Most tests load a
 * level with a builder that lays out objects and scripts, then tap at world points, advance time
 * and send clip events by hand. They check triggers, sprite names, sounds, PlayerPrefs and active
 * states. The video test instead registers the feeding level and loads it twice, comparing its
 * start with and without RemoveAds. Every test but that one ends with NoExceptions.
 */
using System.Collections.Generic;
using System.Linq;
using App.ProjectNamespace;
using Particle;
using UnityEngine;
using Xunit;

public class CelebrationTests : GameTest
{

    [Fact]
    public void J26_CelebrationAndGifts()
    {
        GameObject baby = null, cake = null, reward = null, clap = null, gifts = null;
        SpriteRenderer[] shelf = new SpriteRenderer[5];
        Engine.Load(7, "celebration", () =>
        {
            Sounds();
            // soundHandLer's sound[0] is yay and sound[1] is gift; each gift asks for index 1, and
            // the finished cake plays yay.
            Add<soundHandLer>(Add<AudioSource>(Obj("soundHandLer")).gameObject, s => s.sound = new[] { Clip("yay"), Clip("gift") });
            baby = Obj("baby");
            Add<Animator>(baby);
            Add<babyAnimScript>(baby);
            Add<BabyAnimationController>(Obj("BabyAnimationController"), b => b.isCelebrationScene = true);
            Box("left-hand", -1, 0);
            Box("r8-hand", 1, 0);
            clap = Obj("Clap");
            Add<AudioSource>(clap);
            // Both clap sprites start hidden; 0.52 s in, the second is on.
            for (int i = 0; i < 2; i++) Add<SpriteRenderer>(Obj("clap" + i, parent: clap.transform), r => r.enabled = false);
            // Shelves 1 to 4 sit at x = i - 2.5, y 3; shelf[i] matches Gnum i, and shelf[0] stays
            // null.
            for (int i = 1; i <= 4; i++)
            {
                GameObject s = Obj("shelf" + i, i - 2.5f, 3);
                shelf[i] = Add<SpriteRenderer>(s);
                Add<toyLoading>(s, t => { t.Gnum = i; t.path = "toys/toy ("; });
            }
            // The gifts prefab, kept out of play under an inactive holder.
            gifts = Obj("gifts", parent: Obj("prefabs", active: false).transform);
            Add<destroyGiftAnim>(gifts);
            for (int i = 1; i <= 4; i++)
            {
                GameObject g = Box("gift" + i, i - 2.5f, -3, parent: gifts.transform), toy = Obj("toy", parent: g.transform);
                Add<Animator>(g);
                Add<SpriteRenderer>(toy);
                Add<LoadGifts>(g, l => { l.totalGifts = 10; l.GiftNumber = i; l.path = "gifts/toy ("; l.GiftsAnim = toy; });
                Add<trigring>(g, tr => { tr.clickedGameObject = g; tr.baby = new[] { baby }; tr.BabyTrigring = new[] { "laugh" }; tr.soundNumber = 1; });
            }
            cake = Box("cake", 0, 0);
            Add<Animator>(cake);
            Add<trigring>(cake, tr => { tr.clickedGameObject = cake; tr.isCake = true; });
            reward = Obj("reward", active: false);
            // spawner gets the inactive gifts holder and the hidden reward; the gifts found later
            // sit under its copy, clone.
            Add<spawner>(Obj("spawner"), s => { s._object = reward; s.gifts = gifts; });
        });
        // At 0.52 s the left hand is hidden, the second clap sprite shows and the clap sound
        // plays.
        Engine.Run(0.52f);
        Assert.False(R(GameObject.Find("left-hand")).enabled);
        Assert.True(R(clap.transform.GetChild(1).gameObject).enabled);
        Assert.True(clap.GetComponent<AudioSource>().isPlaying);

        baby.SendMessage("NormalState");
        // gift1's parent is the copy of gifts in play, which is destroyed once all four gifts are
        // gone.
        GameObject clone = GameObject.Find("gift1").transform.parent.gameObject;
        AudioSource effects = GameObject.Find("soundHandLer").GetComponent<AudioSource>();
        for (int i = 1; i <= 4; i++)
        {
            GameObject gift = GameObject.Find("gift" + i);
            Engine.Tap(gift.transform.position);
            Assert.Equal(new[] { "click" }, gift.GetComponent<Animator>().triggers);
            Engine.Tap(cake.transform.position);       // locked while a gift plays
            Assert.Empty(cake.GetComponent<Animator>().triggers);
            // The five events stand in for the gift clip and are sent in its order.
            foreach (string e in new[] { "PlayBabySound", "LoadGifts", "AchivemntSound", "StopOtherWorking", "DestroyGiftAndDecrementInGifts" })
                gift.SendMessage(e);
            // The toy's sprite name keeps its number and closing bracket, so for gifts/toy (7)
            // number is 7) and the shelf must show toys/toy (7).
            string number = R(gift.transform.GetChild(0).gameObject).sprite.name.Substring("gifts/toy (".Length);
            Engine.Frame();
            Assert.Equal("toys/toy (" + number, shelf[i].sprite.name);
            Assert.Equal("gift", effects.clip.name);
            Assert.True(Playing(SoundName.achievement));
            Assert.Equal(i, baby.GetComponent<Animator>().triggers.Count(t => t == "laugh"));
            // A destroyed gift tests false through UnityEngine.Object's bool conversion; the
            // reward stays hidden while any gift remains.
            Assert.False(gift);
            Assert.False(reward.activeSelf);
        }
        Assert.False(clone);
        // With no gifts left, the cake answers taps; _CakeDone and a frame show the reward and
        // play yay.
        Engine.Tap(cake.transform.position);
        Assert.Equal(new[] { "click" }, cake.GetComponent<Animator>().triggers);
        cake.SendMessage("_CakeDone");
        Engine.Frame();
        Assert.True(reward.activeSelf);
        Assert.Equal("yay", effects.clip.name);
        Assert.True(effects.isPlaying);
        NoExceptions();
    }

    /// <summary>
    /// Locked builds a tk2d button with a 3D box, a sprite, a video-sign child and
    /// WatchVideoHandler; tests read the button's messageName and its child count to see whether
    /// the sign remains.
    /// </summary>
    static GameObject Locked(string name, float x, GameObject target, string message)
    {
        GameObject go = Obj(name, x, 0);
        Add<SpriteRenderer>(go);
        Add<BoxCollider>(go);
        Add<tk2dButton>(go, b => { b.targetObject = target; b.messageName = message; });
        Obj("video-sign", x, 0, go.transform);
        Add<WatchVideoHandler>(go);
        return go;
    }

    [Fact]
    public void J27_RewardedVideo()
    {
        GameObject bottles = null, bottle = null, pie = null;
        Engine.Load(6, "feeding", () =>
        {
            Add<InitializeVungle>(Obj("VungleManager"));
            Add<WatchVieo>(Obj("WatchVideoHandler"));
            bottles = Obj("bottles", active: false);
            GameObject items = Obj("ItemController");
            Add<ActiveGameObjects>(items, a => a.gameObjects = new[] { bottles });
            // The bottle button targets ItemController with ActiveGameObject, which shows bottles;
            // the pie's target is null, and its drag listener starts disabled.
            bottle = Locked("bottle", -1, items, "ActiveGameObject");
            pie = Locked("pie", 1, null, "EnableDragableCollider");
            Add<DragEatableListner>(pie, d => { d.enabled = false; d.mama = new[] { Obj("mama") }; d.mumMouth = Box("mouth", 0, 4); });
        });
        Engine.Frame();
        // The first tap on the locked bottle shows no bottles but saves bottle = 1 and drops the
        // sign; the second tap shows them, with one ad played.
        Engine.Tap(new Vector2(-1, 0));
        Assert.False(bottles.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("bottle"));
        Assert.Equal(0, bottle.transform.childCount);
        Engine.Tap(new Vector2(-1, 0));
        Assert.True(bottles.activeSelf);
        Assert.Equal(1, Vungle.adsPlayed);

        // The pie tap plays the second ad, saves pie = 1 and removes both the tk2d button and the
        // sign.
        Engine.Tap(new Vector2(1, 0));
        Assert.Equal(2, Vungle.adsPlayed);
        Assert.Equal(1, PlayerPrefs.GetInt("pie"));
        Assert.Null(pie.GetComponent<tk2dButton>());
        Assert.Equal(0, pie.transform.childCount);
        // At 0.9 s there is still no BoxCollider2D; by 1.1 s the drag listener is on, and a touch
        // drag from (1, 0) to (1, -2) moves the pie to y -2.
        Engine.Run(0.9f);
        Assert.Null(pie.GetComponent<BoxCollider2D>());
        Engine.Run(0.2f);
        Assert.True(pie.GetComponent<DragEatableListner>().enabled);
        Engine.Touch(new Vector2(1, 0), TouchPhase.Began);
        Engine.Touch(new Vector2(1, -2), TouchPhase.Moved);
        Assert.Equal(-2f, pie.transform.position.y, 3);
        NoExceptions();
    }

    [Fact]
    public void WatchedVideoOrNoAdsKeepsTheButtonAndDropsTheSign()
    {
        // bottle is saved as watched before the load, so only pie starts locked.
        PlayerPrefs.SetInt("bottle", 1);
        Engine.RegisterLevel(6, "feeding", () => { Locked("bottle", -1, null, "ShowBottles"); Locked("pie", 1, null, "ShowPies"); });
        // State joins messageName and child count for each button, such as ShowBottles0 for a kept
        // message with no sign.
        string State() => string.Join(",", new[] { "bottle", "pie" }.Select(n => GameObject.Find(n))
            .Select(go => go.GetComponent<tk2dButton>().messageName + go.transform.childCount));
        Engine.LoadLevel(6);
        Engine.Frame();
        // The locked pie's message has become WatchVideoCaller and it keeps its sign; with
        // RemoveAds set, both buttons keep their own messages and lose the sign.
        Assert.Equal("ShowBottles0,WatchVideoCaller1", State());
        PlayerPrefs.SetInt("RemoveAds", 1);
        Engine.LoadLevel(6);
        Engine.Frame();
        Assert.Equal("ShowBottles0,ShowPies0", State());
    }

    [Fact]
    public void J28_Faces()
    {
        Sprite[] lips = Enumerable.Range(0, 5).Select(i => Art("lip" + i)).ToArray();
        GameObject mama = null, baby = null, cover = null, naked = null, player = null;
        SpriteRenderer mamaLips = null, babyLips = null;
        SoundManager mfx = null;
        Engine.Load(4, "checkup", () =>
        {
            mfx = Sounds();
            player = Add<SoundPlayer>(Obj("SoundPlayer")).gameObject;
            Obj("left eye", -0.4f, 0.7f);
            Obj("ri8 eye", 0.4f, 0.7f);
            Obj("lefthand", -2, -1);
            Obj("righthand", 2, -1);
            // righthandPath runs from the hand's start at (2, -1) through (2.5, 0) to (2, 1).
            Add<iTweenPath>(Obj("paths"), p => { p.pathName = "righthandPath"; p.nodes = new List<Vector3> { new Vector3(2, -1, 0), new Vector3(2.5f, 0, 0), new Vector3(2, 1, 0) }; });
            mamaLips = Add<SpriteRenderer>(Obj("mama lips"));
            babyLips = Add<SpriteRenderer>(Obj("baby lips"));
            mama = Obj("mama");
            Add<MomyAnimationController>(mama, m => { m.lipExpression = mamaLips.gameObject; m.lips = lips; });
            Add<mamaAnimationScript>(mama, m => { m.petCover = cover = Obj("cover", active: false); m.petNaked = naked = Obj("naked"); });
            baby = Add<BabyAnimationController>(Obj("BabyAnimationController"), b => { b.lipExpression = babyLips.gameObject; b.lips = lips; }).gameObject;
        });
        // mamaAnimationScript shows the cover and hides the naked pet at load, and setDrink sets
        // state D at once.
        Assert.True(cover.activeSelf);
        Assert.False(naked.activeSelf);
        mama.SendMessage("setDrink");
        Assert.Equal("D", mamaAnimationScript.AnimState);

        // One frame in, the mother shows lip0 and babySmile plays. The baby's Smile shows lip1,
        // and Left_EyeBallMovement moves the left eye to (0.47, 0.737) within a second.
        Engine.Frame();
        Assert.Same(lips[0], mamaLips.sprite);
        Assert.True(Playing(SoundName.babySmile));
        baby.SendMessage("ChangeExpression", LipAnim.Smile);
        baby.SendMessage("Left_EyeBallMovement");
        Assert.Same(lips[1], babyLips.sprite);
        Transform eye = GameObject.Find("left eye").transform;
        Engine.Run(1f);
        Assert.Equal(new Vector3(0.47f, 0.737f, 0), eye.position);
        // At 1.02 s the mother's lips are lip3 with breath playing; 0.3 s later the baby shows
        // lip3 too, and Crying brings lip2 and babyCry.
        Engine.Run(0.02f);
        Assert.Same(lips[3], mamaLips.sprite);
        Assert.True(Playing(SoundName.breath));
        Engine.Run(0.3f);
        Assert.Same(lips[3], babyLips.sprite);
        baby.SendMessage("ChangeExpression", LipAnim.Crying);
        Assert.Same(lips[2], babyLips.sprite);
        Assert.True(Playing(SoundName.babyCry));

        Transform hand = GameObject.Find("righthand").transform;
        Engine.Run(4.2f);                                   // 5.5 s: half way along the path
        Assert.InRange(hand.position.x, 2.4f, 2.5f);
        Engine.Run(4.8f);                                   // 10.3 s: back along the reversed path
        // By 10.3 s the hand is back at its start and rotated to 50 degrees, and the eye is back
        // at (-0.4, 0.7).
        Assert.Equal(new Vector3(2, -1, 0), hand.position);
        Assert.Equal(new Vector3(-0.4f, 0.7f, 0), eye.position);
        Assert.Equal(50f, hand.eulerAngles.z, 3);

        // ProjectManager.mom is the mother's controller: Crying shows lip2, and StopItween cancels
        // a one-second MoveTo toward x 2, leaving x at 0.
        ProjectManager.mom.ChangeLipAnim(LipAnim.Crying);
        Assert.Same(lips[2], mamaLips.sprite);
        iTween.MoveTo(mama, iTween.Hash("x", 2, "time", 1));
        ProjectManager.mom.StopItween();
        Engine.Run(1);
        Assert.Equal(0f, mama.transform.position.x);

        // PlayMamaVOs plays a mamaVO_ clip on one of the sound manager's sources.
        player.SendMessage("PlayMamaVOs");
        Assert.Contains(mfx.GetComponents<AudioSource>(), s => s.isPlaying && s.clip.name.StartsWith("mamaVO_"));
        NoExceptions();
    }

    [Fact]
    public void J29_Decorations()
    {
        Sprite off = Art("off"), on = Art("on");
        GameObject eye = null, star = null, bulb = null, banner = null, bottle = null, full = null, promo = null, more = null, gift = null;
        GameObject[] extra = null;
        ParticleSystem drops = null;
        ParticleManager particles = null;
        // C_GiftCount 1 keeps gift anim alive until it is set to 0, and the promotion flag makes
        // Check Links show more games after the first frame.
        AppController.C_GiftCount = 1;
        PlayerPrefs.SetString("CanshowPromotionIcons", "YES");
        Engine.Load(3, "decorations", () =>
        {
            eye = Add<Eye_Blinking>(Box("eye")).gameObject;
            star = Add<FluctuateScale>(Obj("star"), f => f.maxScale = 0.5f).gameObject;
            bulb = Obj("bulb");
            Add<SpriteRenderer>(bulb, r => r.sprite = off);
            Add<AudioSource>(bulb);
            Add<Toggle_Sprite>(bulb, t => t.spritesToToggle = new[] { off, on });
            drops = Add<ParticleSystem>(Obj("drops"), p => p.enableEmission = false);
            Add<DropSpawner>(drops.gameObject, d => { d.firstTime = 1; d.lastTime = 2; });
            Add<ParticleSystem>(Obj("particlePowder"));
            banner = Obj("banner");
            Add<Animator>(banner);
            Add<StartStopAnimation>(banner, s => { s.startParameterName = "in"; s.stopParameterName = "out"; });
            extra = new[] { Obj("a", active: false), Obj("b", active: false) };
            Add<ActiveGameObjects>(banner, a => a.gameObjects = extra);
            bottle = Box("bottle");
            full = Obj("bottle-full", parent: bottle.transform);
            Add<SpriteRenderer>(full, r => r.sprite = on);
            Add<changeSprite>(full);
            gift = Add<destroyGiftAnim>(Obj("gift anim")).gameObject;
            particles = Add<ParticleManager>(Obj("Particles"), m => m.particleItem = new List<ParticleItem>
                { new ParticleItem { particleObject = Add<ParticleSystem>(Obj("p1")) }, new ParticleItem { particleObject = Add<ParticleSystem>(Obj("p2")) } });
            promo = Add<ActiveThisInScene>(Obj("promo")).gameObject;
            Add<GoogleMobileAdsDemoScript>(Obj("AdMob"));
            Add<CheckLink>(Obj("Check Links"), c => c.moreGames = more = Obj("more games", active: false));
            Add<DialogHandler>(Obj("DialogController"));
        });
        // DropSpawner has emission on at load, before any frame.
        Assert.True(drops.enableEmission);
        Engine.Frame();
        Assert.True(more.activeSelf);
        ProjectManager.activeInScene.ActivateThisObject(false);
        Assert.False(promo.activeSelf);

        // At 0.6 s the eye is closed; at 1.1 s the bulb shows on and emission is off.
        Engine.Run(0.6f);
        Assert.False(R(eye).enabled);
        Engine.Run(0.5f);                                   // 1.1 s
        Assert.Same(on, R(bulb).sprite);
        Assert.False(drops.enableEmission);
        bool reopened = false;
        // The 75 frames run from 1.1 s to 2.6 s, so a frame is 0.02 s; the eye must open in one of
        // them, and at 2.6 s the bulb is off with its sound playing.
        for (int f = 0; f < 75; f++) { Engine.Frame(); reopened |= R(eye).enabled; }
        Assert.True(reopened);
        Assert.Same(off, R(bulb).sprite);                   // 2.6 s
        Assert.True(bulb.GetComponent<AudioSource>().isPlaying);
        // At 3.1 s emission is back on and the star's y scale lies between 0.2 and 0.5.
        Engine.Run(0.5f);
        Assert.True(drops.enableEmission);
        Assert.InRange(star.transform.localScale.y, 0.2f, 0.5f);

        // StartAnimation and StopAnimation fire in and then out, and PlayPowderParticle plays
        // particlePowder.
        foreach (string e in new[] { "StartAnimation", "StopAnimation", "PlayPowderParticle" }) banner.SendMessage(e);
        Assert.Equal(new[] { "in", "out" }, banner.GetComponent<Animator>().triggers);
        Assert.True(GameObject.Find("particlePowder").GetComponent<ParticleSystem>().isPlaying);
        // AciveOneGameObject 1 turns on only b, and ActiveGameObject then turns on a too.
        banner.SendMessage("AciveOneGameObject", 1);
        Assert.Equal(new[] { false, true }, extra.Select(x => x.activeSelf));
        banner.SendMessage("ActiveGameObject");
        Assert.True(extra[0].activeSelf);
        // changeSpriteOfParent puts the on sprite on bottle and hides bottle-full.
        full.SendMessage("changeSpriteOfParent");
        Assert.Same(on, R(bottle).sprite);
        Assert.False(full.activeSelf);
        // Play starts every system in particleItem.
        particles.Play();
        Assert.True(particles.particleItem.All(p => p.particleObject.isPlaying));
        // gift anim survives a frame while C_GiftCount is 1 and is destroyed in the frame after
        // the count drops to 0.
        Engine.Frame();
        Assert.True(gift);
        AppController.C_GiftCount = 0;
        Engine.Frame();
        Assert.False(gift);
        NoExceptions();
    }
}
