// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour and MonoBehaviour.
// Nothing is rendered; messages (Awake, Start, Update, ...) are found by name, as in the engine.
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

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o && this == o; }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Gives the bare name here; Unity's ToString adds the type in brackets.
		/// </summary>
		public override string ToString() { return name; }

		public static Object FindObjectOfType(Type type)
		{
			return Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			// Only a GameObject can be copied here; a component fails the cast, where Unity copies
			// its object and returns the copy's component.
			return (T)(Object)((GameObject)(Object)original).Clone(null);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).dontDestroy = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool dontDestroy;

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			Host.objects.Add(this);
		}

		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public static GameObject Find(string name) { return Host.Find(name, false); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType)
		{
			var component = (Component)Activator.CreateInstance(componentType);
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour && !Host.loading && activeInHierarchy)
				behaviour.Wake();
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!Host.loading && was != activeInHierarchy)
				Propagate(value);
		}

		/// <summary>
		/// A message nobody receives passes silently here, while Unity's default option logs an
		/// error.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var behaviour in GetComponents<MonoBehaviour>())
				behaviour.Send(methodName, value);
		}

		// OnEnable (after a first Awake) or OnDisable down the active part of the hierarchy.
		internal void Propagate(bool enable)
		{
			foreach (var behaviour in GetComponents<MonoBehaviour>()) {
				if (enable)
					behaviour.Wake();
				else if (behaviour.awoken && behaviour.enabled)
					behaviour.Send("OnDisable");
			}
			foreach (Transform child in transform.Cast<Transform>().ToArray())
				if (child.gameObject.activeSelf)
					child.gameObject.Propagate(enable);
		}

		internal void Destroy()
		{
			if (activeInHierarchy)
				Propagate(false);
			MarkDestroyed();
		}

		void MarkDestroyed()
		{
			destroyed = true;
			components.ForEach(c => c.destroyed = true);
			Host.objects.Remove(this);
			foreach (Transform child in transform)
				child.gameObject.MarkDestroyed();
		}

		internal GameObject Clone(Transform parent)
		{
			var copy = new GameObject(name + (parent == null ? "(Clone)" : "")) { activeSelf = false };
			copy.transform.parent = parent;
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			foreach (var original in components.Skip(1)) {
				var component = copy.AddComponent(original.GetType());
				for (var type = original.GetType(); type != typeof(Component); type = type.BaseType)
					if (type != typeof(MonoBehaviour))
						foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							field.SetValue(component, field.GetValue(original));
			}
			foreach (Transform child in transform)
				child.gameObject.Clone(copy.transform);
			if (parent == null)
				copy.SetActive(activeSelf);
			else
				copy.activeSelf = activeSelf;
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Setting this sends no OnEnable or OnDisable here, unlike Unity.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		// Coroutines run their first step at once, then one step a frame whatever they yield.
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				Host.coroutines.Add((this, routine));
		}

		internal void Wake()
		{
			if (!awoken) {
				awoken = true;
				Send("Awake");
			}
			if (enabled)
				Send("OnEnable");
		}

		internal void Send(string message, object value = null)
		{
			var method = Host.FindMessage(GetType(), message);
			if (method != null)
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
		}
	}
}
