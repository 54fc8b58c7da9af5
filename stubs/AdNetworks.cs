// A plain stand-in for the four ad SDKs. No network: an ad is ready once requested with an id,
// and the user closes it as it shows.
using System;

namespace GoogleMobileAds.Api
{
    public enum AdSize
    {
        Banner
    }

    public enum AdPosition
    {
        Bottom
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        private readonly string id, place;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            id = adUnitId;
            place = "AdMob banner at the " + position;
        }

        public void LoadAd(AdRequest request)
        {
            if (!string.IsNullOrEmpty(id))
            {
                Console.WriteLine(place);
            }
        }

        public void Destroy() => Console.WriteLine("AdMob banner gone");
    }

    public class InterstitialAd
    {
        private readonly string id;
        private bool loaded;

        public InterstitialAd(string adUnitId) => id = adUnitId;

        public event EventHandler AdClosed;

        public void LoadAd(AdRequest request) => loaded = !string.IsNullOrEmpty(id);

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (loaded)
            {
                loaded = false;
                Console.WriteLine("AdMob ad");
                AdClosed?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Destroy() => Console.WriteLine("AdMob ad gone");
    }
}

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public static class Chartboost
    {
        private static CBLocation cached;

        public static event Action<CBLocation> didDismissInterstitial, didCloseInterstitial;

        public static bool hasInterstitial(CBLocation location) => cached == location;

        public static void cacheInterstitial(CBLocation location) => cached = location;

        public static void showInterstitial(CBLocation location)
        {
            if (hasInterstitial(location))
            {
                cached = null;
                Console.WriteLine("Chartboost ad");
                didDismissInterstitial?.Invoke(location);
                didCloseInterstitial?.Invoke(location);
            }
        }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        private static string id;

        /// <summary>
        /// testMode is ignored here, whereas Unity Ads uses it to serve test ads.
        /// </summary>
        public static void Initialize(string gameId, bool testMode) => id = gameId;

        public static bool isReady() => !string.IsNullOrEmpty(id);

        public static void Show() => Console.WriteLine("Unity Ads ad");
    }
}

public static class AdBuddizBinding
{
    private static string key;
    private static bool ready;

    public enum ABLogLevel
    {
        Info
    }

    /// <summary>
    /// An empty body: the AdBuddiz SDK would set its log verbosity here.
    /// </summary>
    public static void SetLogLevel(ABLogLevel level)
    {
    }

    public static void SetAndroidPublisherKey(string publisherKey) => key = publisherKey;

    public static void CacheAds() => ready = !string.IsNullOrEmpty(key);

    public static bool IsReadyToShowAd() => ready;

    public static void ShowAd()
    {
        Console.WriteLine("AdBuddiz ad");
        AdBuddizManager.didHideAd?.Invoke();
    }
}

public static class AdBuddizManager
{
    public static Action didHideAd;
}
