/*
 * Handles menu and dialog buttons by loading scenes, opening and closing dialog animators, and
 * showing or hiding an ad banner. Start looks up the optional dialogs by name and creates one
 * persistent AdvertisingObject. The banner methods look that object up on every call.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class UIManager : MonoBehaviour {
	private Animator dialog_help;
	private Animator dialog_store;
	private Animator dialog_paused;
	
	private AudioClip emptyBulletSound;
	private SpooControls spooControls;
	// Use this for initialization
	void Start () {
		emptyBulletSound = Resources.Load("Sounds/empty_bullet") as AudioClip;
		if(GameObject.Find("dlg_store") != null) {
			dialog_store = GameObject.Find("dlg_store").GetComponent<Animator>();
		}
		if(GameObject.Find("dlg_help") != null) {
			dialog_help = GameObject.Find("dlg_help").GetComponent<Animator>();
		}
		if(GameObject.Find("dlg_paused") != null) {
			dialog_paused = GameObject.Find("dlg_paused").GetComponent<Animator>();
		}

		if(GameObject.Find("TankPlayer") != null) {
			spooControls = GameObject.Find("TankPlayer").GetComponent<SpooControls>();
		}
		// DontDestroyOnLoad keeps this object across scene loads, so a later Start finds it and
		// does not add a second one.
		if (GameObject.Find("AdvertisingObject") == null)
		{
			GameObject advertisingObject = new GameObject("AdvertisingObject");
			advertisingObject.AddComponent<Advertising>();
			DontDestroyOnLoad(advertisingObject);
		}

	}
	void Update () {
		if (Input.GetMouseButtonUp(0)) {
		} 

	}
	
	public void StartGame()
	{
		ShowBanner();
		PlaySound();
		Application.LoadLevel ("LevelSelect");
	}
	public void RestartGame()
	{
		HideBanner();
		PlaySound();
		Application.LoadLevel (Application.loadedLevelName);
	}
	public void NextLevel()
	{
		HideBanner();
		PlaySound();
		// next_level is the scene name SpooControls.Win saves before the clear scene loads.
		Application.LoadLevel (PlayerPrefs.GetString("next_level"));
	}
	public void ExitGame()
	{
		// The interstitial is shown only if it has already loaded at this check; the game quits
		// right after either way.
		var interstitial = new InterstitialAd("ca-app-pub-0000000000000000/0000000000");
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
		if(interstitial.IsLoaded()) {
			interstitial.Show();
		}
		Application.Quit ();
	}
	
	public void ExitToMenu()
	{
		ShowBanner();
		PlaySound();
		Application.LoadLevel ("Menu");
	}
	
	public void OpenHelp()
	{
		ShowBanner();
		Application.LoadLevel ("Help");
	}
	
	public void CloseHelp()
	{
		PlaySound();
		// On these dialog animators, status 0 closes the dialog and status 1 opens it. If dlg_help
		// is missing from the scene, this call throws.
		dialog_help.SetInteger("status",0);
	}
	
	public void OpenPaused()
	{
		ShowBanner();
		PlaySound();
		// The animator is enabled before its status is set.
		dialog_paused.enabled = true;
		dialog_paused.SetInteger("status",1);
	}
	
	public void ClosePaused()
	{
		HideBanner();
		PlaySound();
		dialog_paused.SetInteger("status",0);
	}
	
	public void LoadLevel(string level)
	{
		HideBanner();
		PlaySound();
		Application.LoadLevel (level);
	}
	
	private void PlaySound()
	{
	}
	
	public void Pause()
	{
		ShowBanner();
	}
	
	public void Resume()
	{
		HideBanner();
	}
	
	public void HideBanner()
	{
		// These lines require the AdvertisingObject from Start, with an Advertising component
		// whose bannerView is set.
		var obj = GameObject.Find("AdvertisingObject");
		var advertising = obj.GetComponent<Advertising>();
		advertising.bannerView.Hide();
	}
	
	public void ShowBanner()
	{
		var obj = GameObject.Find("AdvertisingObject");
		var advertising = obj.GetComponent<Advertising>();
		advertising.bannerView.Show();
	}
}
