// Stand-in for the Unity engine's built-in components. Camera converts points with orthographic
// arithmetic; Rigidbody2D moves by velocity, gravity and forces each fixed step (no collision
// detection: the host sends the trigger and collision messages). Animation, Animator, audio,
// particles, renderers and materials only keep the state set on them; nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                foreach (Camera c in FindObjectsOfType<Camera>())
                {
                    if (c.enabled && c.gameObject.tag == "MainCamera")
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

        /// <summary>
        /// The camera's rotation is ignored, and every camera is treated as orthographic and facing
        /// along z. Unity's conversion uses the full camera transform, and a perspective projection
        /// when the camera is not orthographic.
        /// </summary>
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 d = p - transform.position;
            return new Vector3(d.x / (2 * HalfWidth) + 0.5f, d.y / (2 * orthographicSize) + 0.5f, d.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (v.x - 0.5f) * 2 * HalfWidth, c.y + (v.y - 0.5f) * 2 * orthographicSize, c.z + v.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 v = WorldToViewportPoint(p);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            return ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z));
        }
    }

    public enum ForceMode2D
    {
        Force,
        Impulse,
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public float mass = 1;
        public bool isKinematic;
        Vector2 force;

        public void AddForce(Vector2 f, ForceMode2D mode = ForceMode2D.Force)
        {
            if (mode == ForceMode2D.Impulse)
            {
                velocity += f / mass;
            }
            else
            {
                force += f;
            }
        }

        internal void Simulate(float dt)
        {
            // A kinematic body stands still here. In Unity a kinematic Rigidbody2D still moves by
            // its velocity, unaffected by gravity and forces.
            if (!isKinematic && gameObject.activeInHierarchy)
            {
                velocity += (Physics2D.gravity * gravityScale + force / mass) * dt;
                transform.position += (Vector3)(velocity * dt);
            }
            force = Vector2.zero;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class BoxCollider2D : Collider2D
    {
    }

    /// <summary>What OnCollisionEnter2D receives; the host makes it for the object that was hit.</summary>
    public class Collision2D
    {
        public Collision2D(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; private set; }
        public Transform transform { get { return gameObject.transform; } }
    }

    public class AnimationState
    {
        public string name;
        public float time;
        public float speed = 1;
        public float length;
    }

    /// <summary>Clips asked for by name are blank placeholders of length 0: a clip ends as it starts.</summary>
    public class Animation : Behaviour
    {
        public bool playAutomatically = true;
        public string lastPlayed;
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        /// <summary>
        /// An unknown name gets a new empty state here, whereas Unity's indexer returns null.
        /// </summary>
        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                if (!states.TryGetValue(name, out s))
                {
                    s = new AnimationState { name = name };
                    states[name] = s;
                }
                return s;
            }
        }

        /// <summary>
        /// Always false, even right after Play; Unity reports true while a clip plays.
        /// </summary>
        public bool isPlaying { get { return false; } }

        public bool Play()
        {
            lastPlayed = "";
            return true;
        }

        public bool Play(string name)
        {
            lastPlayed = this[name].name;
            return true;
        }

        public void Stop()
        {
        }
    }

    public class Animator : Behaviour
    {
        public readonly List<string> triggers = new List<string>();

        public void SetTrigger(string name)
        {
            triggers.Add(name);
        }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public float pitch = 1;
        public bool isPlaying;
        public AudioClip lastOneShot;

        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
        public void UnPause() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip c) { lastOneShot = c; }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1;
    }

    public class ParticleSystem : Component
    {
        public float emissionRate;
    }

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader here; Unity's Shader.Find returns null for a shader it does
        /// not know.
        /// </summary>
        public static Shader Find(string name)
        {
            return new Shader { name = name };
        }
    }

    public class Material : Object
    {
        public Shader shader;
        public Vector2 mainTextureOffset;
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public void SetColor(string name, Color value) { properties[name] = value; }
        public void SetFloat(string name, float value) { properties[name] = value; }
        public float GetFloat(string name) { object v; return properties.TryGetValue(name, out v) ? (float)v : 0; }
    }

    public class Renderer : Behaviour
    {
        Material material_;

        public Material material
        {
            get { return material_ ?? (material_ = new Material(Shader.Find("Default"))); }
            set { material_ = value; }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public class RenderTexture : Object
    {
    }

    public static class Graphics
    {
        /// <summary>
        /// Does nothing here; Unity copies source into dest through the material's shader.
        /// </summary>
        public static void Blit(RenderTexture source, RenderTexture dest, Material mat)
        {
        }
    }

    /// <summary>OnGUI's layout: labels shown in the last frame are kept; the host presses a button by its text.</summary>
    public static class GUILayout
    {
        public static readonly List<string> labels = new List<string>();

        /// <summary>Host: the button with this text reports a click in the next OnGUI pass.</summary>
        public static string pressed;

        public static void Label(string text)
        {
            labels.Add(text);
        }

        public static bool Button(string text)
        {
            labels.Add(text);
            return text == pressed;
        }
    }

    public static class Gizmos
    {
        public static Color color;

        public static void DrawSphere(Vector3 center, float radius)
        {
        }
    }
}
