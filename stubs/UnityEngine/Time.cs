// Unity engine stand-in: the player loop's fixed frame time.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime
        {
            get { return Player.FrameTime; }
        }
    }
}
