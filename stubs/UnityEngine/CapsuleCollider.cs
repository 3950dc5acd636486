// Unity engine stand-in: a capsule-shaped collider.
namespace UnityEngine
{
    public class CapsuleCollider : Collider
    {
    }
}
