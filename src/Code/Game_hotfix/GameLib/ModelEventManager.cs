/*
 * Wraps BaseModelEventManager so every model event key has three stages: DispatchEvent sends the
 * value to key_before, then key, then key_after listeners, in that order. Before and after
 * listeners are registered as parameterless Actions; main listeners take the JsonData. Removal
 * here applies to main-stage listeners only.
 */
using System;
using Game.GameCore;
using LitJson;

namespace Code.Game_hotfix.GameLib
{
    /// <summary>
    /// 数据管控 管理
    /// </summary>
    public class ModelEventManager
    {
        public static void DispatchEvent(string key, JsonData value = null)
        {
            BaseModelEventManager.Dispatch<JsonData>(beforeKey(key), value);
            BaseModelEventManager.Dispatch<JsonData>(key, value);
            BaseModelEventManager.Dispatch<JsonData>(afterKey(key), value);
        }

        public static void AddEventListenerOnAfter(string key, Action afterListener)
        {
            BaseModelEventManager.addEventListen(afterKey(key), afterListener);
        }

        private static string beforeKey(string key)
        {
            // The stage suffix is plain concatenation, so an event literally named "x_before"
            // shares its listeners with the before stage of "x".
            return key + "_before";
        }

        private static string afterKey(string key)
        {
            return key + "_after";
        }

        public static void AddEventListenerOnBefore(string key, Action beforeListener)
        {
            BaseModelEventManager.addEventListen(beforeKey(key), beforeListener);
        }

        public static void AddEventListener(string key, Action<JsonData> listener)
        {
            BaseModelEventManager.addEventListen(key, listener);
        }

        public static void RemoveEventListner(string key, Action<JsonData> listener)
        {
            BaseModelEventManager.removeEventListen(key, listener);
        }
    }
}
