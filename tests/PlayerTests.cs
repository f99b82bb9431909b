/*
 * Exercises spoo's running, jumping, shooting, pickups, death, pausing and smoke freeze by
 * pressing and lifting its GUITexture buttons, sending trigger and animation-event messages, and
 * running frames. xUnit builds a new instance for each test, and the constructor starts Level1 and
 * runs one frame, so every test begins with a freshly started level and its own cached components.
 * Results are read from spoo's transform, Rigidbody2D and Animator, the SpooControls counters and
 * texts, and PlayerPrefs.
 */
using UnityEngine;
using Xunit;

// The player: PlayerController, SpooControls, the pickups and the smoke.
public class PlayerTests
{
  /// <summary>
  /// spoo and its components, looked up after the first frame of each test.
  /// </summary>
  GameObject spoo;
  PlayerController player;
  SpooControls controls;
  Animator animator;

  // Level1, started.
  public PlayerTests()
  {
    Scenes.Start("Level1");
    EngineHost.RunFrame();
    spoo = GameObject.Find("spoo");
    player = spoo.GetComponent<PlayerController>();
    controls = spoo.GetComponent<SpooControls>();
    animator = spoo.GetComponent<Animator>();
  }

  /// <summary>
  /// Press then lift with no frame run between them, giving a single tap.
  /// </summary>
  static void Tap(GUITexture button)
  {
    Scenes.Press(button);
    Scenes.Lift(button);
  }

  bool Played(string state)
  {
    // True when the animator's last played state matches the given name, compared by its hash.
    return animator.playedState == Animator.StringToHash(state);
  }

  static GameObject Thing(string tag)
  {
    // Named and tagged alike, with a Collider2D so it can be passed as the other side of a trigger
    // message.
    GameObject thing = Scenes.Make(tag, tag);
    thing.AddComponent<Collider2D>();
    return thing;
  }

  [Fact]
  public void HoldingASideRunsThatWayAndLiftingStopsAndShowsTheBanner()
  {
    Scenes.Press(player.guiRight);
    Scenes.Frames(10);
    // After 10 frames of right, spoo is past x 0.3 and faces right with x scale 1; after 30 frames
    // of left it is below 0 with x scale -1.
    Assert.True(spoo.transform.position.x > 0.3f);
    Assert.Equal(1f, spoo.transform.localScale.x);
    Assert.True(Played("poo_run"));
    Scenes.Lift(player.guiRight);

    Scenes.Press(player.guiLeft);
    Scenes.Frames(30);
    Assert.True(spoo.transform.position.x < 0f);
    Assert.Equal(-1f, spoo.transform.localScale.x);
    Assert.True(Played("poo_run"));
    // Hidden first, so lifting the held side must be what shows the banner again.
    Scenes.Banner().Hide();
    Scenes.Lift(player.guiLeft);
    Assert.True(Played("poo_idle"));
    Assert.True(Scenes.Banner().IsShown);
    Scenes.Frames(30);
    float x = spoo.transform.position.x;
    Scenes.Frames(30);
    // The same x to two decimals, 30 frames apart, shows spoo has stopped.
    Assert.Equal(x, spoo.transform.position.x, 2);
  }

  [Fact]
  public void JumpWhileRunningHidesTheBannerAndRisesAboutJumpHeight()
  {
    Scenes.Press(player.guiRight);
    Scenes.Press(player.guiJump);
    Assert.False(Scenes.Banner().IsShown);
    Assert.True(Played("poo_jump"));
    Scenes.Lift(player.guiJump);
    float top = 0f;
    for (int i = 0; i < 60; i++)
    {
      EngineHost.RunFrame();
      top = System.Math.Max(top, spoo.transform.position.y);
    }
    // The peak over 60 frames must be near the default jumpHeight of 2, and spoo must be back at y
    // 0 by the end.
    Assert.InRange(top, 1.8f, 2.2f);
    Assert.Equal(0f, spoo.transform.position.y);
  }

  [Fact]
  public void TwoXButtonTogglesJumpHeightAndAJumpAtFourSpendsACharge()
  {
    // With one charge, taps toggle jumpHeight 2 to 4 to 2 to 4 with matching textures; then a jump
    // at 4 spends the charge, shows 0 and drops back to 2.
    controls.jump2Xs = 1;
    Tap(player.gui2Xjump);
    Assert.Equal(4f, player.jumpHeight);
    Assert.Same(controls.texture2XjumpSelected, player.gui2Xjump.texture);
    Tap(player.gui2Xjump);
    Assert.Equal(2f, player.jumpHeight);
    Assert.Same(controls.texture2Xjump, player.gui2Xjump.texture);
    Tap(player.gui2Xjump);

    Tap(player.guiJump);
    Assert.Equal(0, controls.jump2Xs);
    Assert.Equal("0", controls.jump2XText.text);
    Assert.Equal(2f, player.jumpHeight);
  }

