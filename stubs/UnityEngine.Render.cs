// Stand-in for Unity's rendering, UI, TextMeshPro, particle and audio types (not Unity itself): it
// keeps the state that the scripts set (materials, textures, sprites, texts, colours, sorting
// orders) so the host can print it, and draws nothing.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public override string ToString() => $"({x:0.##}, {y:0.##})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1);
        public static Color red => new Color(1, 0, 0);
        public static Color gray => new Color(0.5f, 0.5f, 0.5f);
        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
        public override string ToString() => $"RGBA({r:0.###}, {g:0.###}, {b:0.###}, {a:0.###})";
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        /// <summary>
        /// Channels are truncated, not rounded: 0.999 gives 254 here, where Unity, which clamps
        /// each channel to 0..1 and rounds, gives 255.
        /// </summary>
        public static implicit operator Color32(Color c) => new Color32((byte)(c.r * 255), (byte)(c.g * 255), (byte)(c.b * 255), (byte)(c.a * 255));
        public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new Shader here; Unity returns null for a shader it can't find.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { }
    }

    public class Sprite : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>(), offsets = new Dictionary<string, Vector2>();
        public Shader shader;

        public Material(Shader shader) { this.shader = shader; }

        public void SetTexture(string property, Texture texture) => textures[property] = texture;
        public Texture GetTexture(string property) => textures.GetValueOrDefault(property);
        public Texture mainTexture => GetTexture("_MainTex");
        public Vector2 mainTextureScale { get => scales.GetValueOrDefault("_MainTex", new Vector2(1, 1)); set => scales["_MainTex"] = value; }
        public void SetTextureScale(string property, Vector2 scale) => scales[property] = scale;
        public void SetTextureOffset(string property, Vector2 offset) => offsets[property] = offset;
        public IEnumerable<string> TextureNames => textures.Select(t => t.Key + "=" + (t.Value == null ? "null" : t.Value.name));
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        /// <summary>
        /// A plain field: Unity's material getter hands back a per-renderer copy, while here
        /// renderers given one Material share its changes.
        /// </summary>
        public Material material;
        public int sortingOrder;
    }

    public class MeshRenderer : Renderer { }
    public class LineRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class AudioClip : Object
    {
        /// <summary>
        /// Every clip lasts 0.2 seconds here; in Unity the length comes from the audio data.
        /// </summary>
        public float length = 0.2f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        float _until = -1;
        /// <summary>
        /// Play time is measured on scaled Time.time, so with timeScale 0 a playing source never
        /// stops; Unity's audio plays on regardless of timeScale.
        /// </summary>
        public bool isPlaying => Time.time < _until;
        public void Play() => _until = Time.time + (clip == null ? 0 : clip.length);
    }

    /// <summary>Alive from Play for its duration; Stop ends emission, Clear removes what is left.</summary>
    public class ParticleSystem : Component
    {
        public float duration = 1f;
        public bool isPlaying;
        float _aliveUntil = -1;

        IEnumerable<ParticleSystem> Systems(bool withChildren) => withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this };
        public void Play(bool withChildren = true) { foreach (var p in Systems(withChildren)) { p.isPlaying = true; p._aliveUntil = Time.time + p.duration; } }
        public void Stop(bool withChildren = true) { foreach (var p in Systems(withChildren)) p.isPlaying = false; }
        public void Clear(bool withChildren = true) { foreach (var p in Systems(withChildren)) p._aliveUntil = Time.time; }
        public bool IsAlive(bool withChildren = true) => Systems(withChildren).Any(p => Time.time < p._aliveUntil);
    }

    public enum TextAnchor { UpperLeft }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        /// <summary>What was drawn this frame.</summary>
        public static readonly List<(Rect rect, string text, GUIStyle style)> drawn = new List<(Rect, string, GUIStyle)>();
        public static void Label(Rect position, string text, GUIStyle style) => drawn.Add((position, text, style));
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed size here; Unity reports the real screen or window.
        /// </summary>
        public static int width = 1920, height = 1080;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public Graphic targetGraphic;
    }
}

namespace TMPro
{
    using UnityEngine;

    public class TextMeshPro : Component
    {
        public string text = "";
        public Color color = Color.white;
        public Color32 faceColor = new Color32(255, 255, 255, 255);
        public Color32 outlineColor = new Color32(0, 0, 0, 255);
    }

    public class TextMeshProUGUI : UnityEngine.UI.Graphic
    {
        public string text = "";
    }
}
