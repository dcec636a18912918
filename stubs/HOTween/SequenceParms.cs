// Stand-in for HOTween's SequenceParms.
namespace Holoville.HOTween {
	public class SequenceParms {
		internal int id;

		public SequenceParms IntId (int intId)
		{
			id = intId;
			return this;
		}
	}
}
