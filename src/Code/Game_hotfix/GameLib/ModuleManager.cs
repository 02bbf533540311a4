/*
 * Keeps every UI module controller in one dictionary keyed by WinEnum. Controllers are registered
 * with CreateModule before OpenModule, CLoseModule or GetWindow can reach them. Static wrappers
 * forward to the single shared instance. Opening closes the module's current state first and may
 * close all other modules. Closing plays the window's scale-out animation unless the controller
 * opts out, and always notifies closeModuleCallback.
 */
using BDFramework.UI;
using System.Collections.Generic; 
using UnityEngine;

namespace Code.Game_hotfix.GameLib
{
	public class ModuleManager : BaseClass<ModuleManager>
	{

		public Dictionary<WinEnum, BaseController> ctrls = new Dictionary<WinEnum, BaseController>();

		/// <summary>
		/// openModule increments this each time a registered module is shown.
		/// </summary>
		public static int moduleCount = 0;
		 

		//关闭model回调
		public static System.Action<object> closeModuleCallback;
		//创建Mole
		public static void CreateModule(BaseController controller)
		{
			BaseClass<ModuleManager>.getInstance()._CreateModule(controller);
		}

		//获取窗口
		public static BaseView GetWindow(WinEnum moduleKey)
		{
			return BaseClass<ModuleManager>.getInstance().getModuleWindow(moduleKey);
		}

		public static BaseController GetController(WinEnum moduleKey)
		{
            if (BaseClass<ModuleManager>.getInstance().ctrls.ContainsKey(moduleKey))
            {
				return BaseClass<ModuleManager>.getInstance().ctrls[moduleKey];
            }

			return null;
		}

		private void _CreateModule(BaseController controller)
		{
			// The key comes from the controller's ControllerName; a second controller with the
			// same name is logged and the first one is kept.
			if (!ctrls.ContainsKey(controller.ControllerName))
			{
				ctrls.Add(controller.ControllerName, controller);
			}
			else
			{
				Debug.LogError("ModuleManager重复添加module");
			}
		}

		//关闭层
		public static void CLoseModule(WinEnum moduleKey)
		{
			BaseClass<ModuleManager>.getInstance().closeModule(moduleKey);
		}

		//打开层
		public static void OpenModule(WinEnum moduleKey, object param = null)
		{
			BaseClass<ModuleManager>.getInstance().openModule(moduleKey, param);
		}


		public BaseView getModuleWindow(WinEnum module_key)
		{
			if (ctrls.ContainsKey(module_key))
			{
				return ctrls[module_key].getWindow() as BaseView ;
			}
			return null;
		}

		public void openModule(WinEnum module_key, object param = null)
		{
			// An already-registered module is closed before it is shown again, so opening works as
			// a reopen.
			if (ctrls.ContainsKey(module_key))
			{
				//重开
				ctrls[module_key].close();
			}
			if (ctrls.ContainsKey(module_key) && ctrls[module_key].isCloseOtherModule)
			{
				// This module was closed above; closing it again here would start its close
				// animation, which could finish after show and close it.
				CloseAllModule(module_key);
			}
			// Unregistered keys are ignored silently: nothing is shown and no count changes.
			if (ctrls.ContainsKey(module_key))
			{ 
				moduleCount ++;
				ctrls[module_key].show();
				ctrls[module_key].after();
			}
		}

		public void CloseAllModule(WinEnum? except = null)
		{ 
			// closeModule never adds or removes dictionary entries, so iterating ctrls while
			// closing is allowed.
			foreach (var item in ctrls)
			{
				if (item.Key != except) closeModule(item.Key);
			}
		}
		public void closeModule(WinEnum module_key)
		{ 
			if (ctrls.ContainsKey(module_key))
			{
				// isNoUseScaleCloseWindow takes priority and closes at once. Otherwise, only
				// BaseView windows without isNoUseScaleWindow get the animation before closing.
				if (ctrls[module_key].isNoUseScaleCloseWindow)
				{
					closeModuleContinue(module_key);
				}
				else
				{
					if (ctrls[module_key].getWindow() is BaseView && !ctrls[module_key].isNoUseScaleWindow)
					{
						(ctrls[module_key].getWindow() as BaseView).CloseViewDisAppearAni(() => {
							closeModuleContinue(module_key);
						});
					}
					else
					{
						closeModuleContinue(module_key);
					}
				}
			}
            // The callback fires for any key, registered or not, and fires before an animated
            // close has finished.
            if (closeModuleCallback != null)
            {
				closeModuleCallback(module_key);
			}
		}

		private void closeModuleContinue(WinEnum module_key)
		{
			if (ctrls.ContainsKey(module_key))
			{
				ctrls[module_key].close(); 
			}
		}
	}
}
