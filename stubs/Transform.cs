// Stand-in for UnityEngine.Transform: world position, scale, orientation and the child list.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		public Vector3 position;
		public Vector3 localScale = Vector3.one;

		Vector3 forwardAxis = Vector3.forward;
		Vector3 upAxis = Vector3.up;
		Transform parentTransform;
		List<Transform> children = new List<Transform>();

		public Vector3 up
		{
			get { return upAxis; }
		}

		// Facing a direction keeps up as near the world's up as it can.
		public Vector3 forward
		{
			get { return forwardAxis; }
			set
			{
				forwardAxis = value.normalized;
				upAxis = Vector3.Cross(forwardAxis, Vector3.Cross(Vector3.up, forwardAxis).normalized);
			}
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if(parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if(value != null)
					value.children.Add(this);
			}
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			position = point + Rotate(position - point, axis, angle);
			forwardAxis = Rotate(forwardAxis, axis, angle);
			upAxis = Rotate(upAxis, axis, angle);
		}

		// Rodrigues' rotation of v by angle degrees about axis.
		static Vector3 Rotate(Vector3 v, Vector3 axis, float angle)
		{
			Vector3 k = axis.normalized;
			double radians = angle * System.Math.PI / 180;
			float cos = (float)System.Math.Cos(radians);
			float sin = (float)System.Math.Sin(radians);
			return v * cos + Vector3.Cross(k, v) * sin + k * (Vector3.Dot(k, v) * (1 - cos));
		}

		public IEnumerator GetEnumerator()
		{
			return children.GetEnumerator();
		}
	}
}
