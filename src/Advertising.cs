using UnityEngine;
using GoogleMobileAds.Api;

public class Advertising : MonoBehaviour {
	public BannerView bannerView;

	/// <summary>
	/// Creates the bottom banner and requests its ad; the menus and the player show and hide it.
	/// </summary>
	void Awake() {
		bannerView = new BannerView("YOUR_BANNER_AD_UNIT_ID", AdSize.Banner, AdPosition.Bottom);
		AdRequest request = new AdRequest.Builder()
				.Build();
		bannerView.LoadAd(request);
	}
}
