/*
 * Stand-in for the ad network's banner view, which can't be had here: there is no ad service, so a
 * banner loads at once and Show prints where it would show.
 */
using UnityEngine;

namespace AudienceNetwork
{
    public class AdView
    {
        readonly string placementId;
        readonly AdSize size;
        public FBAdViewBridgeCallback AdViewDidLoad;
        public FBAdViewBridgeErrorCallback AdViewDidFailWithError;

        public AdView(string placementId, AdSize size)
        {
            this.placementId = placementId;
            this.size = size;
        }

        public void LoadAd()
        {
            AdViewDidLoad?.Invoke();
        }

        public bool Show(AdPosition position)
        {
            Debug.Log("banner ad " + placementId + " (" + size + ") shown at " + position);
            return true;
        }
    }
}
