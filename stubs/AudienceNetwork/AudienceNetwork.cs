// Stand-in for the Audience Network ad SDK (AudienceNetwork): banner and interstitial ads are not
// served; the stand-in prints each change once and reports every load as loaded.
using System;
using UnityEngine;

namespace AudienceNetwork
{
    public enum AdSize { BANNER_HEIGHT_50 }

    public enum AdPosition { CUSTOM, TOP, BOTTOM }

    public class AdView : IDisposable
    {
        string placementId;
        bool disposed;
        public Action AdViewDidLoad, AdViewWillLogImpression, AdViewDidClick;
        public Action<string> AdViewDidFailWithError;

        public AdView(string placementId, AdSize size) { this.placementId = placementId; }

        public void Register(GameObject gameObject) { }

        public void LoadAd()
        {
            Debug.Log("[AudienceNetwork] banner " + placementId + " loaded");
            // This stub calls the load callback at once inside LoadAd and never the fail callback;
            // the real SDK fetches the ad over the network and reports load or failure later.
            if (AdViewDidLoad != null) AdViewDidLoad();
        }

        public bool Show(AdPosition position) { Debug.Log("[AudienceNetwork] banner shown at " + position); return !disposed; }
        public bool Show(double y) { Debug.Log("[AudienceNetwork] banner shown at y " + y); return !disposed; }

        public void Dispose()
        {
            if (disposed) return;
            disposed = true;
            Debug.Log("[AudienceNetwork] banner disposed");
        }

        /// <summary>True while the view exists and is not disposed.</summary>
        public static implicit operator bool(AdView view) { return !ReferenceEquals(view, null) && !view.disposed; }
    }

    public class InterstitialAd : IDisposable
    {
        string placementId;
        bool disposed;
        public Action InterstitialAdDidLoad, InterstitialAdWillLogImpression, InterstitialAdDidClick, interstitialAdDidClose, interstitialAdActivityDestroyed;
        public Action<string> InterstitialAdDidFailWithError;

        public InterstitialAd(string placementId) { this.placementId = placementId; }

        public void Register(GameObject gameObject) { }

        public void LoadAd()
        {
            Debug.Log("[AudienceNetwork] interstitial " + placementId + " loaded");
            if (InterstitialAdDidLoad != null) InterstitialAdDidLoad();
        }

        public bool Show()
        {
            Debug.Log("[AudienceNetwork] interstitial shown");
            return true;
        }

        public void Dispose()
        {
            if (disposed) return;
            disposed = true;
            Debug.Log("[AudienceNetwork] interstitial disposed");
        }
    }
}
