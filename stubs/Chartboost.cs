// Stand-in for the Chartboost ad service (not the service): no ad is ever served, so nothing is
// cached or shown, no impression is visible and the back key is never taken.
namespace Chartboost
{
    public static class CBBinding
    {
        public static void init() { }
        public static void cacheInterstitial(string location) { }
        public static bool hasCachedInterstitial(string location) { return false; }
        public static void showInterstitial(string location) { }
        public static void cacheMoreApps() { }
        public static bool hasCachedMoreApps() { return false; }
        public static void showMoreApps() { }
        public static bool onBackPressed() { return false; }
        public static bool isImpressionVisible() { return false; }
    }
}
