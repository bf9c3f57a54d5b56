// Stand-in for the ad network that GameConfigs calls: no network; each call prints one line saying
// what it would show.
using System;

public static class Ads
{
    public static void ShowInterstitial() { Console.WriteLine("[ad] interstitial"); }
    public static void ShowOwnPromotion() { Console.WriteLine("[ad] our own promotion"); }
    public static void ShowMoreGames() { Console.WriteLine("[ad] more games page"); }
}
