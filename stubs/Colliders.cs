// Stand-in for Unity's colliders: enabled switches and the 2D shapes (box, circle) that Physics2D tests points and overlaps against.
namespace UnityEngine
{
	public class Collider : Behaviour
	{
	}

	public class BoxCollider : Collider
	{
	}

	public class Collider2D : Behaviour
	{
		public Vector2 offset;

		internal Vector2 Center
		{
			get { return (Vector2)transform.position + new Vector2(offset.x * transform.localScale.x, offset.y * transform.localScale.y); }
		}

		internal virtual bool Contains(Vector2 _point)
		{
			return false;
		}

		// Nearest point of the shape to _point (the point itself when inside).
		internal virtual Vector2 Closest(Vector2 _point)
		{
			return Center;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;

		internal Vector2 Half
		{
			get { return new Vector2(Mathf.Abs(size.x * transform.localScale.x) / 2f, Mathf.Abs(size.y * transform.localScale.y) / 2f); }
		}

		internal override bool Contains(Vector2 _point)
		{
			Vector2 c = Center, h = Half;
			return Mathf.Abs(_point.x - c.x) <= h.x && Mathf.Abs(_point.y - c.y) <= h.y;
		}

		internal override Vector2 Closest(Vector2 _point)
		{
			Vector2 c = Center, h = Half;
			return new Vector2(System.Math.Clamp(_point.x, c.x - h.x, c.x + h.x), System.Math.Clamp(_point.y, c.y - h.y, c.y + h.y));
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		internal float Radius
		{
			get { return radius * System.Math.Max(Mathf.Abs(transform.localScale.x), Mathf.Abs(transform.localScale.y)); }
		}

		internal override bool Contains(Vector2 _point)
		{
			return Vector2.Distance(_point, Center) <= Radius;
		}

		internal override Vector2 Closest(Vector2 _point)
		{
			Vector2 c = Center;
			float d = Vector2.Distance(_point, c);
			return d <= Radius ? _point : c + (_point - c) / d * Radius;
		}
	}
}