  [Fact]
  public void TwoXButtonDoesNothingWithoutCharges()
  {
    // With no charges set, the tap leaves the height at 2 and jum2X false.
    Tap(player.gui2Xjump);
    Assert.Equal(2f, player.jumpHeight);
    Assert.False(controls.jum2X);
  }

  [Fact]
  public void ShootSpawnsABulletAheadThatIsRemovedAfterASecond()
  {
    Tap(player.guiShoot);
    Assert.True(Played("poo_fire"));
    // Fire spawns the bullet after the tap; it appears 1 unit ahead in the facing direction, and
    // each shot lowers bullets and fireText by one, first to 6 and then to 5.
    spoo.SendMessage("Fire");
    GameObject bullet = GameObject.FindGameObjectWithTag("fire");
    Assert.Equal(1f, bullet.transform.position.x - spoo.transform.position.x, 3);
    Assert.True(bullet.rigidbody2D.velocity.x > 0f);
    Assert.Equal(6, controls.bullets);
    Assert.Equal("6", controls.fireText.text);
    Scenes.Frames(61);
    Assert.False(bullet);

    // Tapping left turns spoo, so the second bullet spawns at -1 and moves left.
    Tap(player.guiLeft);
    Tap(player.guiShoot);
    spoo.SendMessage("Fire");
    bullet = GameObject.FindGameObjectWithTag("fire");
    Assert.Equal(-1f, bullet.transform.position.x - spoo.transform.position.x, 3);
    Assert.True(bullet.rigidbody2D.velocity.x < 0f);
    Assert.Equal(5, controls.bullets);

    // With no bullets left a tap starts nothing and spoo goes back to idle.
    controls.bullets = 0;
    Tap(player.guiShoot);
    Assert.True(Played("poo_idle"));
  }

  // Each pickup counts only spoo's touch, raises its count and is removed by its animation event.
  [Theory]
  [InlineData("gold", "DestroyGold", "txt_gold", "1")]
  [InlineData("star", "DestroyStar", "txt_star", "1")]
  [InlineData("jump2x", "DestroyJump2X", "jump2XText", "1")]
  [InlineData("shoeSpeed", "DestroyShoeSpeed", "shoeSpeedText", "1")]
  [InlineData("fire1", "DestroyFire", "fireText", "8")]
  public void PickupsRaiseTheirCountAndGoAway(string tag, string destroyEvent, string text, string count)
  {
    GameObject pickup = GameObject.Find(tag);
    Animator pickupAnimator = pickup.GetComponent<Animator>();
    // A wall touch must leave status 0; only spoo's touch sets -1 and updates the HUD.
    pickup.SendMessage("OnTriggerEnter2D", Thing("wall").collider2D);
    Assert.Equal(0, pickupAnimator.GetInteger("status"));

    Scenes.Touch(spoo, pickup);
    Assert.Equal(-1, pickupAnimator.GetInteger("status"));
    GameObject hud = GameObject.Find(text);
    // Some counters use UI.Text and others GUIText, so whichever is present is read; fire1 shows 8
    // rather than 1.
    Assert.Equal(count, hud.GetComponent<UnityEngine.UI.Text>() ? hud.GetComponent<UnityEngine.UI.Text>().text : hud.GetComponent<GUIText>().text);
    // Only shoeSpeed keeps its collider enabled after pickup.
    Assert.Equal(tag != "shoeSpeed", pickup.collider2D.enabled);
    pickup.SendMessage(destroyEvent);
    EngineHost.RunFrame();
    Assert.False(pickup);
  }

  // Skeletons, traps and spikes kill with the faint status; the bottom bound kills too.
  [Theory]
  [InlineData("spikes", -1)]
  [InlineData("bottomBound", 0)]
  public void DeathStopsInputAndShowsTheGameOverDialog(string tag, int pooStatus)
  {
    Animator dialog = GameObject.Find("dlg_game_over").GetComponent<Animator>();
    // Disabled first, so the death itself must enable the dialog and set status 1.
    dialog.enabled = false;
    spoo.SendMessage("OnTriggerEnter2D", Thing(tag).collider2D);
    Assert.True(controls.dead);
    Assert.True(Played("poo_faint"));
    // spikes sets pooStatus to -1, while bottomBound leaves it at 0.
    Assert.Equal(pooStatus, animator.GetInteger("pooStatus"));

    Scenes.Press(player.guiRight);
    Scenes.Frames(10);
    // Once spoo is dead, holding right is ignored: x stays 0 while spoo falls below 0.
    Assert.Equal(0f, spoo.transform.position.x);
    Assert.True(spoo.transform.position.y < 0f);
    Assert.True(dialog.enabled);
    Assert.Equal(1, dialog.GetInteger("status"));
  }

