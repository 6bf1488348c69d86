/*
 * Stand-in for Unity's scene manager (not Unity's code): loads one of the scenes that the example
 * has built in code, in place of the running one.
 */
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => Engine.Load(sceneName);
	}
}
