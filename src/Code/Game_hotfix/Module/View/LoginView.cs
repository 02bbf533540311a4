/*
 * Runs the login screen: the agreement gate, a splash ad on the first click, collecting a device
 * id per platform, SDK login, and finally the server login. A click goes through LoginButtonClick.
 * After the ad, the CLOSE_AD_MESSAGE event resumes the flow, and _loginContinue picks the platform
 * path. That path fills the device fields, which the SDK callback WECHAT_LOGIN_CALL_BACK later
 * copies into the user info before calling API_Login. On success, the listeners are removed and
 * the main page opens.
 */
using System;
using BDFramework.UFlux;
using BDFramework.UI;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.User;
using DG.Tweening;
using ServiceStack;
using UnityEngine;
using Game.GameCore;
using Game.Library;
using UnityEngine.UI;

namespace Code.Game_hotfix.Module.View
{
	[UI((int)WinEnum.LoginView, "Windows/Word/LoginView")]
	public class LoginView : BaseView
	{
		public LoginView(string path) : base(path)
		{
		}
		[TransformPath("bg/bottom_bg/btn_agree")]
		private GameButton btn_agree;
		[TransformPath("bg/bottom_bg/btn_login")]
		private GameButton btn_login;
		protected Game.Library.SdkCtrl.WeChatUserInfoVo loginData;
		/// <summary>
		/// Filled by the platform login methods before the SDK login starts, and read back in
		/// WECHAT_LOGIN_CALL_BACK.
		/// </summary>
		string deviceJsonInfo = "";
        private string device_id;
		private string device_type;
		private string device_imei;

		/// <summary>
		///初始化
		/// </summary>
		public override void Init()
		{
			base.Init();
			// The agree button starts from the stored consent state.
			btn_agree.showSelectStatus(BaseModel<UserModel>.getInstance().isAllowXY());
			AddMainThreadEventListener("WECHAT_LOGIN_FAIL", o =>
			{
				Debug.Log("微信登录失败,请检查是否安装微信:" + o.ToString());
			});
			AddEventListener("CLICK_LOGIN_BUTTON", o =>
			{
				LoginButtonClick();
			});
			AddMainThreadEventListener("CLOSE_AD_MESSAGE", o =>
			{
				// A null payload continues the login directly. Otherwise LoginButtonClick runs
				// again after 0.1 s, and the ad flag makes it skip the ad this time.
				if (o == null)
                {
					_loginContinue();
					return;
                }
                CommonsFunc.doTweenDelay(0.1f, 0, () =>
                {
					//按钮
					LoginButtonClick();
                });
            });
			AddEventListener("CLICK_TO_OPEN_YSXY", o =>
			{
				ModuleHelper.showXyWindow(2);
			});
			AddEventListener("CLICK_TO_OPEN_USER_XY", o =>
			{
				ModuleHelper.showXyWindow(1);
			});
			AddEventListener("WECHAT_LOGIN_API_CALLBACK", WECHAT_LOGIN_CALL_BACK);
			AddEventListener("CLICK_TO_AGREE_XY", o =>
			{
				bool status = false;
				// "1" agrees, "2" disagrees, and any other payload toggles the current state. Both
				// agreements are saved with the same value, and agreeing starts the SDK init.
				switch (o.ToString())
				{
					case "1":
						status = true;
						break;
					case "2":
						status = false;
						break;
					default:
						status = !btn_agree._isSelect;
						break;
				}
				btn_agree.showSelectStatus(status);
				BaseModel<UserModel>.getInstance().setAgreeYHXY(status ? "1" : "0");
				BaseModel<UserModel>.getInstance().setAgreeYSXY(status ? "1" : "0");
				if (status)
				{
					Debug.Log("not first init");
					GameEnv.instance.AllSDKStartInit();
				}
			});
		}


		public override void OnInitFinish()
		{
			// Opens the agreement window at once if consent is not yet given.
			if (!btn_agree._isSelect)
			{
				ModuleManager.OpenModule(WinEnum.AgreeWindowPage);
			}
		}


		/// <summary>
		/// 按钮点击
		/// </summary>
		void LoginButtonClick() 
		{
			if (!btn_agree._isSelect)
			{
				ModuleManager.OpenModule(WinEnum.AgreeWindowPage);
				return;
			}
			// The login button is hidden to block repeat clicks. The failure paths show it again.
			btn_login.gameObject.SetActive(false);
            // The flag is set before the ad is shown, so a later click skips the ad and goes
            // straight to _loginContinue.
            if (!HotAdTools.isFirstShowSplashAD)
            {
				HotAdTools.isFirstShowSplashAD = true;
				Debug.Log("显示开屏广告");
				HotAdTools.showSplashAd();
				return;
			}
			_loginContinue();
		}

