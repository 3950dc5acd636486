// Unity engine stand-in: scene loads. A load takes effect at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Player.LoadAtEndOfFrame(sceneBuildIndex);
        }

        public static void LoadScene(string sceneName)
        {
            Player.LoadAtEndOfFrame(Player.SceneIndex(sceneName));
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            return Player.LoadInBackground(sceneBuildIndex);
        }
    }
}
