// Stand-in for Unity's Debug: messages go to the console.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object _message)
		{
			Console.WriteLine(_message);
		}

		public static void LogWarning(object _message)
		{
			Console.WriteLine("Warning: " + _message);
		}

		public static void LogError(object _message)
		{
			Console.Error.WriteLine("Error: " + _message);
		}
	}
}
