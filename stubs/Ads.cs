// Stand-in for the ad network (not its code): an ad is always ready, and showing one prints that it
// played.
using UnityEngine;

public class AdGenerator
{
    public static readonly AdGenerator I = new AdGenerator();

    public bool ShowAnyAD()
    {
        Engine.Print("[ad] a video ad played");
        return true;
    }
}

namespace Advertising
{
    public static class AdCernel
    {
        public static bool IsLoadedRewardedVideoOrInterstitial()
        {
            return true;
        }
    }
}
