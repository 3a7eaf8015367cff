/*
 * Sets up the shared AdsManager when the scene starts and offers parameterless public methods that
 * show or hide banner and interstitial ads, either through AdsManager or by calling Heyzap
 * directly. The public methods reach AdsManager through SharedObject() on each call rather than
 * through the cached field.
 */
using UnityEngine;
public class MediationADS : MonoBehaviour
{
    private AdsManager manager;
   
    void Start()
    {

        //Initialize the Ads. The function will automatically be called when this script will start. It is a must initial for admob
        manager = AdsManager.SharedObject();
        manager.admobBannerID = "YOUR_ADMOB_BANNER_ID";
        manager.showBannerAtTop = true;
        manager.admobIntertitialID = "YOUR_ADMOB_INTERSTITIAL_ID";
        // Initialize is called last so the IDs and top placement set above are already in place
        // when it runs.
        manager.Initialize();

    }
	public void MediationAD()
	{
		Heyzap.HeyzapAds.ShowMediationTestSuite();

	}
	public void InterstitialAD()
	{
		
		Heyzap.HZInterstitialAd.Show();
	}
	
	public void Mediationbanner()
	{
		// Places the Heyzap banner at the top, the same side as the AdMob banner configured in
		// Start.
		Heyzap.HZBannerAd.ShowWithOptions(new Heyzap.HZBannerShowOptions{Position = "top"});
	}
	public void HideMediationbanner()
	{
		Heyzap.HZBannerAd.Hide();
	}
	public void AdmobInterstital()
	{
		AdsManager.SharedObject().ShowAdmobInterstitial();
	}
	public void HideAdmobInterstitial(){	
		AdsManager.SharedObject().HideAdmobInterstitial();
	}
	public void Admobbanner()
	{
		AdsManager.SharedObject().ShowBanner();
	}
	public void HideAdmobbanner()
	{
		AdsManager.SharedObject().HideBanner();
	}
	public void ChartboostInterstital()
	{
		AdsManager.SharedObject().ShowChartboostInterstitial();
	}
	public void LeadboltInterstital()
	{
		AdsManager.SharedObject().ShowLeadboltInterstitial();
	}
	public void HeyzapInterstital()
	{
		AdsManager.SharedObject().ShowHeyzapInterstitial();
	}
	public void unityAd()
	{
		AdsManager.SharedObject().ShowUnityADS();
	}
}
