// Stand-in for Unity's 2D physics: box colliders that overlap as axis-aligned boxes (the engine's
// frame sends OnTriggerEnter2D), a point raycast, and a Rigidbody2D whose settings are only stored.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;

		Vector3 Center => transform.position + Vector3.Scale(offset, transform.lossyScale);
		Vector3 Half
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Vector3(size.x * Math.Abs(s.x) / 2, size.y * Math.Abs(s.y) / 2, 0);
			}
		}

		internal bool Overlaps(BoxCollider2D other)
		{
			Vector3 d = Center - other.Center, a = Half, b = other.Half;
			return Math.Abs(d.x) < a.x + b.x && Math.Abs(d.y) < a.y + b.y;
		}

		internal bool Contains(Vector2 point)
		{
			Vector3 d = (Vector3)point - Center, h = Half;
			return Math.Abs(d.x) <= h.x && Math.Abs(d.y) <= h.y;
		}
	}

	public enum CollisionDetectionMode2D { Discrete, Continuous }

	public class Rigidbody2D : Component
	{
		public bool isKinematic;
		public float gravityScale = 1;
		public bool freezeRotation;
		public CollisionDetectionMode2D collisionDetectionMode;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		// With a zero direction this is a point test: the first enabled collider that holds the point.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => new RaycastHit2D
		{
			collider = Engine.Active.SelectMany(o => o.components.OfType<BoxCollider2D>()).FirstOrDefault(c => c.enabled && c.Contains(origin))
		};
	}
}
