// Unity engine stand-in: keys. A key pressed through the player loop is down for one frame.
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Player.KeyDown == key;
        }
    }
}
