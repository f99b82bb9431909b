/*
 * Drives each enemy script through a freshly started Level1, with spoo at x = 0. Enemy builds a
 * bare body that the scripts can move, and Hit or Scenes.Touch deliver trigger contacts through
 * SendMessage. Tests advance time with RunFrame, at the default 1/60 s or at larger steps when a
 * wait must be crossed. They then check positions, scales, Animator state hashes, and whether an
 * object still exists through its bool conversion. xUnit makes a new instance for every test, so
 * the constructor's reset runs before each one.
 */
using UnityEngine;
using Xunit;

// The enemies: Skeleton, SkeletonHealth, Mound, Urchin, UrchinFire, SpikeBall, Villain.
public class EnemyTests
{
  GameObject spoo;

  // Level1, started, with spoo at x = 0.
  public EnemyTests()
  {
    Scenes.Start("Level1");
    // Scenes.Start's last frame ends by loading Level1. This frame runs the new scripts' Start, so
    // spoo and the pickups are live before each test.
    EngineHost.RunFrame();
    spoo = GameObject.Find("spoo");
  }

  // A body without gravity (the stand-in has no floor for bodies) at (x, 0).
  static GameObject Enemy(string name, float x)
  {
    // The tag equals the name, so clones of a prefab made this way can be found with
    // FindGameObjectWithTag. A gravityScale of 0 keeps the host's gravity from pulling the body
    // down forever.
    GameObject enemy = Scenes.Make(name, name);
    enemy.transform.position = new Vector3(x, 0f, 0f);
    enemy.AddComponent<Collider2D>();
    enemy.AddComponent<Animator>();
    enemy.AddComponent<Rigidbody2D>().gravityScale = 0f;
    return enemy;
  }

  static void Hit(GameObject target, string tag)
  {
    GameObject thing = Scenes.Make(tag, tag);
    // Unlike Scenes.Touch, only the target is told of the contact, and the tagged object stays in
    // the scene afterwards.
    target.SendMessage("OnTriggerEnter2D", thing.AddComponent<Collider2D>());
  }

  static bool Played(GameObject o, string state)
  {
    // Animator.Play stores the hash it is given, so the state name is hashed the same way before
    // comparing.
    return o.GetComponent<Animator>().playedState == Animator.StringToHash(state);
  }

  [Fact]
  public void SkeletonPatrolsTurnsAtWallsAndChasesAndJumpsWhileFollowing()
  {
    GameObject skeleton = Enemy("skeleton", 5f);
    skeleton.AddComponent<Skeleton>();
    // Ten frames of 1/60 s. Starting from x = 5, the skeleton should have walked left.
    Scenes.Frames(10);
    Assert.True(skeleton.transform.position.x < 5f);
    Hit(skeleton, "wall");
    Assert.Equal(-1f, skeleton.transform.localScale.x);
    float x = skeleton.transform.position.x;
    Scenes.Frames(10);
    Assert.True(skeleton.transform.position.x > x);

    skeleton.GetComponent<Skeleton>().follow = true;
    x = skeleton.transform.position.x;
    EngineHost.RunFrame();
    // With follow set, the skeleton heads toward spoo at x = 0, which is to the left, and faces
    // with scale 1.
    Assert.True(skeleton.transform.position.x < x);
    Assert.Equal(1f, skeleton.transform.localScale.x);
    Hit(skeleton, "wall");
    Assert.True(skeleton.GetComponent<Skeleton>().jump);
    // One second of frames. With gravityScale 0 nothing brings it back down, so the height it
    // reached stays.
    Scenes.Frames(60);
    Assert.False(skeleton.GetComponent<Skeleton>().jump);
    Assert.True(skeleton.transform.position.y >= 1.5f);
  }

