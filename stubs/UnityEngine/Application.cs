// Unity engine stand-in: the running application.
namespace UnityEngine
{
    public static class Application
    {
        /// <summary>The package id; the start sets it.</summary>
        public static string identifier = "";

        public static int targetFrameRate;

        public static void LoadLevel(string name)
        {
            SceneManagement.SceneManager.LoadScene(name);
        }

        /// <summary>No browser here: the address is printed.</summary>
        public static void OpenURL(string url)
        {
            Player.Print("Open URL: " + url);
        }

        public static void Quit()
        {
            Player.Print("Application quits");
            Player.Quitting = true;
        }
    }
}
