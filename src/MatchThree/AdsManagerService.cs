/*
 * Ad manager service that drives an IAdsTemplate, Admob by default, on timers and requests. Setup
 * starts a one-second counter used as the clock, retries interstitial loading and banner refresh
 * every 30 seconds, starts the banner, and loads the first interstitial.
 * ShowInterstitialAdsRequest events lead to ShowInterstitialAds, which enforces a gap of
 * timeBreakSeconds between shown ads.
 */
namespace MatchThree
{
    using UnityEngine;
	using System;
	using UniRx;

	public class AdsManagerService : AdsManagerServiceBase
	{
        public static AdsManagerService Instance;
        int timeCounter = 0;
        public IAdsTemplate AdsSource = new AdmobAds();
        public int timeBreakSeconds = 180;

        public override void Setup()
        {
            base.Setup();
            AdsSource.Init();

            Observable.Interval(TimeSpan.FromSeconds(1)).Subscribe(_ =>
            {
                timeCounter++;
            });

            Observable.Interval(TimeSpan.FromSeconds(30)).Subscribe(l => {
                LoadInterstitial();
                RefreshBanner();
            });

            StartBanner();
            LoadInterstitial();

            this.OnEvent<ShowInterstitialAdsRequest>().Subscribe(data =>
            {
                ShowInterstitialAds();
            });
        }

        int lastTimeShow = -999;
        public void ShowInterstitialAds()
        {
            OnScreenDebugLog.AddLog("AdsSource.IsLoaded = " + AdsSource.IsLoaded);

            // lastTimeShow starts at -999, so the first request passes: at counter 5, 5 - (-999) =
            // 1004 ≥ 180. After a show at 300, a request at 400 gives 100 < 180 and logs "Please
            // wait 80 seconds".
            bool canShow = timeCounter - lastTimeShow >= timeBreakSeconds;
            if (canShow)
            {
                OnScreenDebugLog.AddLog("Can show Ads now ");
            }
            else
            {
                OnScreenDebugLog.AddLog("Please wait " + (timeBreakSeconds - (timeCounter - lastTimeShow)) + " seconds");
            }

            if (timeCounter - lastTimeShow >= timeBreakSeconds)
            {
                if (AdsSource.IsLoaded)
                {
                    OnScreenDebugLog.AddLog("Show AdsSource ads");
                    AdsSource.ShowInterstitial();
                    // The cooldown starts only when an ad is actually shown, so a request with
                    // nothing loaded doesn't delay the next one.
                    lastTimeShow = timeCounter;
                }
            }
            // Called on every request; if an ad is still loaded and waiting, the source's
            // LoadInterstitial leaves it in place.
            LoadInterstitial();
        }

        public void LoadInterstitial()
        {
            AdsSource.LoadInterstitial();
        }

        public void StartBanner()
        {
            AdsSource.StartBanner();
        }

        public void ShowBanner()
        {
            AdsSource.ShowBanner();
        }

        public void HideBanner()
        {
            AdsSource.HideBanner();
        }

        public void RefreshBanner()
        {
            AdsSource.RefreshBanner();
        }

        private void Awake()
        {
            Instance = this;
            Screen.fullScreen = false;
        }
	}
}
