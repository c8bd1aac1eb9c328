// Stand-in for Unity's scene loading: all but the DontDestroyOnLoad objects are torn down, then the
// scene is built by what the host registered for it.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { Host.LoadScene(sceneName); }
	}
}
