// Plain stand-in for the Unity engine: UnityEngine.SceneManagement.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; private set; }

		internal Scene(string name)
		{
			this.name = name;
		}
	}

	public static class SceneManager
	{
		internal static Scene s_ActiveScene = new Scene(string.Empty);

		public static Scene GetActiveScene()
		{
			return s_ActiveScene;
		}

		// As in Unity, the load happens at the end of the frame (or of the host's command).
		public static void LoadScene(string sceneName)
		{
			EngineHost.RequestScene(sceneName);
		}
	}
}
