/*
 * Provides a test screen for ad features. Its buttons load an interstitial, show or hide the
 * banner and refresh it. All of them call AdsManagerService.Instance directly except the
 * show-interstitial button. That button publishes a ShowInterstitialAdsRequest event, so whatever
 * subscribes to that event decides whether and how the ad is shown.
 */
namespace MatchThree
{
    using UnityEngine;
    using UnityEngine.UI;
    using uFrame.MVVM.Services;
    using uFrame.MVVM;
    using uFrame.MVVM.Bindings;
    using UniRx;
    using uFrame.IOC;
    
    
    public class MyGoogleMobileAdsTestView : MyGoogleMobileAdsTestViewBase
    {
        
        public UnityEngine.UI.Button LoadIntersitital;
        
        public UnityEngine.UI.Button ShowIntersitial;
        
        public UnityEngine.UI.Button HideBanner;
        
        public UnityEngine.UI.Button ShowBanner;
        
        public UnityEngine.UI.Button RefreshBanner;

        protected override void InitializeViewModel(uFrame.MVVM.ViewModel model)
        {
            base.InitializeViewModel(model);
        }

        public override void Bind()
        {
            base.Bind();
            this.BindButtonToHandler(LoadIntersitital, (() => {
                AdsManagerService.Instance.LoadInterstitial();
            }));
            this.BindButtonToHandler(ShowIntersitial, (() => {
                Publish(new ShowInterstitialAdsRequest());
            }));
            this.BindButtonToHandler(HideBanner, (() => {
                AdsManagerService.Instance.HideBanner();
            }));
            this.BindButtonToHandler(ShowBanner, (() => {
                AdsManagerService.Instance.ShowBanner();
            }));
            this.BindButtonToHandler(RefreshBanner, (() => {
                AdsManagerService.Instance.RefreshBanner();
            }));
        }
    }
}
