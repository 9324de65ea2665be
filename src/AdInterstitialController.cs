/*
 * Initializes the AppLovin SDK on Awake and preloads one interstitial, which ShowInterstitial
 * displays only if it has finished loading.
 */
using UnityEngine;

public class AdInterstitialController : MonoBehaviour
{
  private void Awake()//AppLovin
  {
    AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
    AppLovin.InitializeSdk();
    AppLovin.PreloadInterstitial();
  }
  
  
  public void ShowInterstitial()
  {
    if (AppLovin.HasPreloadedInterstitial())
    {
      AppLovin.ShowInterstitial();
      // Preloading right after showing keeps an ad ready for the next call.
      AppLovin.PreloadInterstitial();
    }
  }
}
