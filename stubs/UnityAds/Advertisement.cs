// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad is served; initialising and showing
// are printed, and an initialised placement is always ready.
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isSupported { get { return true; } }
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId)
        {
            isInitialized = true;
            Debug.Log("[UnityAds] initialized " + gameId);
        }

        public static bool IsReady() { return isInitialized; }

        public static void Show() { Debug.Log("[UnityAds] ad shown"); }
    }
}
