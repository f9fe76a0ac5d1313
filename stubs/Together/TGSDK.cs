// Stand-in for the Together ad SDK (TGSDK): it shows no real ad; a preload while online makes
// one ad ready, and ShowAd plays it through the callbacks at once.
using System;
using UnityEngine;

namespace Together
{
    public static class TGSDK
    {
        public static Action<string> SDKInitFinishedCallback;
        public static Action<string> PreloadAdSuccessCallback;
        public static Action<string> PreloadAdFailedCallback;
        public static Action<string> CPAdLoadedCallback;
        public static Action<string> VideoAdLoadedCallback;
        public static Action<string> AdShowSuccessCallback;
        public static Action<string> AdShowFailedCallback;
        public static Action<string> AdCompleteCallback;
        public static Action<string> AdClickCallback;
        public static Action<string> AdRewardSuccessCallback;
        public static Action<string> AdRewardFailedCallback;
        public static Action<string> AdCloseCallback;

        static bool adReady;

        public static void SetDebugModel(bool debug)
        {
        }

        public static void Initialize(string appId)
        {
            Call(SDKInitFinishedCallback, appId);
        }

        public static void PreloadAd()
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                Call(PreloadAdFailedCallback, "network not reachable");
                return;
            }
            adReady = true;
            Call(PreloadAdSuccessCallback, "preload");
            Call(VideoAdLoadedCallback, "video");
        }

        public static bool CouldShowAd(string sceneId)
        {
            return adReady;
        }

        public static void ShowAd(string sceneId)
        {
            if (!adReady)
            {
                Call(AdShowFailedCallback, sceneId);
                return;
            }
            adReady = false;
            Call(AdShowSuccessCallback, sceneId);
            Call(AdCompleteCallback, sceneId);
            Call(AdRewardSuccessCallback, sceneId);
            Call(AdCloseCallback, sceneId);
        }

        public static void Reset()
        {
            adReady = false;
            SDKInitFinishedCallback = null;
            PreloadAdSuccessCallback = null;
            PreloadAdFailedCallback = null;
            CPAdLoadedCallback = null;
            VideoAdLoadedCallback = null;
            AdShowSuccessCallback = null;
            AdShowFailedCallback = null;
            AdCompleteCallback = null;
            AdClickCallback = null;
            AdRewardSuccessCallback = null;
            AdRewardFailedCallback = null;
            AdCloseCallback = null;
        }

        static void Call(Action<string> callback, string msg)
        {
            if (callback != null)
            {
                callback(msg);
            }
        }
    }
}
