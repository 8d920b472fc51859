// Stand-in for the Unity engine: the clock, the input device, the log, and the engine's side of a frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public enum KeyCode
    {
        LeftShift,
        LeftAlt,
        RightAlt
    }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<string> buttons = new HashSet<string>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> wentDown = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> wentUp = new HashSet<KeyCode>();

        public static float GetAxis(string axisName)
        {
            // An axis that was never set reads 0 here, where Unity throws for an axis that is not
            // set up. Unity also smooths keyboard axes; here the set value comes back at once.
            return axes.GetValueOrDefault(axisName);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return wentDown.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return wentUp.Contains(key);
        }

        public static bool GetButton(string buttonName)
        {
            // A button name that was never set reads false here, where Unity throws for a button
            // that is not set up.
            return buttons.Contains(buttonName);
        }

        // The device's side, which the host sets between frames.
        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        public static void SetKey(KeyCode key, bool held)
        {
            if (held ? keys.Add(key) : keys.Remove(key))
                (held ? wentDown : wentUp).Add(key);
        }

        public static void SetButton(string buttonName, bool held)
        {
            if (held)
                buttons.Add(buttonName);
            else
                buttons.Remove(buttonName);
        }

        internal static void EndFrame()
        {
            wentDown.Clear();
            wentUp.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    // The engine's side of a frame, which a host calls: not one of Unity's own members.
    public static class PlayerLoop
    {
        public static void Frame(float deltaTime, params GameObject[] objects)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            var behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (var behaviour in behaviours)
                behaviour.Call("Update");
            foreach (var behaviour in behaviours)
                foreach (var repeat in behaviour.repeats)
                    for (; repeat.due <= Time.time; repeat.due += repeat.rate)
                        behaviour.Call(repeat.methodName);
            Input.EndFrame();
        }
    }
}
