/*
 * Initializes models, their listeners and modules in Start before the first windows open, then
 * drives the game once per frame. Update first delivers queued main-thread events and runs the
 * HTTP client's update, then dispatches the per-frame event. Frame times are summed so that
 * GAME_SecondUpdate fires once per full second of game time.
 */
using System.Collections;
using BDFramework.GameStart;
using BDFramework.UI;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module;
using Code.Game_hotfix.Module.Model.Ad;
using Code.Game_hotfix.Module.Model.GameSys;
using Code.Game_hotfix.Module.Model.User;
using Game.GameCore;
using UnityEngine;

namespace Code.Game_hotfix
{
    /// <summary>
    /// 热更入口: the engine calls Start once, then Update and LateUpdate every frame.
    /// </summary>
    public class HotfixGameStart : IHotfixGameStart
    {
        /// <summary>
        /// Game time since the last GAME_SecondUpdate; after each Update it stays below 1 whenever
        /// a frame is shorter than a second.
        /// </summary>
        private float second;

        public void Start()
        {
            // A network failure and an error row from the server are only logged.
            ModelHelper.getInstance().initModelBase(GameConfig.serverUrl, new Hashtable(), null,
                () => Debug.LogError("network error"),
                (key, row) => Debug.LogError(row.ToJson()));
            ModelHelper.getInstance().initModeListen();
            // Not in initModeListen, but their rows come with init_conf and login.
            BaseModel<GameSysModel>.getInstance();
            BaseModel<WatchAdModel>.getInstance();
            BaseModel<UserActionCountModel>.getInstance();
            BaseModel<UserSwapRedCoinRecordModel>.getInstance();
            ModuleHelper.getInstance().initModule();
            // The engine's fixed step (Time.fixedDeltaTime, 0.02 s).
            StandIn.FixedUpdate += () => GameEventManager.DispatchEvent("GAME_FixedUpdate");
            ModuleManager.OpenModule(WinEnum.LogoPageView);
            ModuleManager.OpenModule(WinEnum.BootAdPage);
        }

        public void Update()
        {
            GameEventManager.UpdateMainThread();
            HttpClient.getInstance().Update();
            GameEventManager.DispatchEvent("GAME_Update");
            second += Time.deltaTime;
            if (second >= 1)
            {
                // Subtracting keeps the remainder: with 0.7 s frames the sum goes 0.7, 1.4 (fires,
                // 0.4), 1.1 (fires, 0.1). A frame of 2 s or more still fires only once and carries
                // the excess over.
                second -= 1;
                GameEventManager.DispatchEvent("GAME_SecondUpdate");
            }
        }

        public void LateUpdate()
        {
        }
    }
}
