// Stand-in for the Unity engine (UnityEngine), which these machines lack: objects, components and
// transforms, with only the members that the scripts and seeker call. Values are kept, not simulated.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Host.Copy(original, position, rotation);
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        /// <summary>
        /// Removes the object t seconds of game time from now; with t 0, at the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj, float t)
        {
            // Destroying a component here schedules its whole GameObject for removal, unlike
            // Unity, which removes only that component.
            GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
            double due = Host.now + t;
            if (!Host.removals.TryGetValue(go, out double was) || due < was) Host.removals[go] = due;
        }

        internal Object Shallow()
        {
            return (Object)MemberwiseClone();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool inScene;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (Host.building) { inScene = true; Host.scene.Add(this); }
        }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            List<MonoBehaviour> before = Host.Live(this);
            active = value;
            Host.Switch(before, Host.Live(this));
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name)
        {
            return Host.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that no object carries gives an empty array in this stub, while Unity throws
            // for a tag that is not defined in the project.
            return Host.scene.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>Gives a copied component its own copies of what it must not share.</summary>
        internal virtual void Cloned() { }
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get { return on; }
            set
            {
                if (on == value) return;
                List<MonoBehaviour> before = Host.Live(gameObject);
                on = value;
                Host.Switch(before, Host.Live(gameObject));
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, 0f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.invokes.Add(new Host.Pending { behaviour = this, method = methodName, due = Host.now + time, rate = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            Host.invokes.RemoveAll(p => p.behaviour == this && p.method == methodName);
        }

        public bool IsInvoking(string methodName)
        {
            return Host.invokes.Exists(p => p.behaviour == this && p.method == methodName);
        }
    }

    public class Transform : Component
    {
        Vector3 local;
        Transform up;
        internal List<Transform> children = new List<Transform>();
        /// <summary>
        /// A plain field that is never combined with a parent's rotation, unlike Unity, where
        /// rotation is the world rotation.
        /// </summary>
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        /// <summary>World position; a child keeps its offset from its parent.</summary>
        public Vector3 position
        {
            // World position adds only the parent's position, so a parent's rotation and scale
            // never move a child, unlike Unity, which applies both.
            get { return up == null ? local : up.position + local; }
            set { local = up == null ? value : value - up.position; }
        }

        public Transform parent
        {
            get { return up; }
            set
            {
                Vector3 p = position;
                if (up != null) up.children.Remove(this);
                up = value;
                if (up != null) up.children.Add(this);
                position = p;
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform FindChild(string name)
        {
            return children.FirstOrDefault(c => c.gameObject.name == name);
        }

        internal override void Cloned()
        {
            children = new List<Transform>();
            up = null;
        }

        internal void Attach(Transform parent)
        {
            up = parent;
            parent.children.Add(this);
        }
    }
}
