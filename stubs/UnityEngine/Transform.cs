// Stand-in of the Unity engine: Transform, the hierarchy (parent, children, sibling order, Find) and the
// local/world position, rotation and scale. World values are computed from the parent chain.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();
		internal Vector3 m_LocalPosition = new Vector3(0f, 0f, 0f);
		internal Quaternion m_LocalRotation = new Quaternion(0f, 0f, 0f, 1f);
		internal Vector3 m_LocalScale = new Vector3(1f, 1f, 1f);

		protected internal Transform()
		{
		}

		internal virtual void CopyTo(Transform t)
		{
			t.m_LocalPosition = m_LocalPosition;
			t.m_LocalRotation = m_LocalRotation;
			t.m_LocalScale = m_LocalScale;
			t.m_Parent = m_Parent;
			t.m_Children.AddRange(m_Children);
		}

		// ---- hierarchy ----

		public Transform parent
		{
			get { return m_Parent; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform p)
		{
			SetParent(p, true);
		}

		public void SetParent(Transform p, bool worldPositionStays)
		{
			if ((object)p != null && p.m_Destroyed)
			{
				p = null;
			}
			if (p == m_Parent)
			{
				return;
			}
			for (Transform t = p; t != null; t = t.m_Parent)
			{
				if (t == this)
				{
					Debug.LogError("Cannot set a transform's parent to itself or a child of itself");
					return;
				}
			}
			Vector3 wp = position;
			Quaternion wr = rotation;
			Vector3 ws = lossyScale;
			bool wasActive = m_GameObject.activeInHierarchy;
			if (m_Parent != null)
			{
				m_Parent.m_Children.Remove(this);
			}
			m_Parent = p;
			if (p != null)
			{
				p.m_Children.Add(this);
				if (p.m_GameObject.m_InScene && !m_GameObject.m_InScene)
				{
					Engine.RegisterTree(m_GameObject);
				}
			}
			if (worldPositionStays)
			{
				position = wp;
				rotation = wr;
				Vector3 ps = p != null ? p.lossyScale : One;
				m_LocalScale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
			}
			bool nowActive = m_GameObject.activeInHierarchy;
			if (wasActive != nowActive)
			{
				Engine.OnHierarchyActiveChanged(m_GameObject, nowActive);
			}
		}

		public int childCount
		{
			get { return m_Children.Count; }
		}

		public Transform GetChild(int index)
		{
			if (index < 0 || index >= m_Children.Count)
			{
				throw new ArgumentOutOfRangeException(nameof(index), "Transform child out of bounds");
			}
			return m_Children[index];
		}

		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				if (part.Length == 0)
				{
					continue;
				}
				Transform found = null;
				foreach (Transform c in t.m_Children)
				{
					if (c.name == part)
					{
						found = c;
						break;
					}
				}
				if (found == null)
				{
					return null;
				}
				t = found;
			}
			return t;
		}

		public Transform root
		{
			get
			{
				Transform t = this;
				while (t.m_Parent != null)
				{
					t = t.m_Parent;
				}
				return t;
			}
		}

		public bool IsChildOf(Transform p)
		{
			for (Transform t = this; t != null; t = t.m_Parent)
			{
				if (t == p)
				{
					return true;
				}
			}
			return false;
		}

		public void DetachChildren()
		{
			foreach (Transform c in m_Children.ToArray())
			{
				c.SetParent(null, true);
			}
		}

		public int GetSiblingIndex()
		{
			return m_Parent != null ? m_Parent.m_Children.IndexOf(this) : Engine.RootIndex(m_GameObject);
		}

		public void SetSiblingIndex(int index)
		{
			// A root object keeps its place here, unlike Unity, which reorders root objects among
			// the scene's roots; only children under a parent are moved.
			if (m_Parent == null)
			{
				return;
			}
			List<Transform> list = m_Parent.m_Children;
			list.Remove(this);
			index = Math.Max(0, Math.Min(index, list.Count));
			list.Insert(index, this);
		}

		public void SetAsFirstSibling()
		{
			SetSiblingIndex(0);
		}

		public void SetAsLastSibling()
		{
			SetSiblingIndex(int.MaxValue);
		}

		public IEnumerator GetEnumerator()
		{
			return m_Children.ToArray().GetEnumerator();
		}

		// ---- local values ----

		public Vector3 localPosition
		{
			get { return m_LocalPosition; }
			set { m_LocalPosition = value; }
		}

		public Quaternion localRotation
		{
			get { return m_LocalRotation; }
			set { m_LocalRotation = value; }
		}

		public Vector3 localScale
		{
			get { return m_LocalScale; }
			set { m_LocalScale = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return ToEuler(m_LocalRotation); }
			set { m_LocalRotation = FromEuler(value); }
		}

		// ---- world values ----

		public Vector3 position
		{
			get { return m_Parent != null ? m_Parent.TransformPoint(m_LocalPosition) : m_LocalPosition; }
			set { m_LocalPosition = m_Parent != null ? m_Parent.InverseTransformPoint(value) : value; }
		}

		public Quaternion rotation
		{
			get { return m_Parent != null ? QMul(m_Parent.rotation, m_LocalRotation) : m_LocalRotation; }
			set { m_LocalRotation = m_Parent != null ? QMul(QInv(m_Parent.rotation), value) : value; }
		}

		public Vector3 eulerAngles
		{
			get { return ToEuler(rotation); }
			set { rotation = FromEuler(value); }
		}

		public Vector3 lossyScale
		{
			get
			{
				// This multiplies the local scales axis by axis and ignores the parents'
				// rotations. Unity derives lossyScale from the world matrix, so the two differ
				// once a rotated parent has non-uniform scale.
				Vector3 s = m_LocalScale;
				for (Transform t = m_Parent; t != null; t = t.m_Parent)
				{
					s = new Vector3(s.x * t.m_LocalScale.x, s.y * t.m_LocalScale.y, s.z * t.m_LocalScale.z);
				}
				return s;
			}
		}

		public Vector3 right
		{
			get { return TransformDirection(new Vector3(1f, 0f, 0f)); }
		}

		public Vector3 up
		{
			get { return TransformDirection(new Vector3(0f, 1f, 0f)); }
			set { rotation = Quaternion.FromToRotation(new Vector3(0f, 1f, 0f), value); }
		}

		public Vector3 forward
		{
			get { return TransformDirection(new Vector3(0f, 0f, 1f)); }
		}

		public Matrix4x4 localToWorldMatrix
		{
			get
			{
				Matrix4x4 local = Matrix4x4.TRS(m_LocalPosition, m_LocalRotation, m_LocalScale);
				return m_Parent != null ? m_Parent.localToWorldMatrix * local : local;
			}
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 s = new Vector3(p.x * m_LocalScale.x, p.y * m_LocalScale.y, p.z * m_LocalScale.z);
			Vector3 r = Rotate(m_LocalRotation, s);
			Vector3 local = new Vector3(r.x + m_LocalPosition.x, r.y + m_LocalPosition.y, r.z + m_LocalPosition.z);
			return m_Parent != null ? m_Parent.TransformPoint(local) : local;
		}

		public Vector3 TransformPoint(float x, float y, float z)
		{
			return TransformPoint(new Vector3(x, y, z));
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 inParent = m_Parent != null ? m_Parent.InverseTransformPoint(p) : p;
			Vector3 d = new Vector3(inParent.x - m_LocalPosition.x, inParent.y - m_LocalPosition.y, inParent.z - m_LocalPosition.z);
			Vector3 r = Rotate(QInv(m_LocalRotation), d);
			return new Vector3(Div(r.x, m_LocalScale.x), Div(r.y, m_LocalScale.y), Div(r.z, m_LocalScale.z));
		}

		public Vector3 TransformDirection(Vector3 d)
		{
			return Rotate(rotation, d);
		}

		public Vector3 InverseTransformDirection(Vector3 d)
		{
			return Rotate(QInv(rotation), d);
		}

		// ---- maths kept here so the hierarchy needs only the fields of Vector3/Quaternion ----

		static readonly Vector3 One = new Vector3(1f, 1f, 1f);

		static float Div(float a, float b)
		{
			return b == 0f ? 0f : a / b;
		}

		internal static Quaternion QMul(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		internal static Quaternion QInv(Quaternion q)
		{
			float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
			if (n == 0f)
			{
				return new Quaternion(0f, 0f, 0f, 1f);
			}
			return new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n);
		}

		internal static Vector3 Rotate(Quaternion q, Vector3 v)
		{
			float tx = 2f * (q.y * v.z - q.z * v.y);
			float ty = 2f * (q.z * v.x - q.x * v.z);
			float tz = 2f * (q.x * v.y - q.y * v.x);
			return new Vector3(
				v.x + q.w * tx + (q.y * tz - q.z * ty),
				v.y + q.w * ty + (q.z * tx - q.x * tz),
				v.z + q.w * tz + (q.x * ty - q.y * tx));
		}

		// Unity's order: z, then x, then y (q = qy * qx * qz), degrees.
		internal static Quaternion FromEuler(Vector3 e)
		{
			double d = Math.PI / 360.0;
			Quaternion qx = new Quaternion((float)Math.Sin(e.x * d), 0f, 0f, (float)Math.Cos(e.x * d));
			Quaternion qy = new Quaternion(0f, (float)Math.Sin(e.y * d), 0f, (float)Math.Cos(e.y * d));
			Quaternion qz = new Quaternion(0f, 0f, (float)Math.Sin(e.z * d), (float)Math.Cos(e.z * d));
			return QMul(QMul(qy, qx), qz);
		}

		internal static Vector3 ToEuler(Quaternion q)
		{
			double sx = 2.0 * (q.w * q.x - q.y * q.z);
			sx = Math.Max(-1.0, Math.Min(1.0, sx));
			double x = Math.Asin(sx);
			double y = Math.Atan2(2.0 * (q.x * q.z + q.w * q.y), 1.0 - 2.0 * (q.x * q.x + q.y * q.y));
			double z = Math.Atan2(2.0 * (q.x * q.y + q.w * q.z), 1.0 - 2.0 * (q.x * q.x + q.z * q.z));
			return new Vector3(Deg(x), Deg(y), Deg(z));
		}

		static float Deg(double r)
		{
			double d = r * 180.0 / Math.PI;
			d %= 360.0;
			if (d < 0)
			{
				d += 360.0;
			}
			return (float)d;
		}
	}
}
