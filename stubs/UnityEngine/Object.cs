// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour and
// coroutines): a plain replacement that lets the game's scripts run outside the Unity engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		internal readonly int id = ++lastId;
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => ReferenceEquals(this, other);
		public override int GetHashCode() => id;

		public static GameObject Instantiate(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			GameObject clone = CloneTree(original, null, map);
			clone.name = original.name + "(Clone)";
			foreach (var pair in map)
				if (pair.Key is Component from && !(from is Transform))
					CopyFields(from, (Component)pair.Value, map);
			if (Engine.running && clone.activeInHierarchy)
				Engine.Activate(clone, true);
			return clone;
		}

		static GameObject CloneTree(GameObject from, Transform parent, Dictionary<Object, Object> map)
		{
			var to = new GameObject(from.name) { layer = from.layer };
			to.SetActive(from.activeSelf);
			map[from] = to;
			map[from.transform] = to.transform;
			to.transform.parent = parent;
			to.transform.localPosition = from.transform.localPosition;
			to.transform.localRotation = from.transform.localRotation;
			to.transform.localScale = from.transform.localScale;
			foreach (Component c in from.components.Where(c => !(c is Transform)))
				map[c] = to.AddComponent(c.GetType());
			foreach (Transform child in from.transform.children.ToArray())
				CloneTree(child.gameObject, to.transform, map);
			return to;
		}

		// Copies the fields a script declares; references into the original hierarchy point at the copies.
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour b)
				((Behaviour)to).enabled = b.enabled;
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
					f.SetValue(to, MapValue(f.GetValue(from), map));
		}

		static object MapValue(object value, Dictionary<Object, Object> map)
		{
			switch (value)
			{
				case Object o:
					return map.TryGetValue(o, out var copy) ? copy : o;
				case EventDelegate d:
					return new EventDelegate((MonoBehaviour)MapValue(d.target, map), d.methodName);
				case Array a:
					var array = (Array)a.Clone();
					for (int i = 0; i < a.Length; i++) array.SetValue(MapValue(a.GetValue(i), map), i);
					return array;
				case IList list when value.GetType().IsGenericType:
					var newList = (IList)Activator.CreateInstance(value.GetType());
					foreach (object item in list) newList.Add(MapValue(item, map));
					return newList;
				default:
					return value;
			}
		}

		public static void Destroy(Object obj)
		{
			if (obj is GameObject go && !go.destroyed)
			{
				if (go.activeInHierarchy) Engine.Activate(go, false);
				go.transform.parent = null;
				foreach (Transform t in go.transform.Tree())
					t.gameObject.destroyed = true;
			}
		}
	}

	public class GameObject : Object
	{
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool prefab;
		bool active = true;

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && !prefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy && Engine.running)
				Engine.Activate(this, !was);
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public void SendMessage(string methodName)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				Engine.Send(b, methodName);
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get => isEnabled;
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour m && m.awoken && gameObject.activeInHierarchy)
					Engine.Send(m, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(string methodName) =>
			StartCoroutine((IEnumerator)Engine.FindMethod(GetType(), methodName).Invoke(this, null), methodName);

		public Coroutine StartCoroutine(IEnumerator routine) => StartCoroutine(routine, null);

		Coroutine StartCoroutine(IEnumerator routine, string methodName)
		{
			var c = new Coroutine { owner = this, routine = routine, name = methodName };
			Engine.routines.Add(c);
			c.Advance();
			return c;
		}

		public void StopCoroutine(string methodName) => Stop(c => c.name == methodName);
		public void StopCoroutine(IEnumerator routine) => Stop(c => c.routine == routine);
		public void StopCoroutine(Coroutine routine) => Stop(c => c == routine);
		public void StopAllCoroutines() => Stop(c => true);
		internal void Stop(Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in Engine.routines.Where(c => c.owner == this && which(c)))
				c.done = true;
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name;
		internal bool done;
		int resumeFrame;
		float resumeTime;
		Coroutine waitFor;

		internal bool Ready => !done && Engine.frame >= resumeFrame && Time.time >= resumeTime - 0.0001f && (waitFor == null || waitFor.done);

		internal void Advance()
		{
			try
			{
				done = !routine.MoveNext();
			}
			catch (Exception e)
			{
				Engine.Error(e);
				done = true;
			}
			if (done) return;
			resumeFrame = Engine.frame + 1;
			resumeTime = routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			waitFor = routine.Current as Coroutine;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }
}