		void _loginContinue()
        {
			if (GameEnv.isAndroid())
			{
				Debug.Log("android login");
				loginAndorid();
			}
			else if (GameEnv.isIos())
			{
				Debug.Log("ios login");
				loginIOS();
			}
			else
			{
				Debug.Log("win");
				loginWIndow();
			}
		}

		/// <summary>
		/// ios登录
		/// </summary>
		private void loginIOS() 
		{
			// The id comes from the config, then from the stored prefs, and only then from a new
			// uuid, which is saved. So the same id is kept across runs.
			if (GameConfig.IOS_IDFA.IsNullOrEmpty())
			{
				var uuid = SysPlayerPrefs.GetValue("IOS_IDFA");
				if (uuid.IsNullOrEmpty())
				{
					uuid = CommonsFunc.uuid();
					SysPlayerPrefs.Save("IOS_IDFA", uuid);
				}
				GameConfig.IOS_IDFA = uuid;
			}
			this.device_id = GameConfig.IOS_IDFA;
			this.device_type = "ios";
			this.device_imei = GameConfig.IOS_IDFA;
			SdkCtrl.getInstance().wechatLogin(cn.sharesdk.unity3d.PlatformType.WeChat);
			btn_login.gameObject.SetActive(false);
		}

        /// <summary>
        /// windows 登录
        /// </summary>
        private void loginWIndow()
        {
			Debug.Log("loginWIndow");
			// The Windows path uses platform_uid as the device id, sets no imei and uses the
			// visual-data login.
			this.device_id = GameEnv.instance.platform_uid;
			this.device_type = "win";
			SdkCtrl.getInstance().makeVisualDataLogin(GameEnv.instance.platform_uid);
		}

		/// <summary>
		/// andorid登录
		/// </summary>
		private void loginAndorid() 
		{
			Debug.Log("loginAndorid");
			if (GameEnv.instance.PlatformType.ToLower()=="android")
			{
				deviceJsonInfo = GromoreFunctionScript.Instance.getDeviceInfo();
			}
			// The OAID is preferred and the IMEI is the fallback. If both are empty, the user is
			// asked for permission, the button is shown again and the login stops here.
			var oaid = GromoreFunctionScript.Instance.getOAID();
			var imei = GromoreFunctionScript.Instance.getImei();
			if (oaid.IsNullOrEmpty())
			{
				if (imei.IsNullOrEmpty())
				{
					if (!GromoreFunctionScript.Instance.checkHaveImeiPermission())
					{
						ModuleHelper.ShowAlertWindow("设备码是必要权限，请授权允许", () =>
						{

						});
						btn_login.gameObject.SetActive(true);
						return;
					}
					else
					{
						GromoreFunctionScript.Instance.checkDevicePermission();
						btn_login.gameObject.SetActive(true);
						return;
					}
				}
				else 
				{
					oaid = imei;
				}
			}
			this.device_imei = imei;
			this.device_id = oaid;
			this.device_type = "android";
			GameEnv.instance.loginWechat();
			btn_login.gameObject.SetActive(false);
		}

		/// <summary>
		/// 微信登陆 后回调
		/// </summary>
		/// <param name="obj"></param>
		void WECHAT_LOGIN_CALL_BACK(object obj)
		{
			// null means the login failed or was cancelled, so the button is shown again for a
			// retry.
			if (obj == null)
			{
				//登录失败 取消
				btn_login.gameObject.SetActive(true);
				return;
			}
			var data = obj as Game.Library.SdkCtrl.WeChatUserInfoVo;
			// Visual logins use the user name as the device id. If the id is still empty, it
			// becomes "undevice_" plus a new uuid.
			if (data.isVisual)
            {
				data.device_id = data.userName;
            }
			else
            {
				data.device_id = this.device_id;
			}
			if (data.device_id == "") 
			{
				data.device_id = "undevice_" + CommonsFunc.uuid();
			}
			data.device_imei = this.device_imei;
			data.device_type = this.device_type;
			data.packet_name = GameConfig.package_com;
			data.invote_uid = 0;
			data.channel_id = "0";
			// Overwrites the "0" set just above with the channel name.
			data.channel_id = GromoreFunctionScript.Instance.getChannelName();
			// Model data is cleared before the server login. On success, every listener is removed
			// before the main page opens.
			ModelHelper.getInstance().clearData();
			BaseModel<UserModel>.getInstance().API_Login(data.unionID, data.openID, data.token, GameEnv.instance.platform_type, data.device_id, data.device_imei,
				data.channel_id, deviceJsonInfo, data.packet_name, data.isVisual, () =>
			{
				clearAllEventListen();
				clearAllMainThreadEventListen();
				ModuleManager.OpenModule(WinEnum.MAIN_PAGE);
			});
		}
	}
}
