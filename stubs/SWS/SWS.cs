// Stand-in for Simple Waypoint System (SWS), the path plug-in: a path of waypoints and a mover that
// follows it at its speed in scaled time, facing the way it goes, from the last waypoint back to the
// first. Written from the game's calls.
using UnityEngine;

namespace SWS
{
    public class PathManager : MonoBehaviour
    {
        public Transform[] waypoints;
    }

    public class splineMove : MonoBehaviour
    {
        public static splineMove Instance;
        public PathManager pathContainer;
        /// <summary>Units a second.</summary>
        public float speed = 360;
        int next;
        bool moving, paused;

        void Awake()
        {
            Instance = this;
        }

        /// <summary>Starts from the first waypoint.</summary>
        public void StartMove()
        {
            transform.position = pathContainer.waypoints[0].position;
            next = 1 % pathContainer.waypoints.Length;
            moving = true;
            paused = false;
            transform.rotation = Quaternion.LookRotation(pathContainer.waypoints[next].position - transform.position);
        }

        public void Stop() { moving = false; }
        public void Pause() { paused = true; }
        public void Resume() { paused = false; }
        public void ChangeSpeed(float value) { speed = value; }

        void Update()
        {
            if (!moving || paused) return;
            Transform[] points = pathContainer.waypoints;
            float left = speed * Time.deltaTime;
            while (left > 0)
            {
                Vector3 way = points[next].position - transform.position;
                float length = System.MathF.Sqrt(way.sqrMagnitude);
                if (length > left)
                {
                    transform.position = transform.position + way * (left / length);
                    left = 0;
                }
                else
                {
                    transform.position = points[next].position;
                    left -= length;
                    next = (next + 1) % points.Length;
                }
            }
            transform.rotation = Quaternion.LookRotation(points[next].position - transform.position);
        }
    }
}
