/*
 * Stand-in for the AdMob SDK types that src/GoogleMobileAds/Common names. Nothing calls a member of
 * them, so they are empty.
 */
using System;

namespace GoogleMobileAds.Api
{
    public sealed class AdRequest { }

    public sealed class AdSize { }

    public sealed class AdFailedToLoadEventArgs : EventArgs { }

    public sealed class CustomNativeEventArgs : EventArgs { }
}
