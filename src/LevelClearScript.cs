/*
 * On the level-clear screen, shows the ad banner and fills the star and gold texts from the values
 * saved under "stars" and "golds".
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class LevelClearScript : MonoBehaviour {

	private Animator animator;

	private GUIText starText, goldText;

	void Start(){
		GameObject advertisingObject=GameObject.Find("AdvertisingObject");
		Advertising advertising=advertisingObject.GetComponent<Advertising>();
		// Needs the object named "AdvertisingObject" to exist already; MenuScript.Start creates it
		// and keeps it across scene loads.
		advertising.bannerView.Show();

		animator = GetComponent<Animator>();

		starText=GameObject.FindGameObjectWithTag("startText").GetComponent<GUIText>();
		goldText=GameObject.FindGameObjectWithTag("goldText").GetComponent<GUIText>();
		if(PlayerPrefs.GetString("stars")!=null){
			starText.text=PlayerPrefs.GetString("stars");
			goldText.text=PlayerPrefs.GetString("golds");
		}
	}

	void OnMouseDown () {

	}

	void OnMouseEnter () {

	}

	void OnMouseExit () {

	}
}
