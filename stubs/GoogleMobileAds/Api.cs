// Stand-in for GoogleMobileAds: ads that load at once, draw nothing but a log line and raise the events the game listens to.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        private AdRequest()
        {
        }

        public class Builder
        {
            /// <summary>
            /// The device id is ignored and the built request carries no settings, unlike the real
            /// builder, which registers the id as a test device.
            /// </summary>
            public Builder AddTestDevice(string deviceId)
            {
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition
    {
        Bottom
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class BannerView
    {
        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        /// <summary>
        /// OnAdFailedToLoad is never raised, while a real banner load can fail and report it there;
        /// Show, Hide and Destroy here do nothing at all.
        /// </summary>
        public void LoadAd(AdRequest request)
        {
            if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
            Debug.Log("Banner ad shown");
        }

        public void Show()
        {
        }

        public void Hide()
        {
        }

        public void Destroy()
        {
        }
    }

    public class InterstitialAd
    {
        private bool _loaded;

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            _loaded = true;
            if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
        }

        public bool IsLoaded()
        {
            return _loaded;
        }

        /// <summary>
        /// Opening and closing both happen inside this one call, so OnAdClosed fires before Show
        /// returns, while a real interstitial stays on screen until the user dismisses it.
        /// </summary>
        public void Show()
        {
            if (!_loaded) return;
            _loaded = false;
            Debug.Log("Interstitial ad open");
            if (OnAdOpening != null) OnAdOpening(this, EventArgs.Empty);
            Debug.Log("Interstitial ad closed");
            if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
        }

        public void Destroy()
        {
        }
    }
}
