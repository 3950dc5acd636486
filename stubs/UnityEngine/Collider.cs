// Unity engine stand-in: a collider. There is no physics: the player loop's contacts send the
// trigger messages.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }
}
