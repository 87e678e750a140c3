// A plain stand-in for Unity, written for this project: scene loading (done at the end of the frame).
namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene (string _sceneName) {
			Engine.LoadScene (_sceneName);
		}
	}
}
