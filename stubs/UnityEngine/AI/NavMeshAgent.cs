// Unity engine stand-in: a walking agent. The walkable ground here is flat, at height 0: an
// enabled agent stands on it at its baseOffset and walks straight to its destination.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        Vector3 destination;
        bool walking;

        public float baseOffset;
        public float speed = 3.5f;

        public bool SetDestination(Vector3 target)
        {
            destination = new Vector3(target.x, baseOffset, target.z);
            walking = true;
            return true;
        }

        internal override void Enabled()
        {
            Vector3 p = transform.position;
            transform.position = new Vector3(p.x, baseOffset, p.z);
        }

        void Update()
        {
            Vector3 p = transform.position;
            p.y = baseOffset;
            float distance = Vector3.Distance(p, destination), step = speed * Time.deltaTime;
            if (walking)
                p = step >= distance ? destination : p + (destination - p) * (step / distance);
            transform.position = p;
        }
    }
}
