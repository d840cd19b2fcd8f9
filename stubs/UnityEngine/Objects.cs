// A plain stand-in for the Unity engine (UnityEngine): its objects, components and the frame loop,
// written from what the scripts in src/ call, plus the host's levers (Host.Frame, Host.Load). Not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		// Like the engine's, a destroyed object (or a component of one) counts as false.
		public static implicit operator bool(Object o) => o != null && !(o is Component c ? c.gameObject : o).destroyed;

		public static void Destroy(Object obj, float t = 0f) => Host.destroys.Add(((GameObject)obj, Time.time + t));

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.SetActive(source.activeSelf);
			copy.components.Clear();
			foreach (Component c in source.components)
			{
				copy.Add(c.Copy());
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy as T;
		}

		public static Object FindObjectOfType(Type type) => Host.Live<Component>().FirstOrDefault(type.IsInstanceOfType);
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => active = value;

		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

		internal Component Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name => gameObject.name;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() => gameObject.GetComponents<T>();

		internal Component Copy()
		{
			Component c = (Component)MemberwiseClone();
			c.awoken = c.started = false;
			return c;
		}

		// A script's method by name, private or public, as the engine finds its messages and coroutines.
		internal MethodInfo Method(string name) => GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

		// Calls a message method (Awake, Start, Update, OnCollisionEnter) where the script has one.
		internal void Send(string message, params object[] args)
		{
			MethodInfo m = Method(message);
			if (m != null)
			{
				Host.Run(() => m.Invoke(this, args));
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(string methodName, object value = null)
		{
			Host.Resume(this, (IEnumerator)Method(methodName).Invoke(this, value == null ? null : new[] { value }));
		}

		public static void print(object message) => Debug.Log(message);
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;
		public Vector3 forward => rotation * Vector3.forward;
		public void LookAt(Transform target) => LookAt(target.position);
		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
		public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers);
		public void Translate(Vector3 translation) => position = position + rotation * translation;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	// The host's side of the engine: the scene's objects, one frame at a time, and scene loads.
	public static class Host
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(GameObject obj, float due)> destroys = new List<(GameObject, float)>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float due)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		internal static int levelToLoad = -1;
		// Builds the scene of a build index once it is loaded; the host sets it.
		public static Action<int> sceneBuilder;

		internal static T[] Live<T>() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();

		// Runs one frame of the given length in seconds, as the engine would, then clears the one-frame input.
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Live<MonoBehaviour>().Where(b => !b.awoken))
			{
				b.awoken = true;
				b.Send("Awake");
			}
			foreach (MonoBehaviour b in Live<MonoBehaviour>().Where(b => b.enabled && !b.started))
			{
				b.started = true;
				b.Send("Start");
			}
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
			{
				if (b.enabled && b.gameObject.activeInHierarchy)
				{
					b.Send("Update");
				}
			}
			foreach (var c in coroutines.ToArray())
			{
				bool alive = c.owner && c.owner.gameObject.activeInHierarchy;
				if (!alive || c.due <= Time.time)
				{
					coroutines.Remove(c);
					if (alive)
					{
						Resume(c.owner, c.routine);
					}
				}
			}
			foreach (Rigidbody r in Live<Rigidbody>())
			{
				r.transform.position = r.transform.position + r.velocity * Time.deltaTime;
			}
			Collide();
			foreach (var d in destroys.ToArray().Where(d => d.due <= Time.time))
			{
				destroys.Remove(d);
				d.obj.destroyed = true;
				objects.Remove(d.obj);
			}
			Input.mouseDown = false;
			Input.key = null;
			if (levelToLoad >= 0)
			{
				Load(levelToLoad);
			}
		}

		// OnCollisionEnter goes to both objects when two colliders begin to overlap and one has a Rigidbody.
		static void Collide()
		{
			Collider[] cs = Live<Collider>();
			for (int i = 0; i < cs.Length; i++)
			{
				for (int j = i + 1; j < cs.Length; j++)
				{
					var pair = (cs[i], cs[j]);
					if (!cs[i].Overlaps(cs[j]) || (cs[i].GetComponent<Rigidbody>() == null && cs[j].GetComponent<Rigidbody>() == null))
					{
						touching.Remove(pair);
					}
					else if (touching.Add(pair))
					{
						foreach (MonoBehaviour b in cs[i].GetComponents<MonoBehaviour>())
						{
							b.Send("OnCollisionEnter", new Collision(cs[j]));
						}
						foreach (MonoBehaviour b in cs[j].GetComponents<MonoBehaviour>())
						{
							b.Send("OnCollisionEnter", new Collision(cs[i]));
						}
					}
				}
			}
		}

		// Empties the scene and has the host build the scene of that build index.
		public static void Load(int index)
		{
			objects.Clear();
			destroys.Clear();
			coroutines.Clear();
			touching.Clear();
			levelToLoad = -1;
			Application.loadedLevel = index;
			sceneBuilder?.Invoke(index);
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			bool more = false;
			Run(() => more = routine.MoveNext());
			if (more)
			{
				coroutines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0f)));
			}
		}

		// A script's exception is logged and the frame goes on, as in the engine.
		internal static void Run(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Debug.Log((e as TargetInvocationException)?.InnerException ?? e);
			}
		}
	}
}
