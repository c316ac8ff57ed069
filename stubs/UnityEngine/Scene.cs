// A plain stand-in of the Unity engine, not the engine: scene objects, components and the player
// loop, with only the members that the game's scripts, the example and the tests use. Frames run
// on a simulated clock and nothing is drawn.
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
		internal bool destroyed;

		/// <summary>
		/// As in the engine, a destroyed object compares equal to null.
		/// </summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => other is Object o && this == o;
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>
		/// Destroying a GameObject removes it, with its components, from the scene.
		/// </summary>
		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
			if (obj is GameObject g)
			{
				PlayerLoop.objects.Remove(g);
				g.components.ForEach(c => c.destroyed = true);
			}
		}

		/// <summary>
		/// The components of type T on the scene's active objects.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return PlayerLoop.objects.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToArray();
		}

		public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			PlayerLoop.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public void SetActive(bool value) => activeSelf = value;

		/// <summary>
		/// Adds first the components that T requires and does not find here; a MonoBehaviour gets
		/// its Awake at once while the object is active.
		/// </summary>
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes<RequireComponent>())
			{
				if (!components.Any(required.m_Type0.IsInstanceOfType))
				{
					AddComponent(required.m_Type0);
				}
			}
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour && activeSelf)
			{
				behaviour.Call("Awake");
			}
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public static GameObject Find(string name) => PlayerLoop.objects.FirstOrDefault(g => g.activeSelf && g.name == name);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) => m_Type0 = requiredComponent;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		readonly List<(IEnumerator routine, float at)> routines = new List<(IEnumerator, float)>();

		/// <summary>
		/// Runs the routine up to its first yield now; the rest runs after Update in later frames.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				routines.Add((routine, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
			}
		}

		/// <summary>
		/// Stops the coroutine that runs this very enumerator; any other does nothing.
		/// </summary>
		public void StopCoroutine(IEnumerator routine) => routines.RemoveAll(r => r.routine == routine);

		internal void Resume()
		{
			foreach (var r in routines.ToArray())
			{
				if (Time.time >= r.at && routines.Remove(r))
				{
					StartCoroutine(r.routine);
				}
			}
		}

		/// <summary>
		/// Awake, Start and Update are private in the scripts, so the engine finds them by name.
		/// </summary>
		internal void Call(string message)
		{
			GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	/// <summary>
	/// The engine's part that the example and the tests drive: the scene and its frames.
	/// </summary>
	public static class PlayerLoop
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();

		/// <summary>
		/// Empties the scene, as loading a new one does.
		/// </summary>
		public static void Clear() => objects.ToList().ForEach(Object.Destroy);

		/// <summary>
		/// One frame: Start for each behaviour not yet started, then Update, then coroutines.
		/// </summary>
		public static void Frame()
		{
			Time.deltaTime = Application.targetFrameRate > 0 ? 1f / Application.targetFrameRate : 1f / 60;
			Time.time += Time.deltaTime;
			MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>();
			foreach (MonoBehaviour b in behaviours.Where(b => !b.started && Live(b)))
			{
				b.started = true;
				b.Call("Start");
			}
			foreach (MonoBehaviour b in behaviours.Where(Live))
			{
				b.Call("Update");
			}
			foreach (MonoBehaviour b in behaviours.Where(Live))
			{
				b.Resume();
			}
		}

		static bool Live(MonoBehaviour b) => !b.destroyed && b.gameObject.activeSelf;

		/// <summary>
		/// Runs frames until the given seconds of game time have passed.
		/// </summary>
		public static void Run(float seconds)
		{
			float end = Time.time + seconds;
			while (Time.time < end)
			{
				Frame();
			}
		}
	}
}
