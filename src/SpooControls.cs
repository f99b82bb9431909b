/*
 * Tracks the player's pickups, death, pausing and level completion, and shows the counts in
 * on-screen texts. Public Collect and Hit methods each raise one counter, refresh its text and
 * play a sound; Start must have run first because it fetches the text objects they write to. Each
 * frame Update checks for a win, which needs the player grounded and no gold or star objects left
 * in the scene. Win then saves the next level name, the unlocked list and the scores to
 * PlayerPrefs before loading the clear scene. OnGUI shows the game-over dialog while dead and,
 * while paused, stops time and spawns the pause prefab.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using System.Text.RegularExpressions;
using UnityEngine.UI;


public class SpooControls : MonoBehaviour
{
	public Texture2D texture2XjumpSelected;
	public Texture2D texture2Xjump;
	
	public Texture2D textureShoeSpeedSelected;
	public Texture2D textureShoeSpeed;
	public GUIText shoeSpeedText;
	private int healths = 5;
	public int bullets = 7;
	private float shoeSpeedTime = 5;
	public GUIText fireText;

	public GUIText jump2XText;
	
	public Animator animator;
	public bool dead = false;
	private int golds = 0;
	public bool win = false;
	
	private uint stars = 0;
	public Texture2D goldIconTexture;
	public Texture2D bulletIconTexture;
	public Texture2D starIconTexture;
	public AudioClip goldCollectSound;
	public AudioClip explosionSound;
	public AudioClip starCollectSound;
	public AudioClip skeletonSound;
	public AudioSource runSound;
	public AudioSource jumSound;
	public GameObject textReady;
	public Rigidbody2D bulletPrefab;
	public bool jum2X = false;
	public int jump2Xs = 0;
	public int shoeSpeeds = 0;

	public static bool shoeSpeed;
	
	public Rigidbody2D gameOverPrefab;
	private bool displayGameOverDialog = false; 
	
	public Rigidbody2D gamePausePrefab;
	public static bool paused;
	private Text txtGold;
	private Text txtStar;
	public bool freeze = false;
	private Animator dlg_game_over;
	
	private CharacterController2D _controller;
	
	
	
	void Start()
	{
		animator = GetComponent<Animator>();

		// The HUD texts are found by tag, so each tag must exist in the scene or these lines
		// throw.
		fireText =  GameObject.FindGameObjectWithTag("fireText").GetComponent<GUIText>();
		jump2XText =  GameObject.FindGameObjectWithTag("jump2XText").GetComponent<GUIText>();
		shoeSpeedText =  GameObject.FindGameObjectWithTag("shoeSpeedText").GetComponent<GUIText>();

		fireText.text = "" + bullets;
		jump2XText.text = "" + jump2Xs;
		shoeSpeedText.text = "" + shoeSpeeds;
		// The game-over dialog is optional; without it, death only changes the body's physics.
		if(GameObject.Find("dlg_game_over") != null) {
			dlg_game_over = GameObject.Find("dlg_game_over").GetComponent<Animator>();
		}
		txtGold = GameObject.Find("txt_gold").GetComponent<Text>();
		txtStar = GameObject.Find("txt_star").GetComponent<Text>();
		_controller = GetComponent<CharacterController2D>();
	}


	void Update()
	{
		// Holding Home sets the shared static flag that OnGUI acts on; only OnApplicationPause
		// sets it back.
		if(Input.GetKey(KeyCode.Home)) {
			paused = true;
		}
		
		WinCheck();
	}
	
	void OnTriggerEnter2D(Collider2D collider)
	{
	}
	
	public void CollectGold(Collider2D coinCollider)
	{
		golds = golds + 1;

		txtGold.text = golds.ToString();
		AudioSource.PlayClipAtPoint(goldCollectSound, transform.position);
	}
	
	public void CollectStar(Collider2D collider)
	{
		stars = stars + 1;

		txtStar.text = stars.ToString();
		AudioSource.PlayClipAtPoint(starCollectSound, transform.position);
	}
	public void HitJump2x(Collider2D jump2xCollider)
	{
		jump2Xs = jump2Xs + 1;
		
		jump2XText.text = "" + jump2Xs;
		AudioSource.PlayClipAtPoint(starCollectSound, transform.position);
	}
	public void HitShoeSpeed(Collider2D shoeSpeedCollider)
	{
		shoeSpeeds = shoeSpeeds + 1;
		// Disabling the collider makes this shoe pickup count once; the other pickup methods leave
		// their colliders enabled.
		shoeSpeedCollider.enabled = false;
		
		
		
		shoeSpeedText.text = "" + shoeSpeeds;
		AudioSource.PlayClipAtPoint(starCollectSound, transform.position);
	}
	public void HitFire1(Collider2D fire1Collider)
	{
		bullets = bullets + 1;
		fireText.text = "" + bullets;
		
		AudioSource.PlayClipAtPoint(starCollectSound, transform.position);
	}
	
	public void HitSkeleton(Collider2D skeletonCollider)
	{
		dead = true;
		AudioSource.PlayClipAtPoint(skeletonSound, transform.position);
		// The animator's pooStatus value of -1 selects the death state.
		animator.SetInteger("pooStatus", -1);
	}
	
	void DisplayRestartButton()
	{
		if (dead)
		{
			// displayGameOverDialog is never set in this class, so this block runs on every OnGUI
			// call while dead, letting the body fall under gravity.
			rigidbody2D.isKinematic = false;
			rigidbody2D.gravityScale = 1;
			if(dlg_game_over != null) {
				dlg_game_over.enabled = true;
				dlg_game_over.SetInteger("status", 1);
			}
		}
	}
	
	void DisplayWinButton()
	{
		if (win && !dead)
		{
			Application.LoadLevel ("LevelClear");
		}
	}
	
	void OnGUI()
	{
		if (!displayGameOverDialog)
		{
			DisplayRestartButton();
		}
		
		if (paused)
		{
			// A timeScale of 0 halts physics and time-based motion; nothing in this class sets it
			// back.
			Time.timeScale = 0;
			var resumeGameObj = GameObject.FindGameObjectWithTag("resume");
			// The pause prefab is spawned 2.5 units right of the player, and only while no object
			// tagged resume exists.
			if(resumeGameObj == null) {
			Instantiate(gamePausePrefab, new Vector2(transform.position.x + 2.5f, transform.position.y), Quaternion.identity);
			}
		}
	}
	
	void DestroyTextReady()
	{
		Destroy(textReady,5);
	}
	
	void WinCheck()
	{
		// Both tag searches scan the whole scene every frame.
		if( _controller.isGrounded && GameObject.FindGameObjectsWithTag("gold").Length == 0 && GameObject.FindGameObjectsWithTag("star").Length == 0 ) {
			Win();
		}
	}
	
	void Win()
	{
		win = true;
		
		string levelPrefix = "Level";
		// The level number is the first run of digits in the scene name: "Level3" gives "3", so
		// the next level is "Level4". A name with no digits makes the [0] index throw.
		string digits = Regex.Matches(Application.loadedLevelName, @"\d+")[0].Value;
		var next_level = int.Parse(digits) + 1;

		PlayerPrefs.SetString("next_level", levelPrefix+next_level);
		// Unlocked levels build up as a comma-separated string, and winning the same level again
		// appends a duplicate entry.
		PlayerPrefs.SetString("level_unlock", PlayerPrefs.GetString("level_unlock")+","+levelPrefix+next_level);
		
		PlayerPrefs.SetString("stars", stars+"");
		PlayerPrefs.SetString("golds", golds+"");
		
		Application.LoadLevel("LevelClear");
	}
	
	void OnApplicationPause(bool pauseStatus) {
		paused = pauseStatus;
    }
}
