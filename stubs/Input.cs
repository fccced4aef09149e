// Stand-in for Unity's touch input: the host's part sets the touches with Input.SetTouches; they stay until set again.
namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static Touch[] mTouches = new Touch[0];

		public static int touchCount
		{
			get { return mTouches.Length; }
		}

		public static Touch GetTouch(int _index)
		{
			return mTouches[_index];
		}

		public static void SetTouches(params Touch[] _touches)
		{
			mTouches = _touches;
		}
	}
}
