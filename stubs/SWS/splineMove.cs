// Stand-in for Simple Waypoint System's walker. Once started (by StartMove, SetPath, or by being
// enabled with a path set) it stands on its start point and moves from waypoint to waypoint at
// its speed, backwards when reverse is set, firing the event of each waypoint that it reaches.
// It stops at the end of the path.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public PathManager pathContainer;
        public float speed = 5;
        public int startPoint;
        public bool reverse;
        /// <summary>One event a waypoint, by the waypoint's index in the path.</summary>
        public List<UnityEvent> events = new List<UnityEvent>();

        int current = -1;
        double pausedFor;

        public void SetPath(PathManager path)
        {
            pathContainer = path;
            StartMove();
        }

        public void StartMove()
        {
            Transform[] points = pathContainer.waypoints;
            current = reverse ? points.Length - 1 - startPoint : startPoint;
            transform.position = points[current].position;
            pausedFor = 0;
        }

        /// <summary>0 pauses until Resume.</summary>
        public void Pause(float seconds)
        {
            pausedFor = seconds > 0 ? seconds : double.PositiveInfinity;
        }

        public void Resume()
        {
            pausedFor = 0;
        }

        internal override void Enabled()
        {
            if (pathContainer != null)
                StartMove();
        }

        void Update()
        {
            if (pausedFor > 0)
            {
                pausedFor -= Time.deltaTime;
                return;
            }
            int next = current + (reverse ? -1 : 1);
            if (current < 0 || next < 0 || next >= pathContainer.waypoints.Length)
                return;
            Vector3 target = pathContainer.waypoints[next].position;
            float distance = Vector3.Distance(transform.position, target), step = speed * Time.deltaTime;
            if (step < distance)
            {
                transform.position += (target - transform.position) * (step / distance);
                return;
            }
            transform.position = target;
            current = next;
            if (next < events.Count)
                events[next].Invoke();
        }
    }
}
