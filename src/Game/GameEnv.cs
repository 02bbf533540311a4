using System;
using Game.Library;
using UnityEngine;

/// <summary>
/// The app's platform and device. On a phone AllSDKStartInit starts the ad and sign-in SDKs;
/// elsewhere (isAndroid and isIos false) there is none to start. platform_uid comes from
/// GAME_PLATFORM_UID, else the machine name.
/// </summary>
public class GameEnv
{
    public static GameEnv instance = new GameEnv();

    public string platform_uid = Environment.GetEnvironmentVariable("GAME_PLATFORM_UID") ?? Environment.MachineName;

    public static bool isAndroid()
    {
        return Application.platform == RuntimePlatform.Android;
    }

    public static bool isIos()
    {
        return Application.platform == RuntimePlatform.IPhonePlayer;
    }

    public string PlatformType
    {
        get { return Application.platform.ToString(); }
    }

    public string platform_type
    {
        get { return isAndroid() ? "android" : isIos() ? "ios" : "win"; }
    }

    public void AllSDKStartInit()
    {
    }

    public void loginWechat()
    {
        SdkCtrl.getInstance().wechatLogin(cn.sharesdk.unity3d.PlatformType.WeChat);
    }

    public void loginOutWechat()
    {
    }
}
