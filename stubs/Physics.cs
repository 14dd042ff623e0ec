// Stand-in for UnityEngine's physics queries: a ray tested against the scene's box colliders.
namespace UnityEngine
{
	public enum QueryTriggerInteraction
	{
		UseGlobal,
		Ignore,
		Collide
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	// A box of size scaled by its transform's localScale, centred on its position plus center.
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, LayerMask layerMask, QueryTriggerInteraction queryTriggerInteraction)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			Vector3 ray = direction.normalized;
			foreach(GameObject gameObject in FrameDriver.objects)
			{
				BoxCollider box = gameObject.GetComponent<BoxCollider>();
				if(box == null || !gameObject.activeInHierarchy || (layerMask.value & 1 << gameObject.layer) == 0)
					continue;
				if(box.isTrigger && queryTriggerInteraction == QueryTriggerInteraction.Ignore)
					continue;

				// Slab test: the distances at which the ray is inside the box on every axis.
				Vector3 boxCenter = box.transform.position + box.center;
				Vector3 scale = box.transform.localScale;
				Vector3 half = new Vector3(box.size.x * scale.x, box.size.y * scale.y, box.size.z * scale.z) * 0.5f;
				float enter = 0, exit = maxDistance;
				for(int axis = 0; axis < 3; axis++)
				{
					float low = (boxCenter[axis] - half[axis] - origin[axis]) / ray[axis];
					float high = (boxCenter[axis] + half[axis] - origin[axis]) / ray[axis];
					if(float.IsNaN(low) || float.IsNaN(high))
						continue;
					enter = System.Math.Max(enter, System.Math.Min(low, high));
					exit = System.Math.Min(exit, System.Math.Max(low, high));
				}

				// A ray that starts inside a box does not hit it.
				if(enter > 0 && enter <= exit)
				{
					maxDistance = enter;
					hitInfo.point = origin + ray * enter;
					found = true;
				}
			}
			return found;
		}
	}
}
