using System;
using System.Collections.Generic;

namespace Game.GameCore
{
    /// <summary>
    /// Model data bus: Dispatch calls, in order, the key's Action&lt;T&gt; listeners with the value and
    /// its plain Action listeners with nothing. A key with no listener is ignored.
    /// </summary>
    public static class BaseModelEventManager
    {
        private static readonly Dictionary<string, List<Delegate>> listeners = new Dictionary<string, List<Delegate>>();

        public static void addEventListen(string key, Action listener)
        {
            add(key, listener);
        }

        public static void addEventListen<T>(string key, Action<T> listener)
        {
            add(key, listener);
        }

        public static void removeEventListen<T>(string key, Action<T> listener)
        {
            List<Delegate> list;
            if (listeners.TryGetValue(key, out list)) list.Remove(listener);
        }

        public static void Dispatch<T>(string key, T value)
        {
            List<Delegate> list;
            if (!listeners.TryGetValue(key, out list)) return;
            foreach (var listener in list.ToArray())
            {
                if (listener is Action<T>) ((Action<T>) listener)(value);
                else if (listener is Action) ((Action) listener)();
            }
        }

        private static void add(string key, Delegate listener)
        {
            List<Delegate> list;
            if (!listeners.TryGetValue(key, out list)) listeners[key] = list = new List<Delegate>();
            list.Add(listener);
        }
    }
}
