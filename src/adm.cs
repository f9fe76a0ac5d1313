/*
 * Wraps the Together TGSDK ad SDK behind one persistent instance. The first adm to wake becomes
 * Instance: it initialises the SDK, registers logging callbacks, preloads ads when online and
 * survives scene loads. Later copies just disable themselves. Callers pass ShowAd a scene id and
 * two callbacks. Being offline is reported through the fail callback after CanPlayAD shows its
 * tip.
 */
using System;
using UnityEngine;

/// <summary>
/// admob 的包装
/// </summary>
public class adm : MonoBehaviour
{
	private const bool isDebug = false;

	public static adm Instance { get; private set; }

	/// <summary>
	/// Set true only from the SDK's init-finished callback.
	/// </summary>
	public bool IsFinishInit { get; private set; }

	public adm()
	{
		IsFinishInit = false;
	}

	public bool CanPlayAD()
	{
		// When offline, it also shows a localized no-internet tip before returning false.
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			UITishi.CreateInstance();
			UITishi.Instance.RefreshUI(Localization.Get("sorry") + " ," + Localization.Get("nointernet"));
			return false;
		}
		return true;
	}

	void Awake()
	{
		// A duplicate is disabled rather than destroyed, so only the first instance sets up the
		// SDK and its callbacks.
		if(Instance != null)
		{
			enabled = false;
			return;
		}

		Instance = this;

		Together.TGSDK.SetDebugModel(isDebug);
		Together.TGSDK.SDKInitFinishedCallback = (msg) => {
			IsFinishInit = true;
			Log("TGSDK finished : " + msg);
		};
		Together.TGSDK.Initialize("YOUR_TGSDK_APP_ID");

		//依赖于视频广告配置，接入方可以在游戏进度的合理位置提前预加载广告配置
		Together.TGSDK.PreloadAdSuccessCallback = (msg) =>
		{
			Log("AD=>>PreloadAdSuccessCallback 广告配置数据获取成功: " + msg);
		};

		//依赖于视频广告配置，接入方可以监听此回调函数接收广告配置获取失败的通知。
		Together.TGSDK.PreloadAdFailedCallback = (msg) =>
		{
			Log("AD=>PreloadAdFailedCallback 广告配置数据获取失败: " + msg);
		};


		// 这个回调完成，才可以调用CouldShowAd
		Together.TGSDK.CPAdLoadedCallback = (msg) =>
		{
			Log("AD=>CPAdLoadedCallback 静态插屏类广告已准备好: " + msg);
		};
		Together.TGSDK.VideoAdLoadedCallback = (msg) =>
		{
			Log("AD=>VideoAdLoadedCallback 视频类广告已准备好: " + msg);
		};

		//广告开始播放回调, 当视频广告开始播放的时候，通过此方法通知外部。
		Together.TGSDK.AdShowSuccessCallback = (msg) =>
		{
			Log("AD=>AdShowSuccessCallback 广告成功开始播放回调: " + msg);
		};
		//视频类广告播放完成回调, 当视频广告播放完成之后，通过此方法通知外部。
		Together.TGSDK.AdCompleteCallback = (msg) =>
		{
			Log("AD=>AdCompleteCallback 视频类型广告的视频部分播放结束回调: " + msg);
		};
		//广告点击回调, 当视频广告被用户点击的时候，通过此方法通知外部。
		Together.TGSDK.AdClickCallback = (msg) =>
		{
			Log("AD=>AdClickCallback 广告被用户点击的回调: " + msg);
		};
		//广告可发放奖励回调, 当广告达到领奖条件的时候，通过此方法通知外部可以进行奖励。
		Together.TGSDK.AdRewardSuccessCallback = (msg) =>
		{
			Log("AD=>AdRewardSuccessCallback 奖励类广告达成领奖条件可以发放奖励的回调: " + msg);
		};
		//广告未发放奖励回调, 当广告未达到领奖条件的时候，通过此方法通知外部不能进行奖励。
		Together.TGSDK.AdRewardFailedCallback = (msg) =>
		{
			Log("AD=>AdRewardFailedCallback 奖励类广告未达成领奖条件不能发放奖励的回调: " + msg);
		};

		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			Together.TGSDK.PreloadAd();
		}
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// admob 用的, Tgsdk 用不到, 直接就好了
	/// </summary>
	/// <param name="message">Message.</param>
	public void Log (string message)
	{
		Debug.Log(message);
	}


	/// <summary>
	/// admob 用unitId, Tgsdk 用sceneId
	/// </summary>
	public void ShowAd (string sceneid, Action adfinish, Action adfail)
	{
		if(!CanPlayAD())
		{
			if(adfail != null)
			{
				adfail();
			}
			return;
		}


		// An empty scene id logs an error and returns without calling either adfinish or adfail.
		if(string.IsNullOrEmpty(sceneid))
		{
			Debug.LogError("scenedi cannot be empty");
			return;
		}

		// These handlers are SDK slots reassigned on each call, so only the latest ShowAd's
		// callbacks fire; closing the ad counts as finishing.
		Together.TGSDK.AdCloseCallback = (msg) => {
			if(adfinish != null)
			{
				adfinish();
			}
			Log("AD=>AdCloseCallback 广告关闭回调: " + msg);
		};

		Together.TGSDK.AdShowFailedCallback = (msg) => {
			if(adfail != null)
			{
				adfail();
			}
			Log("AD=>AdShowFailedCallback 广告播放失败回调: " + msg);
		};

		// If no ad is ready and the device is online, a preload starts and this attempt fails.
		if(Together.TGSDK.CouldShowAd(sceneid))
		{
			Together.TGSDK.ShowAd (sceneid);
		}
		else
		{
			if(Application.internetReachability != NetworkReachability.NotReachable)
			{
				//当外部判断可以播广告了但调用CouldShowAd返回false时可以触发一次Preload
				Together.TGSDK.PreloadAd();
				if(adfail != null)
				{
					adfail();
				}
			}
			else
			{
				// Reached only when the device went offline after CanPlayAD passed; it checks
				// readiness once more instead of preloading.
				if(Together.TGSDK.CouldShowAd(sceneid))
				{
					Together.TGSDK.ShowAd (sceneid);
				}
				else
				{
					Log("Scene " + sceneid + " could not to show");
					if(adfail != null)
					{
						adfail();
					}
				}
			}
		}
	}
}
