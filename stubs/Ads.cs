// Stand-in for the ad SDKs that the scripts call (AdMob, Chartboost, StartApp and the loader of
// them all): there is no ad service here, so each call writes which ad would show.
using System;
using UnityEngine;

public static class AdNetwork
{
    public static void loadAdNetwork() => Console.WriteLine("Ad networks loading");
}

public static class AdMob
{
    public static void showInterstitial() => Console.WriteLine("AdMob interstitial would show");
}

public class StartAppShowScript : MonoBehaviour
{
    public void ShowStartAppInterstitial() => Console.WriteLine("StartApp interstitial would show");
}

namespace ChartboostSDK
{
    public enum CBLocation { Default }

    public static class CBExternal
    {
        public static void showInterstitial(CBLocation location) => Console.WriteLine($"Chartboost interstitial would show at {location}");
    }
}
