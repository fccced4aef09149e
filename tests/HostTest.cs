using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Base of every test: a fresh stand-in host (empty scene, clock at zero) and its own PlayerPrefs file.
/// </summary>
public abstract class HostTest : IDisposable
{
	protected readonly string mPrefsPath = Path.Combine(Path.GetTempPath(), "program-test-" + Guid.NewGuid().ToString("N") + ".prefs");

	protected HostTest()
	{
		Host.Reset();
		PlayerPrefs.FilePath = mPrefsPath;
	}

	/// <summary>Runs frames of _step seconds until _seconds have passed.</summary>
	protected static void Run(float _seconds, float _step = 0.05f)
	{
		for(float t = 0; t < _seconds - 0.0001f; t += _step)
		{
			Host.Frame(_step);
		}
	}

	public void Dispose()
	{
		Host.Reset();
		File.Delete(mPrefsPath);
	}
}
