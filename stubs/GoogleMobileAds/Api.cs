// Stand-in for the ad SDK's request, size and event types (not the SDK), with only the members
// that something calls.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        AdRequest() { }

        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    /// <summary>
    /// An ad's size in pixels; the stand-in lays nothing out.
    /// </summary>
    public class AdSize
    {
        public AdSize(int width, int height) { }

        public static readonly AdSize Banner = new AdSize(320, 50);
    }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}
