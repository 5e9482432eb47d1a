/*
 * Declares the ad bridge's shared types: callback delegates in internal and public pairs for
 * banner, interstitial and rewarded video ads, banner sizes and positions, and an interface for ad
 * settings.
 */
using UnityEngine;

namespace AudienceNetwork
{
    /// <summary>
    /// The internal callbacks carry an int uniqueId naming the ad instance. Their public
    /// counterparts below take no id, and only the error variants take a string.
    /// </summary>
    internal delegate void FBAdViewBridgeErrorExternalCallback(int uniqueId, string error);
    internal delegate void FBAdViewBridgeExternalCallback(int uniqueId);
    internal delegate void FBInterstitialAdBridgeErrorExternalCallback(int uniqueId, string error);
    internal delegate void FBInterstitialAdBridgeExternalCallback(int uniqueId);
    internal delegate void FBRewardedVideoAdBridgeErrorExternalCallback(int uniqueId, string error);
    internal delegate void FBRewardedVideoAdBridgeExternalCallback(int uniqueId);

    public delegate void FBAdViewBridgeErrorCallback(string error);
    public delegate void FBAdViewBridgeCallback();
    public delegate void FBInterstitialAdBridgeErrorCallback(string error);
    public delegate void FBInterstitialAdBridgeCallback();
    public delegate void FBRewardedVideoAdBridgeErrorCallback(string error);
    public delegate void FBRewardedVideoAdBridgeCallback();

    /// <summary>
    /// Each name gives the ad height: 50, 90 or 250.
    /// </summary>
    public enum AdSize
    {
        BANNER_HEIGHT_50,
        BANNER_HEIGHT_90,
        RECTANGLE_HEIGHT_250
    }

    public enum AdPosition
    {
        CUSTOM,
        TOP,
        BOTTOM
    }

    /// <summary>
    /// Internal, so only code in this assembly can implement it. GetBidderToken is its only member
    /// that returns a value.
    /// </summary>
    internal interface IAdSettingsBridge
    {
        void AddTestDevice(string deviceID);
        void SetUrlPrefix(string urlPrefix);
        void SetIsChildDirected(bool childDirected);
        string GetBidderToken();
    }
}
