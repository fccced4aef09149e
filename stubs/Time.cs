// Stand-in for Unity's Time: the stand-in's clock, advanced by Host.Frame.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}
}
