// Stands in for the Unity engine's own side, which is not rebuilt: it holds the scene's objects, sends them
// Awake and Start, and runs the player loop's clock. A coroutine runs to its first yield at once and a
// WaitForSeconds resumes it that many seconds on; resumes and Invoke calls run in time order, and those due
// at the same time in the order they were scheduled.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Host
{
    public static readonly List<GameObject> objects = new List<GameObject>();
    internal static readonly List<Coroutine> running = new List<Coroutine>();
    private static readonly List<(double time, Action action)> s_due = new();
    private const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DoNotWrapExceptions;

    private static double s_time;

    /// <summary>
    /// Empties the scene before a new one is built.
    /// </summary>
    public static void Clear()
    {
        objects.Clear();
        running.Clear();
        s_due.Clear();
        s_time = 0;
    }

    /// <summary>
    /// Sends Awake to every component, then Start, then runs what is due at time 0.
    /// </summary>
    public static void Load()
    {
        foreach (string message in new[] { "Awake", "Start" })
        {
            foreach (GameObject o in objects)
            {
                foreach (Component component in o.components)
                {
                    component.GetType().GetMethod(message, Methods)?.Invoke(component, null);
                }
            }
        }
        Advance(0);
    }

    public static void Advance(double seconds)
    {
        double end = s_time + seconds;
        while (true)
        {
            int next = -1;
            for (int i = 0; i < s_due.Count; i++)
            {
                if (s_due[i].time <= end && (next < 0 || s_due[i].time < s_due[next].time)) next = i;
            }
            if (next < 0) break;

            s_time = s_due[next].time;
            Action action = s_due[next].action;
            s_due.RemoveAt(next);
            action();
        }
        s_time = end;
    }

    internal static void Schedule(double delay, Action action) => s_due.Add((s_time + delay, action));

    internal static object Call(MonoBehaviour owner, string methodName) => owner.GetType().GetMethod(methodName, Methods).Invoke(owner, null);

    internal static Coroutine Run(Coroutine coroutine)
    {
        running.Add(coroutine);
        Step(coroutine);
        return coroutine;
    }

    private static void Step(Coroutine coroutine)
    {
        if (!running.Contains(coroutine)) return;
        if (!coroutine.routine.MoveNext())
        {
            running.Remove(coroutine);
            return;
        }
        WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
        Schedule(wait == null ? 0 : wait.seconds, () => Step(coroutine));
    }
}
