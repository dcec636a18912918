// Stand-in for the Unity engine's Coroutine: a routine stepped once a frame. It waits on what it
// yields: a WaitForSeconds, another coroutine, or a nested routine, which runs as a coroutine.
using System.Collections;

namespace UnityEngine {
	public class Coroutine {
		internal readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		object waitingFor;
		internal bool done;

		internal Coroutine (MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		/// <summary>
		/// Advances the routine unless what it waits on is still going. True once it has ended.
		/// </summary>
		internal bool Step ()
		{
			WaitForSeconds seconds = waitingFor as WaitForSeconds;
			Coroutine other = waitingFor as Coroutine;
			if ((seconds != null && Time.time < seconds.until) || (other != null && !other.done)) {
				return false;
			}
			if (!routine.MoveNext()) {
				done = true;
				return true;
			}
			waitingFor = routine.Current is IEnumerator ? owner.StartCoroutine((IEnumerator) routine.Current) : routine.Current;
			return false;
		}
	}
}
