// Stand-in for Unity's 2D physics: Raycast as a point test over active 2D colliders, and OnTriggerEnter2D when two colliders start to overlap.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct RaycastHit2D
	{
		public Collider2D collider;

		public Transform transform
		{
			get { return collider == null ? null : collider.transform; }
		}

		public static implicit operator bool(RaycastHit2D _hit)
		{
			return _hit.collider != null;
		}
	}

	public static class Physics2D
	{
		internal static HashSet<(Collider2D, Collider2D)> mTouching = new HashSet<(Collider2D, Collider2D)>();

		// The first enabled 2D collider on an active object whose area holds _origin; the direction is not followed.
		public static RaycastHit2D Raycast(Vector2 _origin, Vector2 _direction)
		{
			RaycastHit2D hit = new RaycastHit2D();
			foreach (Collider2D col in Colliders())
			{
				if (col.Contains(_origin))
				{
					hit.collider = col;
					break;
				}
			}
			return hit;
		}

		static List<Collider2D> Colliders()
		{
			List<Collider2D> list = new List<Collider2D>();
			foreach (GameObject go in Host.mScene)
			{
				foreach (Component comp in go.mComponents)
				{
					if (comp is Collider2D && comp.mOn)
						list.Add((Collider2D)comp);
				}
			}
			return list;
		}

		static bool Overlaps(Collider2D _a, Collider2D _b)
		{
			Vector2 p = _a.Closest(_b.Center);
			return _b.Contains(p) || _a.Contains(_b.Closest(_a.Center));
		}

		// Run by Host.Frame after the Updates: objects whose scripts have OnTriggerEnter2D hear each collider that newly overlaps theirs.
		internal static void CheckTriggers()
		{
			List<Collider2D> all = Colliders();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			foreach (Collider2D a in all)
			{
				List<Component> receivers = a.gameObject.mComponents.FindAll(_c => Host.FindMethod(_c.GetType(), "OnTriggerEnter2D", 1) != null);
				if (receivers.Count == 0)
					continue;
				foreach (Collider2D b in all)
				{
					if (ReferenceEquals(a.gameObject, b.gameObject) || a.mDestroyed || b.mDestroyed || !Overlaps(a, b))
						continue;
					now.Add((a, b));
					if (mTouching.Contains((a, b)))
						continue;
					foreach (Component comp in receivers)
					{
						if (!comp.mDestroyed)
							Host.Send(comp, "OnTriggerEnter2D", b);
					}
				}
			}
			mTouching = now;
		}
	}
}
