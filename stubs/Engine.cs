// Stand-in for the Unity engine (UnityEngine): its objects, components, levels, frames, input and sound,
// with only the members that the game's scripts and the console host call. Unity cannot run here; this
// is no rebuild of it, only enough for the scripts' own code to run. Engine is the stand-in's own: the
// host boots the player and runs the frames through it.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// copies a prefab or object, with copies of its components, into the level; Awake runs on them at once
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject o = (GameObject)original;
			GameObject copy = new GameObject(o.name + "(Clone)") { tag = o.tag, layer = o.layer };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in o.components)
				copy.components.Add(c.CopyTo(copy));
			foreach (Component c in copy.components.ToArray())
				Engine.Call(c, "Awake");
			return copy;
		}

		// the object is gone at the end of the frame
		public static void Destroy(Object obj)
		{
			Engine.destroyed.Add((GameObject)obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform = new Transform();
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;

		// a prefab is in no level: it gets no frames and is never found
		public GameObject(string name, bool prefab = false)
		{
			this.name = name;
			if (!prefab)
				Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public Component GetComponent(string type)
		{
			return components.Find(c => c.GetType().Name == type);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		/// <summary>
		/// A method that no component has is passed over silently here, while Unity by default logs
		/// an error when a message finds no receiver.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
				c.GetType().GetMethod(methodName, Engine.flags)?.Invoke(c, new[] { value });
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.name == name);
		}

		/// <summary>
		/// An unknown tag gives null in this stub, unlike Unity, which throws for a tag that is not
		/// defined.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			return Engine.objects.Find(o => o.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.FindAll(o => o.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal Component CopyTo(GameObject o)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = o;
			return c;
		}
	}

	public class MonoBehaviour : Component
	{
	}

	// no hierarchy: parent is kept, and Rotate and Translate add to the angles and the position
	public class Transform
	{
		public Vector3 position;
		public Vector3 eulerAngles;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;

		public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }

		public void Rotate(float x, float y, float z)
		{
			eulerAngles += new Vector3(x, y, z);
		}

		public void Translate(float x, float y, float z)
		{
			position += new Vector3(x, y, z);
		}
	}

	public class HideInInspector : Attribute
	{
	}

	public static class Time
	{
		/// <summary>
		/// This stub fixes deltaTime at 0.02, while in Unity it is the length of the last frame.
		/// </summary>
		public static readonly float deltaTime = 0.02f;
		public static float time;
	}

	public struct Touch
	{
		public Vector2 position;
	}

	// screen points are counted from the top left, as GUI counts them; the host sets touches for one frame
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
	}

	public static class Resources
	{
		// nothing is loaded that could be unloaded
		public static void UnloadUnusedAssets()
		{
		}
	}

	public class AudioClip : Object
	{
	}

	// the sound device's stand-in: a line on the console
	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("sound " + clip.name);
		}
	}

	public static class Application
	{
		public static Action[] levels; // the stand-in's own: the host's builder of each level, as its scene would hold it
		public static int loadedLevel;
		internal static int pending = -1;

		// the level is loaded at the end of the frame
		public static void LoadLevel(int index)
		{
			pending = index;
		}
	}

	public static class Engine
	{
		internal const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroyed = new List<GameObject>();

		// the player's start: an empty world, and level 0 loaded
		public static void Boot()
		{
			objects.Clear();
			destroyed.Clear();
			LoadLevel(0);
		}

		public static void Frame()
		{
			Time.time += Time.deltaTime;
			for (int i = 0; i < objects.Count; i++)
				foreach (Component c in objects[i].components.ToArray())
					if (!c.started)
					{
						c.started = true;
						Call(c, "Start");
					}
			// OnGUI runs once for the frame's input and once more to repaint
			string[] methods = { "Update", "LateUpdate", "OnGUI", "OnGUI" };
			for (int m = 0; m < methods.Length; m++)
			{
				GUI.repaint = m == 3;
				GUI.drawn.Clear();
				foreach (GameObject o in objects.ToArray())
					foreach (Component c in o.components.ToArray())
						if (c.started)
							Call(c, methods[m]);
			}
			Input.touches = new Touch[0];
			objects.RemoveAll(destroyed.Contains);
			destroyed.Clear();
			if (Application.pending >= 0)
				LoadLevel(Application.pending);
		}

		static void LoadLevel(int index)
		{
			Application.pending = -1;
			Application.loadedLevel = index;
			objects.RemoveAll(o => !o.kept);
			int kept = objects.Count;
			Application.levels[index]();
			foreach (GameObject o in objects.GetRange(kept, objects.Count - kept))
				foreach (Component c in o.components.ToArray())
					Call(c, "Awake");
		}

		// lifecycle methods are found by name, as Unity finds them
		internal static void Call(Component c, string method)
		{
			c.GetType().GetMethod(method, flags, null, Type.EmptyTypes, null)?.Invoke(c, null);
		}
	}
}
