/*
 * Wraps Google Mobile Ads banner and interstitial objects behind the IAdsTemplate contract.
 * StartBanner replaces any existing banner with a new bottom smart banner. It hooks load and
 * failure handlers that maintain isBannerLoaded and requests an ad, and RefreshBanner repeats that
 * while no banner has loaded. LoadInterstitial builds a fresh interstitial only when no loaded one
 * is waiting. Its loaded, opening and closed events pass through the overridable hooks to the base
 * class, which tracks readiness and pauses game time while the ad is open.
 */
using GoogleMobileAds.Api;
using MatchThree;
using UnityEngine;
using System;
using UniRx;

public class AdmobAds : IAdsTemplate
{
    BannerView bannerView;
    InterstitialAd interstitialAd;
    /// <summary>
    /// Written only by the banner load and failure handlers; RefreshBanner reads it to decide
    /// whether to rebuild the banner.
    /// </summary>
    bool isBannerLoaded = false;

    public string TestDeviceId = "YOUR_TEST_DEVICE_ID";
    string admob_banner_id = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
    string admob_interstitial_id = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";

    public AdmobAds() : base()
    {
    }

    public override void Init()
    {
    }

    /// <summary>
    /// If no ad is ready, this only starts a load, so nothing appears on this call and the caller
    /// must ask again after the loaded event.
    /// </summary>
    public override void ShowInterstitial()
    {
        if (interstitialAd.IsLoaded())
        {
            interstitialAd.Show();
        }
        else
        {
            LoadInterstitial();
        }
    }

    public override void LoadInterstitial()
    {
        // When a loaded ad is already waiting this does nothing, so frequent calls such as the
        // manager's 30-second timer never throw away an ad that is ready to show.
        if (interstitialAd == null ||
            !interstitialAd.IsLoaded())
        {
            AdRequest request = new AdRequest.Builder()
                .AddTestDevice(TestDeviceId).Build();
            // Each load builds a new InterstitialAd with its own handlers; the previous one is
            // destroyed first, so its events no longer reach this instance's state.
            if (interstitialAd != null) interstitialAd.Destroy();
            SetupInterstitial();
            interstitialAd.LoadAd(request);
        }
    }

    void SetupBanner()
    {
    }

    private void HandleOnBannerAdLoaded(object sender, System.EventArgs args)
    {
        isBannerLoaded = true;
    }

    private void HandleOnBannerAdFailedToLoad(object sender, System.EventArgs args)
    {
        isBannerLoaded = false;
    }

    /// <summary>
    /// Only loaded, opening and closed are subscribed, so after a failed load IsLoaded stays false
    /// until a later load succeeds.
    /// </summary>
    void SetupInterstitial()
    {
        interstitialAd = new InterstitialAd(admob_interstitial_id);
        interstitialAd.OnAdLoaded += HandleIntestitialLoaded;
        interstitialAd.OnAdOpening += HandleIntestitialOpening;
        interstitialAd.OnAdClosed += HandleIntestitialClosed;
    }

    void HandleIntestitialLoaded(object sender, System.EventArgs args)
    {
        OnInterstisialsLoaded();
    }

    void HandleIntestitialOpening(object sender, System.EventArgs args)
    {
        OnInterstisialsOpen();
    }

    void HandleIntestitialClosed(object sender, System.EventArgs args)
    {
        OnInterstisialsClose();
    }

    /// <summary>
    /// These overrides only call the base hooks, which set the ready and on-screen flags and change
    /// Time.timeScale.
    /// </summary>
    public override void OnInterstisialsLoaded()
    {
        base.OnInterstisialsLoaded();
    }

    public override void OnInterstisialsOpen()
    {
        base.OnInterstisialsOpen();
    }

    public override void OnInterstisialsClose()
    {
        base.OnInterstisialsClose();
    }

    public override void StartBanner()
    {
        // The old view is destroyed before the field is reassigned, so its native banner and
        // handlers are released rather than left behind.
        if (bannerView != null) bannerView.Destroy();
        bannerView = new BannerView(admob_banner_id, AdSize.SmartBanner, AdPosition.Bottom);
        bannerView.OnAdLoaded += HandleOnBannerAdLoaded;
        bannerView.OnAdFailedToLoad += HandleOnBannerAdFailedToLoad;
        AdRequest request = new AdRequest.Builder()
                .AddTestDevice(TestDeviceId).Build();
        bannerView.LoadAd(request);
    }

    public override void RefreshBanner()
    {
        // While the flag is false, whether the load failed or is still pending, each call destroys
        // the BannerView, creates a new one and sends a new request.
        if (!isBannerLoaded)
        {
            StartBanner();
        }
    }

    public override void ShowBanner()
    {
        bannerView.Show();
    }

    public override void HideBanner()
    {
		bannerView.Hide();
    }
}
