// Stand-in for the Unity engine (not Unity's code): engine components and assets. Nothing is drawn, animated,
// played or simulated: each keeps the state the scripts set, for the host to read.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Material : Object
    {
        /// <summary>
        /// color is kept apart from the named colors, so SetColor("_Color", c) does not change it,
        /// unlike Unity, where color reads and writes the material's main color property.
        /// </summary>
        public Color color = Color.white;
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        readonly HashSet<string> keywords = new HashSet<string>();

        public Material() { }
        internal Material(Material m)
        {
            color = m.color;
            textures = new Dictionary<string, Texture>(m.textures);
            colors = new Dictionary<string, Color>(m.colors);
            offsets = new Dictionary<string, Vector2>(m.offsets);
            keywords = new HashSet<string>(m.keywords);
        }

        public void SetTexture(string name, Texture t) => textures[name] = t;
        public Texture GetTexture(string name) => textures.TryGetValue(name, out var t) ? t : null;
        public void SetColor(string name, Color c) => colors[name] = c;
        public Color GetColor(string name) => colors.TryGetValue(name, out var c) ? c : default;
        public void SetTextureOffset(string name, Vector2 o) => offsets[name] = o;
        public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out var o) ? o : default;
        public void EnableKeyword(string k) => keywords.Add(k);
        public void DisableKeyword(string k) => keywords.Remove(k);
        public bool IsKeywordEnabled(string k) => keywords.Contains(k);
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material { get; private set; } = new Material();

        internal override Component Clone()
        {
            var r = (Renderer)base.Clone();
            r.material = new Material(material);
            return r;
        }
    }

    public class SkinnedMeshRenderer : Renderer { }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;

        internal override Component Clone()
        {
            var a = (Animator)base.Clone();
            a.bools = new Dictionary<string, bool>(bools);
            return a;
        }
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
        public float spotAngle = 30f;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, even with no clip, unlike Unity, where a non-looping
        /// clip stops playing by itself when it ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public class ParticleSystem : Component
    {
        Color start = Color.white;
        public MainModule main => new MainModule(this);

        public struct MainModule
        {
            readonly ParticleSystem system;
            internal MainModule(ParticleSystem system) { this.system = system; }
            public Color startColor { get => system.start; set => system.start = value; }
        }
    }
}
