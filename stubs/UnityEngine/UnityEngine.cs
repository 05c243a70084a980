// Stand-in for the Unity engine: the members of UnityEngine that the game's scripts call.
// Coroutines and Invoke run on the component's own clock, which Engine advances.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        internal float time;

        private readonly List<(float due, Action step)> scheduled = new List<(float, Action)>();

        // Runs the routine up to its first yield now, then each step when its wait is over.
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                Schedule(((WaitForSeconds)routine.Current).seconds, () => StartCoroutine(routine));
            }
        }

        // Finds the method by name, private ones too, and calls it after the given seconds.
        public void Invoke(string methodName, float time)
        {
            MethodInfo method = GetType().GetMethod(methodName, Engine.Members);
            Schedule(time, () => method.Invoke(this, null));
        }

        private void Schedule(float delay, Action step)
        {
            scheduled.Add((time + delay, step));
        }

        // Runs every step that falls due within the given seconds, in time order; steps due at the
        // same time run in the order they were scheduled.
        internal void Advance(float seconds)
        {
            float end = time + seconds;
            while (true)
            {
                int next = -1;
                for (int i = 0; i < scheduled.Count; i++)
                {
                    if (scheduled[i].due <= end && (next < 0 || scheduled[i].due < scheduled[next].due))
                    {
                        next = i;
                    }
                }
                if (next < 0)
                {
                    break;
                }
                var step = scheduled[next];
                scheduled.RemoveAt(next);
                time = step.due;
                step.step();
            }
            time = end;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("[Log] " + message);

        public static void LogWarning(object message) => Console.WriteLine("[Warning] " + message);

        public static void LogError(object message) => Console.WriteLine("[Error] " + message);

        public static void LogException(Exception exception, object context) =>
            Console.WriteLine("[Exception] " + exception.GetType().Name + ": " + exception.Message + " (" + context.GetType().Name + ")");
    }

    public static class JsonUtility
    {
        // Fills the object's public fields from the JSON.
        public static void FromJsonOverwrite(string json, object objectToOverwrite) =>
            JsonConvert.PopulateObject(json, objectToOverwrite);
    }
}
