// Stand-in for HOTween: a tween of a target's property over a time.
namespace Holoville.HOTween {
	public static class HOTween {
		public static Tweener To (object target, float duration, TweenParms parms)
		{
			return new Tweener(target, duration, parms);
		}
	}
}
