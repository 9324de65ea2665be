// Stands in for the AppLovin ad SDK, an ad service that is not rebuilt: once initialised with a key it holds
// one preloaded interstitial, and showing one prints that it was shown and uses it up.
using System;

public static class AppLovin
{
    private static string s_sdkKey;
    private static bool s_initialized;
    private static bool s_preloaded;

    public static void SetSdkKey(string sdkKey) => s_sdkKey = sdkKey;

    public static void InitializeSdk() => s_initialized = s_sdkKey != null;

    public static void PreloadInterstitial() => s_preloaded = s_initialized;

    public static bool HasPreloadedInterstitial() => s_preloaded;

    public static void ShowInterstitial()
    {
        if (s_preloaded) Console.WriteLine("Interstitial shown");
        s_preloaded = false;
    }
}
