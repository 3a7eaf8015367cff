// Stand-in: plain stand-ins of the AdsManager ad-mediation plug-in and of the Heyzap SDK. They
// fetch nothing and pay nothing; they print what they would show or hide.
using System;

public class AdsManager
{
    static readonly AdsManager shared = new AdsManager();
    public string admobBannerID;
    public bool showBannerAtTop;
    public string admobIntertitialID;
    bool initialized;

    public static AdsManager SharedObject() => shared;
    public void Initialize() => initialized = true;

    void Show(string ad) => Console.WriteLine(initialized ? "Ad shown: " + ad : "Ad: nothing to show, not initialised");
    void Hide(string ad) => Console.WriteLine("Ad hidden: " + ad);

    public void ShowAdmobInterstitial() => Show("AdMob interstitial " + admobIntertitialID);
    public void HideAdmobInterstitial() => Hide("AdMob interstitial " + admobIntertitialID);
    public void ShowBanner() => Show("AdMob banner " + admobBannerID + (showBannerAtTop ? " at the top" : " at the bottom"));
    public void HideBanner() => Hide("AdMob banner " + admobBannerID);
    public void ShowChartboostInterstitial() => Show("Chartboost interstitial");
    public void ShowLeadboltInterstitial() => Show("Leadbolt interstitial");
    public void ShowHeyzapInterstitial() => Show("Heyzap interstitial");
    public void ShowUnityADS() => Show("Unity Ads video");
}

namespace Heyzap
{
    public static class HeyzapAds
    {
        public static void ShowMediationTestSuite() => Console.WriteLine("Heyzap: mediation test suite shown");
    }

    public static class HZInterstitialAd
    {
        public static void Show() => Console.WriteLine("Heyzap: interstitial shown");
    }

    public class HZBannerShowOptions
    {
        public string Position;
    }

    public static class HZBannerAd
    {
        public static void ShowWithOptions(HZBannerShowOptions options) => Console.WriteLine("Heyzap: banner shown at the " + options.Position);
        public static void Hide() => Console.WriteLine("Heyzap: banner hidden");
    }
}
