// Stand-in for the ad service (Unity Ads): no ad network is reached here, so showing an
// interstitial ad only prints that it was shown.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show()
        {
            Player.Print("Ad shown: interstitial");
        }
    }
}
