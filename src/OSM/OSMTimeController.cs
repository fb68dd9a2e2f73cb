using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

namespace OSM
{
    /// <summary>
    /// The mission timer: counts down and reports the time left each second.
    /// </summary>
    public class OSMTimeController : MonoBehaviour
    {
        public static OSMTimeController I;
        public event UnityAction<TimeSpan> TimedEvent;

        private readonly YieldInstruction second = new WaitForSeconds(1f);
        private TimeSpan timer;
        private Coroutine timerCoroutine;

        private void Awake()
        {
            I = this;
        }

        public void ActivateTimer(TimeSpan time, bool paused)
        {
            // Stops any running countdown first, so at most one coroutine changes timer.
            DeactivateTimer();
            timer = time;
            // A paused timer keeps its time but sends no ticks.
            if (!paused) timerCoroutine = StartCoroutine(CountDown());
        }

        public void DeactivateTimer()
        {
            if (timerCoroutine != null) StopCoroutine(timerCoroutine);
            timerCoroutine = null;
        }

        public void AddTimeToTimer(TimeSpan time)
        {
            timer = timer.Add(time);
        }

        public static string TimeToString(TimeSpan time)
        {
            // Minutes are not capped at 59: 3700 seconds shows "61:40".
            return string.Format("{0:00}:{1:00}", (int)time.TotalMinutes, time.Seconds);
        }

        private IEnumerator CountDown()
        {
            while (true)
            {
                // The first tick comes a full second after activation. The count runs below zero
                // until the timer is deactivated.
                yield return second;
                timer = timer.Subtract(TimeSpan.FromSeconds(1));
                if (TimedEvent != null) TimedEvent(timer);
            }
        }
    }
}
