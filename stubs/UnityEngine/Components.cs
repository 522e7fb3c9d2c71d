// Stands in for the Unity engine: plain built-in components and assets (no rendering, no audio, no real physics).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        Material[] materialsValue = { new Material() };

        public Material material { get { return materialsValue[0]; } }
        public Material[] materials { get { return materialsValue; } }

        public bool isVisible
        {
            get { return enabled && gameObject.activeInHierarchy && Camera.InMainView(transform.position); }
        }

        // A clone gets its own materials.
        internal override void CopiedFrom(Component original)
        {
            materialsValue = Array.ConvertAll(((Renderer)original).materialsValue, m => new Material(m));
        }
    }

    public class TrailRenderer : Renderer
    {
        public float time = 5f;
    }

    public class Texture2D : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public string[] shaderKeywords = new string[0];

        public Material() { colors["_Color"] = Color.white; }

        public Material(Material source)
        {
            foreach (var pair in source.colors) colors[pair.Key] = pair.Value;
            shaderKeywords = (string[])source.shaderKeywords.Clone();
        }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

        public Color GetColor(string propertyName)
        {
            Color c;
            return colors.TryGetValue(propertyName, out c) ? c : Color.white;
        }

        public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }
        public bool HasProperty(string propertyName) { return colors.ContainsKey(propertyName); }
    }

    public class AudioClip : Object
    {
        readonly float lengthValue;

        public AudioClip(string name, float length) { this.name = name; lengthValue = length; }

        public float length { get { return lengthValue; } }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        bool playing;
        double startedAt;

        internal override void Activated() { if (enabled) Play(); } // Unity's default: play on awake

        public void Play() { playing = clip != null; startedAt = Engine.time; }
        public void Stop() { playing = false; }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }

        public bool isPlaying
        {
            get
            {
                if (!playing || clip == null || !gameObject.activeInHierarchy) return false;
                if (!loop && Engine.time >= startedAt + clip.length) playing = false;
                return playing;
            }
        }
    }

    public class ParticleSystem : Component
    {
        bool playing;

        public bool isPlaying { get { return playing && gameObject.activeInHierarchy; } }
        public void Play() { playing = true; }
        public void Stop() { playing = false; }
        public void Clear(bool withChildren = true) { }
        public void Simulate(float t, bool withChildren) { }
    }

    public class ParticleEmitter : Component
    {
        public bool enabled = true;
        public bool emit = true;
        public void Emit(int count) { }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class AnimationState
    {
        public float speed = 1f;
    }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                if (!states.TryGetValue(name, out s)) { s = new AnimationState(); states[name] = s; }
                return s;
            }
        }

        internal override void CopiedFrom(Component original)
        {
            base.CopiedFrom(original);
            states = new Dictionary<string, AnimationState>();
            foreach (var pair in ((Animation)original).states) states[pair.Key] = new AnimationState { speed = pair.Value.speed };
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }

        // Half the view's width and height at a distance of 1 (Unity's default field of view, 60 degrees).
        static Vector2 HalfView()
        {
            float tan = (float)Math.Tan(30f * Mathf.Deg2Rad);
            return new Vector2(tan * (Screen.height > 0 ? (float)Screen.width / Screen.height : 1f), tan);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            float nx = Screen.width > 0 ? position.x / Screen.width * 2f - 1f : 0f;
            float ny = Screen.height > 0 ? position.y / Screen.height * 2f - 1f : 0f;
            Vector2 half = HalfView();
            return new Ray(transform.position, transform.rotation * new Vector3(nx * half.x, ny * half.y, 1f));
        }

        // Between Unity's default near (0.3) and far (1000) planes, inside the field of view.
        internal bool InView(Vector3 position)
        {
            Transform t = transform;
            Vector3 local = Quaternion.Inverse(t.rotation) * (position - t.position);
            if (local.z < 0.3f || local.z > 1000f) return false;
            Vector2 half = HalfView();
            return Math.Abs(local.x) <= local.z * half.x && Math.Abs(local.y) <= local.z * half.y;
        }

        internal static bool InMainView(Vector3 position)
        {
            Camera c = main;
            return c != null && c.InView(position);
        }
    }

    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal override void Added() { if (gameObject.inScene) Engine.colliders.Add(this); }

        // World axis-aligned box.
        internal abstract void GetBox(out Vector3 min, out Vector3 max);
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        internal override void GetBox(out Vector3 min, out Vector3 max)
        {
            Transform t = transform;
            Vector3 scale = t.lossyScale;
            Vector3 half = Vector3.Scale(size, scale) * 0.5f;
            half = new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z));
            min = t.position - half; max = t.position + half;
        }
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        FreezePositionY = 4, FreezeRotation = 112
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
    }

    public class Collision { }
}