  [Fact]
  public void SkeletonHealthTakesThirtyAHitUntilItIsGone()
  {
    GameObject skeleton = Enemy("skeleton", 5f);
    GameObject bar = Scenes.Make("health_bar", "Untagged");
    // The bar sits two levels under the skeleton, inside a child named "health 1".
    bar.transform.parent = Scenes.Make("health 1", "Untagged").transform;
    bar.transform.parent.parent = skeleton.transform;
    SpriteRenderer renderer = bar.AddComponent<SpriteRenderer>();
    SkeletonHealth health = skeleton.AddComponent<SkeletonHealth>();
    // Starts SkeletonHealth so that its Start has run before the first hit.
    EngineHost.RunFrame();

    Hit(skeleton, "fire");
    Assert.Equal(70f, health.health);
    // After one hit, 70 of 100 health is left. The bar width 0.7 and colour (0.3, 0.7) both track
    // that share.
    Assert.Equal(0.7f, bar.transform.localScale.x, 3);
    Assert.Equal(0.3f, renderer.material.color.r, 3);
    Assert.Equal(0.7f, renderer.material.color.g, 3);
    for (int i = 0; i < 4; i++) Hit(skeleton, "fire");
    // Five hits of 30 take 100 down to -20. The status change only shows after the next frame.
    Assert.Equal(-20f, health.health);
    EngineHost.RunFrame();
    Assert.Equal(-1, skeleton.GetComponent<Animator>().GetInteger("status"));
  }

  [Fact]
  public void MoundSlidesAndReversesAtBounds()
  {
    GameObject mound = Enemy("mound", 5f);
    mound.transform.localScale = new Vector3(2f, 2f, 1f);
    mound.AddComponent<Mound>().isMove = true;
    Scenes.Frames(10);
    Assert.True(mound.transform.position.x < 5f);
    Hit(mound, "bound");
    float x = mound.transform.position.x;
    Scenes.Frames(10);
    Assert.True(mound.transform.position.x > x);
  }

  // The skeleton comes out 0.7 below after no wait, or 2 s with shoe speed.
  [Theory]
  [InlineData(false, 0)]
  [InlineData(true, 2)]
  public void MoundSpawnsItsSkeletonAfterItsWait(bool shoeSpeed, int wait)
  {
    SpooControls.shoeSpeed = shoeSpeed;
    GameObject prefab = EngineHost.MakePrefab(Enemy("skeleton", 0f));
    GameObject mound = Enemy("mound", 5f);
    mound.transform.position = new Vector3(5f, 1f, 0f);
    mound.AddComponent<Mound>().skeletonPrefab = prefab.rigidbody2D;
    EngineHost.RunFrame();

    Scenes.Touch(spoo, mound);
    Assert.False(mound.collider2D.enabled);
    // The loop runs wait * 4 - 1 quarter-second frames, stopping just short of the wait: none for
    // 0, or seven (1.75 s) for 2. The next two frames cross it.
    for (int i = 0; i < wait * 4 - 1; i++) EngineHost.RunFrame(0.25f);
    Assert.Null(GameObject.FindGameObjectWithTag("skeleton"));
    EngineHost.RunFrame(0.25f);
    EngineHost.RunFrame(0.25f);
    GameObject skeleton = GameObject.FindGameObjectWithTag("skeleton");
    Assert.Equal(5f, skeleton.transform.position.x, 3);
    // The skeleton appears at the mound's x = 5 and at y = 1 - 0.7 = 0.3. The mound itself has
    // been destroyed, so it reads as false.
    Assert.Equal(0.3f, skeleton.transform.position.y, 3);
    Assert.False(mound);
  }

