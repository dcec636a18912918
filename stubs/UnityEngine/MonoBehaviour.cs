// Stand-in for the Unity engine's MonoBehaviour: the engine calls Awake, Start and Update by name,
// private ones too, and steps the coroutines each frame while the object is active.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class MonoBehaviour : Component {
		internal static readonly List<Coroutine> running = new List<Coroutine>();
		internal bool awake;
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(this, routine);
			if (!coroutine.Step()) {
				running.Add(coroutine);
			}
			return coroutine;
		}

		/// <summary>
		/// Runs one frame: Start before a behaviour's first Update, Update on every active one, then
		/// one step of each coroutine whose object is still active.
		/// </summary>
		internal static void Frame ()
		{
			foreach (GameObject go in GameObject.loaded.ToArray()) {
				foreach (Component component in go.components.ToArray()) {
					MonoBehaviour behaviour = component as MonoBehaviour;
					if (behaviour == null || !go.activeInHierarchy) {
						continue;
					}
					if (!behaviour.started) {
						behaviour.started = true;
						behaviour.Call("Start");
					}
					behaviour.Call("Update");
				}
			}
			foreach (Coroutine coroutine in running.ToArray()) {
				if (!coroutine.owner.gameObject.activeInHierarchy || coroutine.Step()) {
					running.Remove(coroutine);
				}
			}
		}

		internal bool Call (string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
			if (method != null) {
				method.Invoke(this, null);
			}
			return method != null;
		}
	}
}
