// Unity engine stand-in: a scene that loads in the background. It takes effect a second of game
// time after it was asked for, once activation is allowed.
namespace UnityEngine
{
    public class AsyncOperation
    {
        internal int scene;
        internal double readyAt;

        public bool isDone { get; internal set; }

        public bool allowSceneActivation { get; set; }
    }
}
