// Stand-in for Simple Waypoint System (SWS): splineMove walks its object along its waypoints on a
// tween, which can pause and resume; navMove is a walker that can be stopped.
using System;
using DG.Tweening;
using UnityEngine;

namespace SWS
{
    public class splineMove : MonoBehaviour
    {
        public Transform[] waypoints = new Transform[0];
        public float speed = 5f;
        public Tween tween;

        /// <summary>Builds the tween over the waypoints at the given speed and starts it.</summary>
        public void StartMove()
        {
            float length = 0f;
            for (int i = 1; i < waypoints.Length; i++) length += Vector3.Distance(waypoints[i - 1].position, waypoints[i].position);
            tween = DOTween.Add(new Tween(this, Math.Max(length / speed, 0.01f), p => transform.position = PointAt(p * length)));
        }

        Vector3 PointAt(float distance)
        {
            for (int i = 1; i < waypoints.Length; i++)
            {
                float leg = Vector3.Distance(waypoints[i - 1].position, waypoints[i].position);
                if (distance <= leg || i == waypoints.Length - 1)
                    return Vector3.Lerp(waypoints[i - 1].position, waypoints[i].position, leg > 0 ? distance / leg : 1f);
                distance -= leg;
            }
            return transform.position;
        }

        /// <summary>Pauses the move; a positive time resumes it after that many seconds.</summary>
        public void Pause(float seconds = 0f)
        {
            tween.Pause();
            if (seconds > 0f) Invoke("Resume", seconds);
        }

        public void Resume() { tween.Play(); }
    }

    public class navMove : MonoBehaviour
    {
        public bool moving = true;

        public void Stop() { moving = false; }
    }
}
