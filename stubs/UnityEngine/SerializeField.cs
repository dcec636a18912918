// Stand-in for the Unity engine's SerializeField: marks a private field that the scene fills.
namespace UnityEngine {
	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class SerializeField : System.Attribute {
	}
}
