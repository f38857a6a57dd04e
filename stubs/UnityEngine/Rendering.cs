// Stand-in for Unity's renderers, sprites, textures, animators, audio and particles: nothing is
// drawn or heard; each keeps the state a host reads (sprite, colour, triggers, clip, playing).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        public string sortingLayerName = "Default";
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TrailRenderer : Renderer { }

    public enum TextureFormat { ARGB32, RGBA32 }

    /// <summary>Holds real pixels, row 0 at the bottom.</summary>
    public class Texture2D : Object
    {
        Color[] pixels;
        public int width { get; private set; }
        public int height { get; private set; }

        public Texture2D(int width, int height) : this(width, height, TextureFormat.ARGB32, false) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) => Resize(width, height, Color.clear);

        internal void Resize(int w, int h, Color fill)
        {
            width = w; height = h;
            pixels = new Color[w * h];
            for (int i = 0; i < pixels.Length; i++) pixels[i] = fill;
        }

        /// <summary>
        /// Out-of-range coordinates are not clamped here: an x past the width reads into the next
        /// row, and an index outside the array throws. Unity instead clamps or repeats them by the
        /// texture's wrap mode.
        /// </summary>
        public Color GetPixel(int x, int y) => pixels[y * width + x];
        public Color[] GetPixels() => (Color[])pixels.Clone();

        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            if (!InBounds(x, y, blockWidth, blockHeight)) return new Color[0];
            var block = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++)
                Array.Copy(pixels, (y + j) * width + x, block, j * blockWidth, blockWidth);
            return block;
        }

        public void SetPixels(Color[] colors)
        {
            if (colors.Length != pixels.Length) { Debug.LogError("SetPixels called with invalid number of pixels in the array"); return; }
            Array.Copy(colors, pixels, pixels.Length);
        }

        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            if (!InBounds(x, y, blockWidth, blockHeight)) return;
            if (colors.Length < blockWidth * blockHeight) { Debug.LogError("SetPixels called with invalid number of pixels in the array"); return; }
            for (int j = 0; j < blockHeight; j++)
                Array.Copy(colors, j * blockWidth, pixels, (y + j) * width + x, blockWidth);
        }

        bool InBounds(int x, int y, int w, int h)
        {
            if (x >= 0 && y >= 0 && w >= 0 && h >= 0 && x + w <= width && y + h <= height) return true;
            Debug.LogError("Texture rectangle is out of bounds");
            return false;
        }

        /// <summary>
        /// Apply does nothing here; in Unity it uploads the changed pixels to the GPU.
        /// </summary>
        public void Apply() { }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }

        /// <summary>
        /// pixelsPerUnit is ignored here, whereas Unity's sprite keeps it and sizes itself in world
        /// units by it.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f) =>
            new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture.name };
    }

    /// <summary>The art is missing: every path loads a blank placeholder, named by its path.</summary>
    public static class Resources
    {
        /// <summary>
        /// Unity's untyped Load returns whatever asset lies at the path; here it always asks for a
        /// Sprite.
        /// </summary>
        public static Object Load(string path) => Load(path, typeof(Sprite));

        public static Object Load(string path, Type type)
        {
            if (type == typeof(AudioClip)) return new AudioClip(path);
            Texture2D texture = Placeholder(path);
            if (type == typeof(Texture2D)) return texture;
            return Sprite.Create(texture, new Rect(0, 0, 64, 64), new Vector2(0.5f, 0.5f));
        }

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        internal static Texture2D Placeholder(string name)
        {
            var texture = new Texture2D(64, 64) { name = name };
            texture.Resize(64, 64, Color.white);
            return texture;
        }
    }

    /// <summary>Records triggers in order and keeps bools; clips' animation events are sent by the host.</summary>
    public class Animator : Behaviour
    {
        public readonly List<string> triggers = new List<string>();
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public float speed = 1f;
        public void SetTrigger(string name) => triggers.Add(name);
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    /// <summary>Plays nothing; isPlaying stays true from Play until Pause or Stop.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
        public void Stop() => isPlaying = false;
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
}
