// Unity engine stand-in: a camera. Nothing is drawn.
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The camera of the active object tagged MainCamera.</summary>
        public static Camera main
        {
            get { return Player.Live().Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c); }
        }
    }
}
