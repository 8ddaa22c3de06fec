// Plain stand-in for Unity's Transform: a hierarchy with local and world position and scale.
// No rotation is used by the project, so none is kept. Not Unity's code.
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component {
		[SerializeField] Vector3 m_LocalPosition;
		[SerializeField] Vector3 m_LocalScale = Vector3.one;
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
		public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }

		public Vector3 lossyScale {
			get { return parentTransform == null ? m_LocalScale : Vector3.Scale(parentTransform.lossyScale, m_LocalScale); }
		}

		public Vector3 position {
			get { return parentTransform == null ? m_LocalPosition : parentTransform.TransformPoint(m_LocalPosition); }
			set { m_LocalPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		Vector3 TransformPoint(Vector3 p) { return position + Vector3.Scale(lossyScale, p); }

		Vector3 InverseTransformPoint(Vector3 p) {
			Vector3 s = lossyScale, d = p - position;
			return new Vector3(div(d.x, s.x), div(d.y, s.y), div(d.z, s.z));
		}

		static float div(float a, float b) { return b == 0 ? 0 : a / b; }

		// Setting the parent keeps the world position, as Unity's parent property does.
		public Transform parent {
			get { return parentTransform; }
			set { setParent(value); }
		}

		void setParent(Transform newParent) {
			Vector3 world = position;
			bool wasActive = go.activeInHierarchy;
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this);
			position = world;
			Engine.hierarchyChanged(go, wasActive);
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public void Translate(Vector3 translation) { position += translation; }
	}
}
