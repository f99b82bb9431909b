/*
 * Keeps one persistent object that loads an interstitial ad and shows it on request through the
 * static show method.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class LoadingScreen : MonoBehaviour {
	public Texture2D texture;

	private static LoadingScreen instance;

	private static InterstitialAd interstitial;

	void Awake() {
		// A later copy destroys itself, so only the first instance and its interstitial survive.
		if(instance) {
			Destroy(gameObject);
			hide();
			return;
		}
		
		instance = this;

		interstitial = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
		AdRequest request = new AdRequest.Builder()
				.Build();
		interstitial.LoadAd(request);


		// Keeps the instance alive across scene loads, so the loaded interstitial can still be
		// shown later.
		DontDestroyOnLoad(this);
	}

	void Update() {
		if(!Application.isLoadingLevel) {
			hide();
		}
	}

	public static void show() {
		if(!InstanceExists()) {
			return;
		}
		// If the ad has not finished loading, nothing is shown.
		if(interstitial.IsLoaded()){
			interstitial.Show();
		}
	}

	public static void hide() {
		if(!InstanceExists()) {
			return;
		}

	}


	private static bool InstanceExists() {
		if(!instance) {
			return false;
		}
		return true;
	}
	
}