  [Fact]
  public void UrchinWalksFiresArrowsWhileSpooIsNearAndChases()
  {
    GameObject arrowPrefab = EngineHost.MakePrefab(Enemy("arrow", 0f));
    arrowPrefab.AddComponent<UrchinFire>();
    GameObject urchin = Enemy("urchin", 5f);
    Urchin script = urchin.AddComponent<Urchin>();
    script.fireObject = arrowPrefab;
    script.firePosition = Scenes.Make("fire position", "Untagged");
    script.firePosition.transform.position = new Vector3(4.5f, 0.5f, 0f);
    // Seven half-second frames reach 3.5 s without an arrow. The eighth, at 4 s, brings one out at
    // the fire position's x = 4.5, moving left.
    for (int i = 0; i < 7; i++) EngineHost.RunFrame(0.5f);
    Assert.True(urchin.transform.position.x < 5f);
    Assert.True(Played(urchin, "urchin_walk"));
    Assert.Null(GameObject.FindGameObjectWithTag("arrow"));

    EngineHost.RunFrame(0.5f);
    GameObject arrow = GameObject.FindGameObjectWithTag("arrow");
    Assert.Equal(4.5f, arrow.transform.position.x, 3);
    Assert.True(arrow.rigidbody2D.velocity.x < 0f);
    Assert.True(script.fire);
    // 121 frames of 1/60 s is just over 2 s, by which time the arrow has been destroyed.
    Scenes.Frames(121);
    Assert.False(arrow);
    script.SetFire();
    Assert.False(script.fire);

    script.follow = true;
    float x = urchin.transform.position.x;
    // spoo is placed 3 units to the right, so a following urchin moves right and flips to scale
    // -1.
    spoo.transform.position = new Vector3(x + 3f, 0f, 0f);
    EngineHost.RunFrame();
    Assert.True(urchin.transform.position.x > x);
    Assert.Equal(-1f, urchin.transform.localScale.x);
  }

  [Fact]
  public void UrchinArrowSpinsAndStopsOnSpoo()
  {
    GameObject arrow = Enemy("arrow", 3f);
    arrow.rigidbody2D.velocity = new Vector2(-5f, 0f);
    arrow.AddComponent<UrchinFire>();
    Scenes.Frames(2);
    // Two frames leave the arrow turned to z = 10.
    Assert.Equal(10f, arrow.transform.eulerAngles.z);

    Scenes.Touch(spoo, arrow);
    Assert.Equal(0f, arrow.rigidbody2D.velocity.x);
    // The arrow is still there 29 frames after the touch and gone by 31, around half a second.
    Scenes.Frames(29);
    Assert.True(arrow);
    Scenes.Frames(2);
    Assert.False(arrow);
  }

  [Fact]
  public void SpikeBallRollsAndReversesAtWalls()
  {
    GameObject ball = Enemy("ball", 5f);
    ball.AddComponent<SpikeBall>();
    Scenes.Frames(10);
    Assert.True(ball.transform.position.x > 5f);
    // Ten frames turn the ball to z = -50 while it rolls right. After the wall it rolls left, and
    // ten more frames bring z back to 0.
    Assert.Equal(-50f, ball.transform.eulerAngles.z, 3);
    Hit(ball, "wall");
    float x = ball.transform.position.x;
    Scenes.Frames(10);
    Assert.True(ball.transform.position.x < x);
    Assert.Equal(0f, ball.transform.eulerAngles.z, 3);
  }

  [Fact]
  public void VillainTurnsIdlesTwoSecondsAndWalksBack()
  {
    GameObject villain = Enemy("villain", 5f);
    villain.AddComponent<Villain>();
    Scenes.Frames(10);
    Assert.True(villain.transform.position.x > 5f);
    Assert.True(Played(villain, "villain_green_walk"));

    Hit(villain, "bound");
    Assert.Equal(-1f, villain.transform.localScale.x);
    Assert.True(Played(villain, "villain_green_idle"));
    float x = villain.transform.position.x;
    // Nineteen frames of 0.1 s keep it idle at 1.9 s. The next ten frames at 1/60 s pass 2 s, and
    // it walks back to the left.
    for (int i = 0; i < 19; i++) EngineHost.RunFrame(0.1f);
    Assert.Equal(x, villain.transform.position.x);
    Scenes.Frames(10);
    Assert.True(villain.transform.position.x < x);
    Assert.True(Played(villain, "villain_green_walk"));
  }
}
