using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as the program does: a fresh engine and every static of the game assembly
/// (the game's shared state and the plug-in stand-ins) back at its initial value.
/// </summary>
public abstract class GameTest
{
    static List<(FieldInfo field, object value)> initial;

    protected GameTest()
    {
        Engine.Reset();
        initial ??= typeof(AppController).Assembly.GetTypes()
            .Where(t => !t.IsGenericTypeDefinition)
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(f => !f.IsLiteral && !f.IsInitOnly)
            .Select(f => (f, f.GetValue(null))).ToList();
        foreach (var (field, value) in initial) field.SetValue(null, Copy(value));
    }

    /// <summary>A collection is copied, so what a test adds stays out of the next one.</summary>
    static object Copy(object value) =>
        value is IEnumerable && !(value is string) && !(value is Array) ? Activator.CreateInstance(value.GetType(), value) : value;

    /// <summary>A scene object, as a scene file holds it.</summary>
    protected static GameObject Obj(string name, float x = 0, float y = 0, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent;
        go.transform.position = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }

    /// <summary>A scene object with a sprite and a 2D box collider.</summary>
    protected static GameObject Box(string name, float x = 0, float y = 0, float size = 1, Transform parent = null, bool active = true)
    {
        GameObject go = Obj(name, x, y, parent, active);
        go.AddComponent<SpriteRenderer>().sprite = Art(name);
        go.AddComponent<BoxCollider2D>().size = new Vector2(size, size);
        return go;
    }

    protected static Vector2 V(float x, float y) => new Vector2(x, y);

    protected static SpriteRenderer R(GameObject go) => go.GetComponent<SpriteRenderer>();

    /// <summary>A sprite, as the scene file names it (the art itself is a blank placeholder).</summary>
    protected static Sprite Art(string name) => Resources.Load<Sprite>(name);

    protected static T Add<T>(GameObject go, Action<T> set = null) where T : Component
    {
        T c = go.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    /// <summary>Fails with the first exception a script threw, if any.</summary>
    protected static void NoExceptions()
    {
        string thrown = Engine.Errors.FirstOrDefault(e => e.Contains("Exception"));
        if (thrown != null) Assert.Fail(thrown);
    }

    /// <summary>True while the sound manager plays the named sound.</summary>
    protected static bool Playing(SoundName sound) =>
        ProjectManager.MFX.GetComponents<AudioSource>().Any(s => s.isPlaying && s.clip.name == sound.ToString());

    protected static AudioClip Clip(string name) => new AudioClip(name);

    /// <summary>The sound manager with a clip named after each sound.</summary>
    protected static SoundManager Sounds()
    {
        SoundManager mfx = Add<SoundManager>(Obj("SoundManager"));
        foreach (SoundName s in Enum.GetValues(typeof(SoundName)))
            mfx.soundItem.Add(new SoundItem { soundName = s, clip = Clip(s.ToString()) });
        return mfx;
    }
}
