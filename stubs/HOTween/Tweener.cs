// Stand-in for HOTween's Tweener: playing it sets the property to its end value at once.
namespace Holoville.HOTween {
	public class Tweener {
		readonly object target;
		internal readonly float duration;
		readonly TweenParms parms;

		internal Tweener (object target, float duration, TweenParms parms)
		{
			this.target = target;
			this.duration = duration;
			this.parms = parms;
		}

		internal string Play ()
		{
			target.GetType().GetField(parms.property).SetValue(target, parms.endValue);
			return string.Format("{0}.{1} {2} {3}s {4}", ((UnityEngine.Object) target).name, parms.property, parms.endValue, duration, parms.ease);
		}
	}
}
