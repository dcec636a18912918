// Stand-in for the Unity engine's Transform: position and place in the hierarchy, with no rotation
// or scale. Setting the parent keeps the local position.
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {
		readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				}
				gameObject.Wake();
			}
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild (int index)
		{
			return children[index];
		}

		public Transform Find (string name)
		{
			return children.Find(child => child.name == name);
		}

		public Transform FindChild (string name)
		{
			return Find(name);
		}
	}
}
