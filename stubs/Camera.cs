// Stand-in for Unity's orthographic Camera and Screen: screen points to viewport and world points.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; set; } = 720;
		public static int height { get; set; } = 1280;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public Vector3 ScreenToViewportPoint(Vector3 _position)
		{
			return new Vector3(_position.x / Screen.width, _position.y / Screen.height, _position.z);
		}

		// Orthographic: the screen centre is the camera's position, the screen height spans 2 * orthographicSize.
		public Vector3 ScreenToWorldPoint(Vector3 _position)
		{
			float unit = 2f * orthographicSize / Screen.height;
			Vector3 cam = transform.position;
			return new Vector3(cam.x + (_position.x - Screen.width / 2f) * unit, cam.y + (_position.y - Screen.height / 2f) * unit, cam.z + _position.z);
		}
	}
}
