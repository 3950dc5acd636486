// Unity engine stand-in: a physics body. There is no physics; kinematic means held in place.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool isKinematic;
    }
}
