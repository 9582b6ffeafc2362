// Stand-in for the game engine's physics queries: rays against active box colliders, no solver.
namespace UnityEngine
{
	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
		{
			RaycastHit hit;
			return Raycast(origin, direction, out hit, maxDistance, layerMask);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			return Raycast(origin, direction, out hitInfo, float.PositiveInfinity, ~4);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			bool found = false;
			// Only active box colliders are tested, as boxes aligned with the world axes whatever
			// their rotation; Unity tests every collider type and the rotated shape.
			foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
			{
				if (!box.enabled || ((1 << box.gameObject.layer) & layerMask) == 0) continue;
				Vector3 c = box.transform.TransformPoint(box.center), half = Vector3.Scale(box.size, box.transform.lossyScale) * 0.5f;
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				int axis = 0;
				bool miss = false;
				for (int i = 0; i < 3 && !miss; i++)
				{
					float lo = c[i] - System.Math.Abs(half[i]) - origin[i], hi = c[i] + System.Math.Abs(half[i]) - origin[i];
					if (System.Math.Abs(d[i]) < 1e-8f) { miss = lo > 0 || hi < 0; continue; }
					float t1 = lo / d[i], t2 = hi / d[i];
					if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
					if (t1 > near) { near = t1; axis = i; }
					far = Mathf.Min(far, t2);
					miss = near > far;
				}
				if (miss || near < 0 || near > maxDistance) continue;
				maxDistance = near;
				found = true;
				hitInfo.point = origin + d * near;
				hitInfo.normal = new Vector3(axis == 0 ? -System.Math.Sign(d.x) : 0, axis == 1 ? -System.Math.Sign(d.y) : 0, axis == 2 ? -System.Math.Sign(d.z) : 0);
				hitInfo.distance = near;
				hitInfo.collider = box;
			}
			return found;
		}
	}
}
