using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game.GameCore
{
    /// <summary>
    /// App event bus. A dispatch calls a snapshot of the key's listeners in the order they were added;
    /// one listener's exception is logged and the rest still run. Main-thread events are queued by
    /// DispatchMainThreadEvent, from any thread, and delivered by UpdateMainThread, once a frame.
    /// </summary>
    public static class GameEventManager
    {
        private static readonly Dictionary<string, List<Action<object>>> listeners = new Dictionary<string, List<Action<object>>>();
        private static readonly Dictionary<string, List<Action<object>>> mainListeners = new Dictionary<string, List<Action<object>>>();
        private static readonly Queue<KeyValuePair<string, object>> mainQueue = new Queue<KeyValuePair<string, object>>();

        public static void AddEventListener(string key, Action<object> listener)
        {
            add(listeners, key, listener);
        }

        public static void RemoveEventListner(string key, Action<object> listener)
        {
            remove(listeners, key, listener);
        }

        public static void AddMainThreadEventListener(string key, Action<object> listener)
        {
            add(mainListeners, key, listener);
        }

        public static void RemoveMainThreadEventListener(string key, Action<object> listener)
        {
            remove(mainListeners, key, listener);
        }

        public static void DispatchEvent(string key, object param = null)
        {
            dispatch(listeners, key, param);
        }

        public static void DispatchMainThreadEvent(string key, object param = null)
        {
            lock (mainQueue) mainQueue.Enqueue(new KeyValuePair<string, object>(key, param));
        }

        /// <summary>
        /// Delivers the main-thread events queued before this call; those they queue wait a frame.
        /// </summary>
        public static void UpdateMainThread()
        {
            KeyValuePair<string, object>[] events;
            lock (mainQueue)
            {
                events = mainQueue.ToArray();
                mainQueue.Clear();
            }
            foreach (var e in events) dispatch(mainListeners, e.Key, e.Value);
        }

        private static void add(Dictionary<string, List<Action<object>>> map, string key, Action<object> listener)
        {
            List<Action<object>> list;
            if (!map.TryGetValue(key, out list)) map[key] = list = new List<Action<object>>();
            list.Add(listener);
        }

        private static void remove(Dictionary<string, List<Action<object>>> map, string key, Action<object> listener)
        {
            List<Action<object>> list;
            if (map.TryGetValue(key, out list)) list.Remove(listener);
        }

        private static void dispatch(Dictionary<string, List<Action<object>>> map, string key, object param)
        {
            List<Action<object>> list;
            if (!map.TryGetValue(key, out list)) return;
            foreach (var listener in list.ToArray())
            {
                try
                {
                    listener(param);
                }
                catch (Exception e)
                {
                    Debug.LogError(key + ": " + e);
                }
            }
        }
    }
}
