// Stand-in for HOTween's Sequence: Play sets each tweened property to its end value in order and
// prints one line of them; WaitForCompletion lasts as long as the sequence would.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Holoville.HOTween {
	public class Sequence {
		readonly SequenceParms parms;
		readonly List<Tweener> tweens = new List<Tweener>();
		float duration;

		public Sequence (SequenceParms parms)
		{
			this.parms = parms;
		}

		public void Append (Tweener tween)
		{
			tweens.Add(tween);
			duration += tween.duration;
		}

		public void AppendInterval (float interval)
		{
			duration += interval;
		}

		public void Play ()
		{
			List<string> steps = tweens.ConvertAll(tween => tween.Play());
			System.Console.WriteLine(string.Format("[tween] #{0} {1} ({2}s)", parms.id, string.Join(" -> ", steps), duration));
		}

		public IEnumerator WaitForCompletion ()
		{
			yield return new WaitForSeconds(duration);
		}
	}
}
