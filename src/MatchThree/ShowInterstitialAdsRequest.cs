namespace MatchThree
{
    /// <summary>
    /// Asks the ads service to show an interstitial ad.
    /// </summary>
    public class ShowInterstitialAdsRequest
    {
    }
}
