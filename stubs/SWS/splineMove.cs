// Stand-in for the waypoint mover splineMove (namespace SWS): follows its waypoints at its speed each
// Update, looping; Pause(seconds) stops it (seconds > 0: it goes on after them); Resume goes on.
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public Transform[] waypoints;
        public float speed = 5;
        int next;
        bool paused;

        void Update()
        {
            if (paused) return;
            transform.position = Vector3.MoveTowards(transform.position, waypoints[next].position, speed * Time.deltaTime);
            if (Vector3.Distance(transform.position, waypoints[next].position) == 0) next = (next + 1) % waypoints.Length;
        }

        public void Pause(float seconds)
        {
            paused = true;
            if (seconds > 0) Invoke("Resume", seconds);
        }

        public void Resume()
        {
            paused = false;
        }
    }
}
