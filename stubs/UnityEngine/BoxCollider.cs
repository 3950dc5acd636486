// Unity engine stand-in: a box-shaped collider.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
    }
}
