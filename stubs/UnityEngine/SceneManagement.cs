// Stand-in for UnityEngine.SceneManagement: a load takes effect at the start of the next frame
// that Engine runs, from the builder that the host registered under the scene's name.
namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single,
		Additive,
	}

	public static class SceneManager
	{
		public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
		{
			Engine.requestLoad(sceneName, mode);
		}
	}
}
