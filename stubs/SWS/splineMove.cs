// Stand-in for the SWS (Simple Waypoint System) path mover: moves its object along the
// waypoints set in the scene at speed units per second, stopping at the last one.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public Transform[] waypoints;
        public float speed = 5f;

        int nextPoint;
        bool moving;
        bool paused;
        float pauseLeft;

        /// <summary>
        /// Starts from the first waypoint.
        /// </summary>
        public void StartMove()
        {
            if (waypoints == null || waypoints.Length == 0)
                return;
            transform.position = waypoints[0].position;
            nextPoint = 1;
            moving = true;
            paused = false;
        }

        /// <summary>
        /// Pauses for the given seconds; 0 pauses until Resume.
        /// </summary>
        public void Pause(float seconds)
        {
            paused = true;
            pauseLeft = seconds;
        }

        public void Resume()
        {
            paused = false;
        }

        public void Stop()
        {
            moving = false;
            paused = false;
        }

        public void ChangeSpeed(float value)
        {
            speed = value;
        }

        void Update()
        {
            if (!moving)
                return;
            if (paused)
            {
                if (pauseLeft <= 0f)
                    return;
                pauseLeft -= Time.deltaTime;
                if (pauseLeft > 0f)
                    return;
                paused = false;
            }
            if (nextPoint >= waypoints.Length)
            {
                moving = false;
                return;
            }
            Vector3 target = waypoints[nextPoint].position;
            transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
            if (Vector3.Distance(transform.position, target) < 0.001f)
            {
                nextPoint++;
                if (nextPoint >= waypoints.Length)
                    moving = false;
            }
        }
    }
}
