// Stand-in for UnityEngine.Transform: the hierarchy and positions chained through the parents
// (scale and translation; rotation is kept as angles and does not move children).
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Gets world position and scale by going up the parent chain, with each parent scaling and
	/// offsetting the local values below it.
	/// </summary>
	public class Transform : Component, System.Collections.IEnumerable
	{
		public System.Collections.IEnumerator GetEnumerator() { return m_Children.ToArray().GetEnumerator(); }
		[System.NonSerialized] internal Transform m_Parent;
		[System.NonSerialized] internal List<Transform> m_Children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles = Vector3.zero;

		/// Setting the parent keeps the world position and scale, as Unity does.
		public Transform parent
		{
			get { return m_Parent; }
			set { SetParent(value, true); }
		}
		public void SetParent(Transform value) { SetParent(value, true); }
		public void SetParent(Transform value, bool worldPositionStays)
		{
			Vector3 pos = position, scale = lossyScale, angles = eulerAngles;
			if (m_Parent != null) m_Parent.m_Children.Remove(this);
			m_Parent = value;
			if (value != null) value.m_Children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				Vector3 ps = value != null ? value.lossyScale : Vector3.one;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
				eulerAngles = angles;
			}
			if (value != null && !ReferenceEquals(m_GameObject, null) && m_GameObject.activeInHierarchy) EngineHost.Activate(m_GameObject);
		}
		static float Div(float a, float b) { return b == 0f ? a : a / b; }

		public Transform root { get { Transform t = this; while (t.m_Parent != null) t = t.m_Parent; return t; } }
		public int childCount { get { return m_Children.Count; } }
		public Transform GetChild(int index) { return m_Children[index]; }
		public Transform Find(string name)
		{
			foreach (Transform t in m_Children) if (t.name == name) return t;
			return null;
		}

		public Vector3 lossyScale
		{
			get { return m_Parent == null ? localScale : Vector3.Scale(m_Parent.lossyScale, localScale); }
		}
		public Vector3 position
		{
			get { return m_Parent == null ? localPosition : m_Parent.position + Vector3.Scale(m_Parent.lossyScale, localPosition); }
			set
			{
				if (m_Parent == null) { localPosition = value; return; }
				Vector3 d = value - m_Parent.position, s = m_Parent.lossyScale;
				localPosition = new Vector3(Div(d.x, s.x), Div(d.y, s.y), Div(d.z, s.z));
			}
		}
		public Vector3 eulerAngles
		{
			// World angles are a plain sum of the parents' angles and the local ones; Unity
			// composes rotations, which agrees with a sum only for turns about a single axis.
			get { return m_Parent == null ? localEulerAngles : m_Parent.eulerAngles + localEulerAngles; }
			set { localEulerAngles = m_Parent == null ? value : value - m_Parent.eulerAngles; }
		}
		public void Rotate(Vector3 angles) { localEulerAngles = localEulerAngles + angles; }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void Translate(Vector3 d) { localPosition = localPosition + d; }
	}
}
