// The engine's part: builds, through the stand-in's scene builder hook, the objects that the
// scripts look up in each scene, and sends the touches and contacts the engine would. Engine
// scene files are not written; art and sounds are blank placeholders.
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
  // A fresh start of the game: the Menu is loaded and started (it makes the AdvertisingObject),
  // then the scene asked for is loaded; its scripts start with the next frame.
  public static void Start(string scene)
  {
    SpooControls.paused = SpooControls.shoeSpeed = false;
    EngineHost.Reset(Build);
    Application.LoadLevel("Menu");
    Frames(2);
    if (scene != "Menu")
    {
      Application.LoadLevel(scene);
      EngineHost.RunFrame();
    }
  }

  public static void Frames(int count)
  {
    for (int i = 0; i < count; i++) EngineHost.RunFrame();
  }

  public static BannerView Banner()
  {
    return GameObject.Find("AdvertisingObject").GetComponent<Advertising>().bannerView;
  }

  public static void Build(string scene)
  {
    if (scene == "Menu")
    {
      Make("dlg_help", "Untagged").AddComponent<Animator>();
      Make("dlg_paused", "Untagged").AddComponent<Animator>();
      Make("UIManager", "Untagged").AddComponent<UIManager>();
    }
    else if (scene == "LevelSelect")
    {
      for (int i = 1; i <= 3; i++)
      {
        Make("lock", "Untagged").transform.parent = Make("Level" + i, "Untagged").transform;
      }
      Make("LevelSelect", "Untagged").AddComponent<LevelSelect>();
    }
    else if (scene == "LevelClear")
    {
      Make("startText", "startText").AddComponent<GUIText>();
      Make("goldText", "goldText").AddComponent<GUIText>();
      Make("btn_menu", "menu").AddComponent<MenuScript>();
      GameObject clear = Make("LevelClear", "Untagged");
      clear.AddComponent<Animator>();
      clear.AddComponent<LevelClearScript>();
    }
    else if (scene.StartsWith("Level"))
    {
      Level();
    }
  }

  // A level: the HUD, the game over dialog, the pickups ahead, and the player "spoo".
  static void Level()
  {
    foreach (string tag in new[] { "fireText", "jump2XText", "shoeSpeedText" })
    {
      Make(tag, tag).AddComponent<GUIText>();
    }
    Make("txt_gold", "Untagged").AddComponent<Text>();
    Make("txt_star", "Untagged").AddComponent<Text>();
    Make("dlg_game_over", "Untagged").AddComponent<Animator>();
    Pickup("gold", 2f).AddComponent<Gold>();
    Pickup("star", 4f).AddComponent<Star>();
    Pickup("jump2x", 6f).AddComponent<Jump2X>();
    Pickup("shoeSpeed", 7f).AddComponent<ShoeSpeed>();
    Pickup("fire1", 8f).AddComponent<Fire1>();

    GameObject spoo = Make("spoo", "spoo");
    spoo.AddComponent<Collider2D>();
    spoo.AddComponent<Rigidbody2D>().isKinematic = true;
    spoo.AddComponent<Animator>();
    spoo.AddComponent<CharacterController2D>();
    SpooControls controls = spoo.AddComponent<SpooControls>();
    controls.runSound = spoo.AddComponent<AudioSource>();
    controls.jumSound = spoo.AddComponent<AudioSource>();
    controls.texture2Xjump = new Texture2D();
    controls.texture2XjumpSelected = new Texture2D();
    GameObject bullet = Make("bullet", "fire");
    bullet.AddComponent<Collider2D>();
    controls.bulletPrefab = bullet.AddComponent<Rigidbody2D>();
    controls.bulletPrefab.gravityScale = 0f;
    GameObject pause = Make("dlg_pause", "resume");
    pause.AddComponent<MenuScript>();
    controls.gamePausePrefab = pause.AddComponent<Rigidbody2D>();
    controls.gamePausePrefab.isKinematic = true;
    EngineHost.MakePrefab(bullet);
    EngineHost.MakePrefab(pause);

    PlayerController player = spoo.AddComponent<PlayerController>();
    player.guiLeft = Button("btn_left", 0);
    player.guiRight = Button("btn_right", 1);
    player.guiJump = Button("btn_jump", 2);
    player.guiShoot = Button("btn_shoot", 3);
    player.gui2Xjump = Button("btn_2x", 4);
  }

  public static GameObject Make(string name, string tag)
  {
    return new GameObject(name) { tag = tag };
  }

  static GameObject Pickup(string tag, float x)
  {
    GameObject pickup = Make(tag, tag);
    pickup.transform.position = new Vector3(x, 0f, 0f);
    pickup.AddComponent<Collider2D>();
    pickup.AddComponent<Animator>();
    return pickup;
  }

  static GUITexture Button(string name, int slot)
  {
    GUITexture button = Make(name, "Untagged").AddComponent<GUITexture>();
    button.pixelInset = new Rect(slot * 100f, 0f, 100f, 100f);
    return button;
  }

  // A finger goes down on the button for a frame and stays there.
  public static void Press(GUITexture button)
  {
    Finger(button, TouchPhase.Began);
    EngineHost.RunFrame();
    Finger(button, TouchPhase.Stationary);
  }

  // The finger on the button lifts for a frame.
  public static void Lift(GUITexture button)
  {
    Finger(button, TouchPhase.Ended);
    EngineHost.RunFrame();
    Input.touches = new Touch[0];
  }

  static void Finger(GUITexture button, TouchPhase phase)
  {
    Input.touches = new[] { new Touch { phase = phase, position = new Vector2(button.pixelInset.x + 1f, button.pixelInset.y + 1f) } };
  }

  // Two colliders meet: each object gets OnTriggerEnter2D with the other's collider.
  public static void Touch(GameObject a, GameObject b)
  {
    a.SendMessage("OnTriggerEnter2D", b.collider2D);
    b.SendMessage("OnTriggerEnter2D", a.collider2D);
  }
}
