/*
 * Requests a banner 50 high through the ad network's AdView and shows it at the bottom of the
 * screen once it has loaded; a banner that fails to load is only logged.
 */
using UnityEngine;
using AudienceNetwork;

public class AdViewScene : MonoBehaviour
{
    public string placementId = "banner_placement";
    private AdView adView;

    public void LoadBanner()
    {
        adView = new AdView(placementId, AdSize.BANNER_HEIGHT_50);
        adView.AdViewDidLoad = delegate ()
        {
            adView.Show(AdPosition.BOTTOM);
        };
        adView.AdViewDidFailWithError = delegate (string error)
        {
            Debug.Log("Banner failed to load with error: " + error);
        };
        adView.LoadAd();
    }
}
