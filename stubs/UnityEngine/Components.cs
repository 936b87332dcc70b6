// Stand-in for the Unity engine (UnityEngine), which these machines lack: the built-in components that
// the scripts use. No physics, renderer or audio mixer: their values are kept, and sounds are recorded.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Material
    {
        public Color color = new Color(1f, 1f, 1f);
    }

    public class Renderer : Component
    {
        public Material material = new Material();

        internal override void Cloned()
        {
            material = new Material { color = material.color };
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Rigidbody2D : Component
    {
        public bool isKinematic;
        public float gravityScale = 1f;
        public Vector3 force;

        /// <summary>
        /// Forces only add up in this field here. Unity's physics step turns them into velocity,
        /// but in this stub nothing ever moves the body.
        /// </summary>
        public void AddForce(Vector3 force)
        {
            this.force = this.force + force;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class Animator : Behaviour
    {
        public bool applyRootMotion = true;
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }

        internal override void Cloned()
        {
            bools = new Dictionary<string, bool>(bools);
        }
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            Host.played.Add(clip == null ? "?" : clip.name);
        }

        /// <summary>
        /// volumeScale is ignored here, unlike Unity, which scales the clip's loudness by it; only
        /// the clip's name is recorded.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            PlayOneShot(clip);
        }
    }

    /// <summary>An orthographic camera of half-height 5 units.</summary>
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>())
                    .FirstOrDefault(c => c != null && c.enabled);
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unit = 5f / (Screen.height / 2f);
            Vector3 at = transform.position;
            return new Vector3(at.x + (position.x - Screen.width / 2f) * unit, at.y + (position.y - Screen.height / 2f) * unit, at.z + position.z);
        }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class Font : Object
    {
        public Font(string name) { this.name = name; }
    }
}
