// Stand-in for the Chartboost SDK (ChartboostSDK), an ad service that can't be had here: a rewarded video
// that plays at once and completes with the reward that the host has set.
using System;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public class Chartboost
    {
        /// <summary>The reward that a completed video gives; the host sets it.</summary>
        public static int reward;

        public static event Action<CBLocation, int> didCompleteRewardedVideo;

        public static void showRewardedVideo(CBLocation location)
        {
            if (didCompleteRewardedVideo != null) didCompleteRewardedVideo(location, reward);
        }
    }
}
