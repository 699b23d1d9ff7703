// Plain stand-in for the Heyzap ads SDK: no network; a video is ready as soon as it is fetched.
using System;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;

        public static void Start(string publisherId, int flags) { }

        public static void ShowMediationTestSuite()
        {
            Console.WriteLine("Heyzap mediation test suite opened");
        }
    }

    public static class HZInterstitialAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);
        public static int shown;

        // The scripts' interstitial listener does nothing, so it is not called.
        public static void SetDisplayListener(AdDisplayListener displayListener) { }

        public static void Show()
        {
            shown++;
        }
    }

    public static class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);
        public static bool available;
        // Set by a test or the start: the viewer closes the next video early.
        public static bool closeEarly;
        static AdDisplayListener listener;

        public static void SetDisplayListener(AdDisplayListener displayListener)
        {
            listener = displayListener;
        }

        public static void Fetch()
        {
            available = true;
            listener?.Invoke("available", null);
        }

        public static bool IsAvailable()
        {
            return available;
        }

        public static void Show()
        {
            available = false;
            string result = closeEarly ? "incentivized_result_incomplete" : "incentivized_result_complete";
            closeEarly = false;
            listener?.Invoke(result, null);
        }
    }

    public class HZBannerShowOptions
    {
        public string Position;
    }

    public static class HZBannerAd
    {
        public static string position;

        public static void ShowWithOptions(HZBannerShowOptions options)
        {
            position = options.Position;
        }
    }
}
