// Stand-in for the Unity engine, not Unity itself: objects, components, the loaded scene and one
// frame of the engine's loop, which the player drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>The object goes at the end of the frame.</summary>
        public static void Destroy(Object obj) { PlayerLoop.destroyed.Add(obj); }
    }

    public class GameObject : Object
    {
        public bool activeSelf = true;
        public readonly Transform transform;
        public readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public static GameObject Find(string name)
        {
            return PlayerLoop.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        public void SetActive(bool value) { activeSelf = value; }

        public void SetActiveRecursively(bool state)
        {
            activeSelf = state;
            foreach (var child in transform.children) child.gameObject.SetActiveRecursively(state);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        public readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                // Local position, rotation and scale are kept as they were; Unity's parent setter
                // instead keeps the world placement and changes the local values.
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }

        public Transform GetChild(int index) { return children[index]; }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            var a = localEulerAngles;
            // Angles are simply added with no wrap, so a -30 degree turn reads -30 here; Unity
            // rotates through a quaternion in local space and reports 330 for that turn.
            localEulerAngles = new Vector3(a.x + xAngle, a.y + yAngle, a.z + zAngle);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public static void print(object message) { Console.WriteLine(message); }

        /// <summary>Runs the routine to its first yield now; the loop goes on with it from there.</summary>
        public void StartCoroutine(IEnumerator routine) { PlayerLoop.Step(new PlayerLoop.Routine { owner = this, body = routine }); }
    }

    /// <summary>Perspective, with a 60 degree field of view, looking along +z from its position.</summary>
    public class Camera : Component
    {
        public static Camera mainCamera
        {
            // Found here by object name; Unity finds its main camera by the MainCamera tag.
            get { return PlayerLoop.objects.Where(o => o.name == "Main Camera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfHeight = position.z * (float)Math.Tan(Math.PI / 6), halfWidth = halfHeight * Screen.width / Screen.height;
            var at = transform.localPosition;
            return new Vector3(at.x + (position.x * 2 / Screen.width - 1) * halfWidth, at.y + (position.y * 2 / Screen.height - 1) * halfHeight, at.z + position.z);
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying;

        /// <summary>
        /// Nothing in this stub ends the clip, so isPlaying stays true; in Unity it turns false
        /// once a clip that does not loop has finished.
        /// </summary>
        public void Play() { isPlaying = true; }
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>The engine's side of the host: the scene's objects in hierarchy order, and a frame.</summary>
    public static class PlayerLoop
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float time;
        }

        /// <summary>Builds scene n's objects, as Unity would load the scene at build index n.</summary>
        public static Action[] scenes;
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static bool quit;
        internal static readonly List<Object> destroyed = new List<Object>();
        internal static int levelToLoad = -1;
        static readonly List<Routine> routines = new List<Routine>();

        public static void LoadLevel(int level)
        {
            objects.Clear();
            routines.Clear();
            scenes[level]();
        }

        /// <summary>Start, the mouse message (if any) to the named object, Update, coroutines, OnGUI.</summary>
        public static void Frame(string mouseTarget = null, string mouseMessage = null)
        {
            Time.frameCount++;
            GUI.items.Clear();
            foreach (var b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                if (Call(b, "Start") is IEnumerator start) b.StartCoroutine(start);
            }
            var target = mouseTarget == null ? null : GameObject.Find(mouseTarget);
            if (target != null)
                foreach (var b in target.components.OfType<MonoBehaviour>()) Call(b, mouseMessage);
            foreach (var b in Behaviours()) Call(b, "Update");
            foreach (var r in routines.ToList())
            {
                if (!objects.Contains(r.owner.gameObject) || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (Time.frameCount >= r.frame && Time.time >= r.time) Step(r);
            }
            foreach (var b in Behaviours().Where(b => b.started)) Call(b, "OnGUI");
            // Only GameObjects are removed, so Destroy given a component changes nothing here,
            // whereas Unity removes that component.
            foreach (var o in destroyed.OfType<GameObject>())
            {
                Remove(o);
                o.transform.parent = null;
            }
            destroyed.Clear();
            if (levelToLoad >= 0) LoadLevel(levelToLoad);
            levelToLoad = -1;
        }

        internal static void Step(Routine r)
        {
            routines.Remove(r);
            if (!r.body.MoveNext()) return;
            r.frame = Time.frameCount + 1;
            r.time = r.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
            routines.Add(r);
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        static object Call(MonoBehaviour behaviour, string message)
        {
            var method = behaviour.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes);
            return method == null ? null : method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        static void Remove(GameObject o)
        {
            objects.Remove(o);
            foreach (var child in o.transform.children) Remove(child.gameObject);
        }
    }
}
