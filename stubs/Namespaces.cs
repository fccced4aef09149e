// Stand-in for namespaces the game only names in using directives (SmartLocalization, P31RestKit, UnityEngine.SceneManagement): one empty type each so they exist.
namespace SmartLocalization
{
	internal static class Namespace
	{
	}
}

namespace P31RestKit
{
	internal static class Namespace
	{
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
	}
}
