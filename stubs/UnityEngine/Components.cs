// Stands in for the Unity engine: plain built-in components and assets (no rendering, no audio, no real physics).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        bool enabledValue = true;
        Material[] materialsValue = { new Material() };

        public bool enabled { get { return enabledValue; } set { enabledValue = value; } }

        public Material material
        {
            get { return materialsValue.Length > 0 ? materialsValue[0] : null; }
            set { if (materialsValue.Length == 0) materialsValue = new Material[1]; materialsValue[0] = value; }
        }

        public Material[] materials { get { return materialsValue; } set { materialsValue = value ?? new Material[0]; } }

        public bool isVisible
        {
            get { return enabledValue && gameObject.activeInHierarchy && Camera.InMainView(transform.position); }
        }

        // A clone gets its own materials.
        internal override void CopiedFrom(Component original)
        {
            Material[] source = ((Renderer)original).materialsValue;
            materialsValue = new Material[source.Length];
            for (int i = 0; i < source.Length; i++) materialsValue[i] = source[i] == null ? null : new Material(source[i]);
        }
    }

    public class TrailRenderer : Renderer
    {
        public float time = 5f;
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public string[] shaderKeywords = new string[0];

        public Material() { name = "Default-Material"; colors["_Color"] = Color.white; }

        public Material(Material source)
        {
            name = source.name;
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

        public AudioClip() { }

        public AudioClip(string name, float length) { this.name = name; lengthValue = length; }

        public float length { get { return lengthValue; } }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool playOnAwake = true;
        bool playing;
        double startedAt;

        internal override void Activated() { if (playOnAwake && enabled) Play(); }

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
        public void Clear() { }
        public void Clear(bool withChildren) { }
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
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;

        public float aspect { get { return Screen.height > 0 ? (float)Screen.width / Screen.height : 1f; } }

        public static Camera main
        {
            get
            {
                List<GameObject> tagged = Engine.Tagged("MainCamera");
                if (tagged == null) return null;
                foreach (GameObject go in tagged)
                {
                    if (go.destroyed || !go.activeInHierarchy) continue;
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            float nx = Screen.width > 0 ? position.x / Screen.width * 2f - 1f : 0f;
            float ny = Screen.height > 0 ? position.y / Screen.height * 2f - 1f : 0f;
            Transform t = transform;
            float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            Vector3 local = new Vector3(nx * tan * aspect, ny * tan, 1f);
            return new Ray(t.position, t.rotation * local);
        }

        internal bool InView(Vector3 position)
        {
            Transform t = transform;
            Vector3 local = Quaternion.Inverse(t.rotation) * (position - t.position);
            if (local.z < nearClipPlane || local.z > farClipPlane) return false;
            float tan = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return Math.Abs(local.y) <= local.z * tan && Math.Abs(local.x) <= local.z * tan * aspect;
        }

        internal static bool InMainView(Vector3 position)
        {
            Camera c = main;
            return c != null && c.InView(position);
        }
    }

    public class Collider : Component
    {
        bool enabledValue = true;
        public bool isTrigger;

        public bool enabled { get { return enabledValue; } set { enabledValue = value; } }

        internal override void Added() { if (gameObject.inScene) Engine.colliders.Add(this); }

        // World axis-aligned box.
        internal virtual void GetBox(out Vector3 min, out Vector3 max)
        {
            Vector3 p = transform.position;
            min = p; max = p;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        internal override void GetBox(out Vector3 min, out Vector3 max)
        {
            Transform t = transform;
            Vector3 scale = t.lossyScale;
            Vector3 c = t.position + Vector3.Scale(center, scale);
            Vector3 half = Vector3.Scale(size, scale) * 0.5f;
            half = new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z));
            min = c - half; max = c + half;
        }
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
        FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
    }

    public class Collision { }
}
