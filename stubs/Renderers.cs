// Stand-in for Unity's SpriteRenderer: drawing order, tint and the enabled switch (nothing is drawn).
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}
}
