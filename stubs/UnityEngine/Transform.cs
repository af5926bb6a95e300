// Stand-in for the Unity engine: Transform (hierarchy, local and world position, rotation and scale).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World = 0, Self = 1 }

	public class Transform : Component, IEnumerable
	{
		internal Vector3 localPos;
		internal Quaternion localRot = Quaternion.identity;
		internal Vector3 scale = Vector3.one;
		internal Transform parentTr;
		internal readonly List<Transform> children = new List<Transform>();

		internal void CopyFrom(Transform o)
		{
			localPos = o.localPos; localRot = o.localRot; scale = o.scale;
			parentTr = o.parentTr;
			if (parentTr != null) parentTr.children[parentTr.children.IndexOf(o)] = this;
			children.AddRange(o.children);
			foreach (Transform c in children) c.parentTr = this;
		}

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }
		public Vector3 localScale { get { return scale; } set { scale = value; } }
		public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return parentTr == null ? localPos : parentTr.TransformPoint(localPos); }
			set { localPos = parentTr == null ? value : parentTr.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentTr == null ? localRot : parentTr.rotation * localRot; }
			set { localRot = parentTr == null ? value : Quaternion.Inverse(parentTr.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		/// <summary>
		/// World scale here is a plain component-wise product that ignores rotation, unlike Unity,
		/// which takes lossyScale from the world matrix, so a rotated child under a non-uniformly
		/// scaled parent gets a different value there.
		/// </summary>
		public Vector3 lossyScale { get { return parentTr == null ? scale : Vector3.Scale(parentTr.lossyScale, scale); } }

		public Vector3 up { get { return rotation * Vector3.up; } }
		/// <summary>The blue axis; setting it turns the transform the shortest way onto the direction.</summary>
		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
			// Turns from the current forward by the shortest arc, so roll is kept, unlike Unity,
			// which sets rotation to Quaternion.LookRotation(value) with world up.
			set
			{
				Vector3 from = forward, to = value.normalized;
				Vector3 axis = Vector3.Cross(from, to);
				float d = Vector3.Dot(from, to);
				if (d < -0.99999f) { rotation = new Quaternion(up.x, up.y, up.z, 0) * rotation; return; }
				Quaternion q = new Quaternion(axis.x, axis.y, axis.z, 1 + d);
				float n = Mathf.Sqrt(Quaternion.Dot(q, q));
				rotation = new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n) * rotation;
			}
		}

		/// <summary>Setting the parent keeps the world position and rotation, as in Unity.</summary>
		public Transform parent
		{
			get { return parentTr; }
			set
			{
				if (value == parentTr) return;
				for (Transform t = value; t != null; t = t.parentTr) if (t == this) return;
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				if (parentTr != null) parentTr.children.Remove(this);
				parentTr = value;
				if (value != null) value.children.Add(this);
				position = p; rotation = r;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				scale = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
			}
		}
		static float Div(float a, float b) { return b == 0 ? a : a / b; }

		public Transform root { get { return parentTr == null ? this : parentTr.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		/// <summary>A direct child by name, active or not.</summary>
		public Transform FindChild(string name) { return children.Find(c => c.name == name); }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 v = localPos + localRot * Vector3.Scale(scale, p);
			return parentTr == null ? v : parentTr.TransformPoint(v);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			if (parentTr != null) p = parentTr.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(localRot) * (p - localPos);
			return new Vector3(Div(v.x, scale.x), Div(v.y, scale.y), Div(v.z, scale.z));
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(xAngle, yAngle, zAngle, Space.Self); }
		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler(xAngle, yAngle, zAngle);
			if (relativeTo == Space.Self) localRot = localRot * q;
			else rotation = q * rotation;
		}
	}

	/// <summary>The transform of a UI object: added with AddComponent&lt;RectTransform&gt;(), it replaces the Transform.</summary>
	public sealed class RectTransform : Transform { }
}
