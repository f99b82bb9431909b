/*
 * Handles clicks on menu buttons by their tag, loading scenes, resuming the game, and showing or
 * hiding the ad banner.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour {

	private Animator animator;

	void Start () {
		this.animator=GetComponent<Animator>();

		GameObject advertisingObject=GameObject.Find("AdvertisingObject");
		// Creates the banner holder only once and keeps it across scenes, because the banner
		// methods below look it up by name on every call.
		if(advertisingObject==null){
			GameObject advGo=new GameObject("AdvertisingObject");
			advGo.AddComponent<Advertising>();
			DontDestroyOnLoad(advGo);
		}
	}

	void OnMouseDown () {

		if(this.gameObject.CompareTag("help")){
			ShowBanner();
			Application.LoadLevel("help");
		}else if(this.gameObject.CompareTag("resume")){
			// Resuming clears the static pause flag, removes the object tagged "resume", and sets
			// timeScale back to 1 so time-based motion starts again.
			HideBanner();
			SpooControls.paused=false;
			GameObject goResume=GameObject.FindGameObjectWithTag("resume");
			if(goResume!=null){
				Destroy(goResume);
			}
			Time.timeScale=1;
		}else if(this.gameObject.CompareTag("menu")){
			ShowBanner();
			Application.LoadLevel("LevelSelect");
		}else if(this.gameObject.CompareTag("restart")){
			Application.LoadLevel(Application.loadedLevelName);
			HideBanner();
		}else if(this.gameObject.CompareTag("nextScene")){
			// Loads the scene whose name was saved under "next_level".
			Application.LoadLevel(PlayerPrefs.GetString("next_level"));
			HideBanner();
		}else{
			// Untagged buttons load the scene named after their object, for example a button
			// "Level1" loads scene "Level1".
			Application.LoadLevel(this.gameObject.name);
			HideBanner();
		}
	}
	void OnMouseOver () {
	}
	void OnMouseUp () {
	}

	/// <summary>
	/// Needs the "AdvertisingObject" object created in Start, and its Advertising component's
	/// banner view.
	/// </summary>
	public void HideBanner(){
		GameObject advertisingObject=GameObject.Find("AdvertisingObject");
		Advertising advertising=advertisingObject.GetComponent<Advertising>();
		advertising.bannerView.Hide();
	}

	public void ShowBanner(){
		GameObject advertisingObject=GameObject.Find("AdvertisingObject");
		Advertising advertising=advertisingObject.GetComponent<Advertising>();
		advertising.bannerView.Show();
	}
}
