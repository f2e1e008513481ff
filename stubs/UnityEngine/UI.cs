// A plain stand-in for the Unity engine's UI and scene loading: what the game's scripts call, and
// the scene that they ask for, kept for the host side.
namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}

	public class Image : Component {
		public Sprite sprite;
		public Transform rectTransform { get { return transform; } }
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		public static int loaded = -1;

		public static void LoadScene (int sceneBuildIndex) {
			loaded = sceneBuildIndex;
		}
	}
}
