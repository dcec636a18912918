// Stand-in for the Unity engine's GameObject. Every live object is listed in `loaded`, which the
// host's frame loop and Resources.FindObjectsOfTypeAll read. A component wakes (Awake) the first
// time its object is active in the hierarchy.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class GameObject : Object {
		internal static readonly List<GameObject> loaded = new List<GameObject>();
		internal static bool copying;
		internal List<Component> components = new List<Component>();
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			loaded.Add(this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Setting false calls nothing on the behaviours; Unity calls their OnDisable, and OnEnable
		/// when set true.
		/// </summary>
		public void SetActive (bool value)
		{
			activeSelf = value;
			Wake();
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Wake();
			return component;
		}

		/// <summary>
		/// Calls the named method, private ones too, on every behaviour of the object.
		/// </summary>
		public void SendMessage (string methodName)
		{
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray()) {
				received |= behaviour.Call(methodName);
			}
			if (!received) {
				// Unity reports a missing receiver as an error; here it is a plain log line.
				Debug.Log(string.Format("SendMessage {0} has no receiver!", methodName));
			}
		}

		internal void Wake ()
		{
			if (copying || !activeInHierarchy) {
				return;
			}
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray()) {
				if (!behaviour.awake) {
					behaviour.awake = true;
					behaviour.Call("Awake");
				}
			}
			for (int i = 0; i < transform.childCount; i++) {
				transform.GetChild(i).gameObject.Wake();
			}
		}

		internal GameObject Copy (Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(name);
			copy.activeSelf = activeSelf;
			copies[this] = copy;
			copies[transform] = copy.transform;
			copy.transform.localPosition = transform.localPosition;
			foreach (Component component in components.Where(c => !(c is Transform))) {
				Component part = (Component) component.CopyOf();
				part.gameObject = copy;
				if (part is MonoBehaviour) {
					((MonoBehaviour) part).awake = ((MonoBehaviour) part).started = false;
				}
				copy.components.Add(part);
				copies[component] = part;
			}
			for (int i = 0; i < transform.childCount; i++) {
				transform.GetChild(i).gameObject.Copy(copies).transform.parent = copy.transform;
			}
			return copy;
		}

		/// <summary>
		/// Unregisters at once, children too; Unity delays destruction until after the current
		/// Update loop.
		/// </summary>
		internal void Forget ()
		{
			loaded.Remove(this);
			for (int i = 0; i < transform.childCount; i++) {
				transform.GetChild(i).gameObject.Forget();
			}
		}
	}
}
