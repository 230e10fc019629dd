// A stand-in for the Unity engine, which can't be had here: the scene's objects and the components
// that the game's scripts use. It keeps values and counts what was played; it draws and sounds nothing.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>The object leaves the scene t seconds later, or at the end of the frame.</summary>
        public static void Destroy(Object obj, float t = 0) => Engine.destroys.Add((obj, Time.time + t));
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour script)
            {
                Engine.added.Add(script);
            }
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public bool CompareTag(string tag) => this.tag == tag;

        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

        public static GameObject FindWithTag(string tag) => Engine.objects.Find(o => o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent;

        /// <summary>The child of this transform with that name, else null.</summary>
        public Transform Find(string name) => Engine.objects.Find(o => o.transform.parent == this && o.name == name)?.transform;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D { }

    public class Renderer : Behaviour { }

    public class SpriteRenderer : Renderer { }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
    }

    /// <summary>Keeps the parameters it is given; a trigger's value counts how often it was set.</summary>
    public class Animator : Component
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public void SetTrigger(string name) => parameters[name] = GetFloat(name) + 1;

        public void SetBool(string name, bool value) => parameters[name] = value ? 1 : 0;

        public void SetFloat(string name, float value) => parameters[name] = value;

        public bool GetBool(string name) => GetFloat(name) != 0;

        public float GetFloat(string name) => parameters.TryGetValue(name, out float value) ? value : 0;

        public int GetTriggerCount(string name) => (int)GetFloat(name);
    }

    /// <summary>Counts what it was asked to play.</summary>
    public class AudioSource : Behaviour
    {
        public int plays;
        public int oneShots;

        public void Play() => plays++;

        public void PlayOneShot(AudioClip clip) => oneShots++;
    }

    public class AudioClip : Object { }

    public class Sprite : Object { }

    public struct LayerMask { }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
