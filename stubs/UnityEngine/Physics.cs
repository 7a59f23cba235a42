// Stand-in for the game engine (UnityEngine), which can't be had here: the main camera's aim rays and
// raycasts against capsule colliders, each taken as the sphere of its radius around its centre.
using System;
using System.Linq;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public Collider collider;
	}

	public class Collider : Component
	{
	}

	public class CapsuleCollider : Collider
	{
		public float radius, height;
		public Vector3 center;
	}

	public class Camera : Behaviour
	{
		public static Camera main => GameObject.all.Find(g => g.activeSelf && g.tag == "MainCamera")?.GetComponent<Camera>();

		/// <summary>
		/// A ray through a viewport point (0..1 on each axis) of a perspective camera with a vertical
		/// field of view of 60 degrees.
		/// </summary>
		public Ray ViewportPointToRay(Vector3 position)
		{
			float tan = (float) Math.Tan(Math.PI / 6.0);
			Vector3 local = new Vector3((position.x - 0.5f) * 2f * tan * Screen.width / Screen.height, (position.y - 0.5f) * 2f * tan, 1f);
			return new Ray(transform.position, transform.rotation * local);
		}
	}

	public static class Physics
	{
		/// <summary>
		/// Hits the nearest collider of an active object in front of the ray's origin; a radius of 0 is
		/// never hit.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default(RaycastHit);
			float nearest = float.MaxValue;
			foreach (CapsuleCollider collider in GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<CapsuleCollider>())
			{
				Vector3 centre = collider.transform.position + collider.center;
				Vector3 toCentre = centre - ray.origin;
				float along = Vector3.Dot(toCentre, ray.direction);
				float inside = collider.radius * collider.radius - (Vector3.Dot(toCentre, toCentre) - along * along);
				float distance = along - (float) Math.Sqrt(inside);
				if (collider.radius <= 0f || inside < 0f || distance < 0f || distance >= nearest)
				{
					continue;
				}
				nearest = distance;
				hitInfo.point = ray.origin + ray.direction * distance;
				hitInfo.normal = (hitInfo.point - centre).normalized;
				hitInfo.collider = collider;
			}
			return hitInfo.collider != null;
		}
	}
}