  [Fact]
  public void DeathInALevelWithoutAGameOverDialogStillLetsSpooFall()
  {
    Scenes.Start("Level1");
    // The dialog is deactivated before the first frame, and a death must still let spoo fall.
    GameObject.Find("dlg_game_over").SetActive(false);
    EngineHost.RunFrame();
    spoo = GameObject.Find("spoo");
    spoo.SendMessage("OnTriggerEnter2D", Thing("spikes").collider2D);
    Scenes.Frames(10);
    Assert.True(spoo.transform.position.y < 0f);
  }

  [Fact]
  public void WinningSavesTheNextLevelAndCountsAndLoadsLevelClear()
  {
    Scenes.Start("Level19");
    // One gold and one star win Level19; next_level becomes Level20, which is appended after
    // Level1 with a comma, and both counts are saved as the string 1.
    PlayerPrefs.SetString("level_unlock", "Level1");
    EngineHost.RunFrame();
    spoo = GameObject.Find("spoo");
    Scenes.Touch(spoo, GameObject.Find("gold"));
    Scenes.Touch(spoo, GameObject.Find("star"));
    GameObject.Find("gold").SendMessage("DestroyGold");
    GameObject.Find("star").SendMessage("DestroyStar");
    Scenes.Frames(2);
    Assert.Equal("LevelClear", Application.loadedLevelName);
    Assert.Equal("Level20", PlayerPrefs.GetString("next_level"));
    Assert.Equal("Level1,Level20", PlayerPrefs.GetString("level_unlock"));
    Assert.Equal("1", PlayerPrefs.GetString("stars"));
    Assert.Equal("1", PlayerPrefs.GetString("golds"));
  }

  [Fact]
  public void HomeKeyPausesWithOneDialog()
  {
    Input.keysHeld.Add(KeyCode.Home);
    // Holding Home for three frames pauses time and must leave exactly one resume object, not one
    // per frame.
    Scenes.Frames(3);
    Assert.Equal(0f, Time.timeScale);
    Assert.Single(GameObject.FindGameObjectsWithTag("resume"));
  }

  [Fact]
  public void SmokeFreezesSpooUntilUpdateFreeze()
  {
    GameObject smoke = Thing("smoke");
    Smokes smokes = smoke.AddComponent<Smokes>();
    EngineHost.RunFrame();
    // spoo's touch freezes it with pooStatus 10, gravity on and rotation fixed, and holding right
    // no longer moves it.
    smoke.SendMessage("OnTriggerEnter2D", spoo.collider2D);
    Assert.True(controls.freeze);
    Assert.Equal(10, animator.GetInteger("pooStatus"));
    Assert.False(spoo.rigidbody2D.isKinematic);
    Assert.Equal(1f, spoo.rigidbody2D.gravityScale);
    Assert.True(spoo.rigidbody2D.fixedAngle);
    Scenes.Press(player.guiRight);
    Scenes.Frames(10);
    Assert.Equal(0f, spoo.transform.position.x);

    // UpdateFreeze ends the freeze and sets the body back to kinematic, with no gravity and free
    // rotation.
    smokes.UpdateFreeze();
    Assert.False(controls.freeze);
    Assert.True(spoo.rigidbody2D.isKinematic);
    Assert.Equal(0f, spoo.rigidbody2D.gravityScale);
    Assert.False(spoo.rigidbody2D.fixedAngle);
    smoke.SendMessage("DisableCollider");
    Assert.False(smoke.collider2D.enabled);
    smoke.SendMessage("EnableCollider");
    Assert.True(smoke.collider2D.enabled);
  }

  [Fact]
  public void SmokeDoesNotFreezeAgainWhileFrozenOrDead()
  {
    GameObject smoke = Thing("smoke");
    smoke.AddComponent<Smokes>();
    EngineHost.RunFrame();
    // While spoo is already frozen the touch leaves pooStatus at 0, and while it is dead the touch
    // does not set freeze.
    controls.freeze = true;
    smoke.SendMessage("OnTriggerEnter2D", spoo.collider2D);
    Assert.Equal(0, animator.GetInteger("pooStatus"));
    controls.freeze = false;
    controls.dead = true;
    smoke.SendMessage("OnTriggerEnter2D", spoo.collider2D);
    Assert.False(controls.freeze);
  }
}
