/*
 * Drives the player character from on-screen touch buttons: each frame Update turns touches into
 * direction, jump, shoot and double-jump flags, then builds a velocity from them, gravity and
 * damping and hands it to CharacterController2D.move. Shared game state lives in SpooControls,
 * which this class reads for the dead, win and freeze guards and updates for jump and bullet
 * counts, button textures and labels. Trigger events from the controller are routed by tag to
 * SpooControls pickup and damage handlers. Standing idle shows the banner ad and jumping hides it.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class PlayerController : MonoBehaviour
{
  /// <summary>
  /// Held-direction flags set by touches in the Began or Stationary phase; they stay set across
  /// frames until any touch ends or is cancelled.
  /// </summary>
  private bool _up;
  private bool _left;
  private bool _right;
  private bool fly;
  /// <summary>
  /// Set by a new touch on the shoot button while bullets remain; only Fire clears it.
  /// </summary>
  private bool fire;

  public GUITexture guiLeft;
  public GUITexture guiRight;
  public GUITexture guiJump;
  public GUITexture guiShoot;
  public GUITexture gui2Xjump;
  public GUITexture guiShoeSpeed;

  public float gravity = -25f;
  public float runSpeed = 4f;
  public float groundDamping = 20f;
  public float inAirDamping = 5f;
  public float jumpHeight = 2f;

  [HideInInspector]
  private float normalizedHorizontalSpeed = 0;

  private CharacterController2D _controller;
  private Animator _animator;
  private RaycastHit2D _lastControllerColliderHit;
  private Vector3 _velocity;
  private SpooControls spooControls;

  void Awake()
  {
    // Components are cached and controller events subscribed here, so trigger hits reach
    // onTriggerEnterEvent from the first frame.
    spooControls = GetComponent<SpooControls>();
    _animator = GetComponent<Animator>();
    _controller = GetComponent<CharacterController2D>();

    // listen to some events for illustration purposes
    _controller.onControllerCollidedEvent += onControllerCollider;
    _controller.onTriggerEnterEvent += onTriggerEnterEvent;
    _controller.onTriggerExitEvent += onTriggerExitEvent;
  }

  #region Event Listeners

  void onControllerCollider(RaycastHit2D hit)
  {
    // bail out on plain old ground hits cause they arent very interesting
    if (hit.normal.y == 1f)
    {
      return;
    }
  }

  /// <summary>
  /// Tags are tested independently, not as else-if, so each matching tag runs its own branch;
  /// bottomBound sets dead directly instead of going through a SpooControls handler.
  /// </summary>
  void onTriggerEnterEvent(Collider2D collider)
  {
    Debug.Log("onTriggerEnterEvent: " + collider.gameObject.name);
    if (collider.gameObject.CompareTag("gold"))
    {
      spooControls.CollectGold(collider);
    }

    if (collider.gameObject.CompareTag("star"))
    {
      spooControls.CollectStar(collider);
    }

    if (collider.gameObject.CompareTag("skeleton") || collider.gameObject.CompareTag("trap") || collider.gameObject.CompareTag("spikes"))
    {
      spooControls.HitSkeleton(collider);
      _animator.Play(Animator.StringToHash("poo_faint"));
    }

    if (collider.gameObject.CompareTag("jump2x"))
    {
      spooControls.HitJump2x(collider);
    }

    if (collider.gameObject.CompareTag("shoeSpeed"))
    {
      spooControls.HitShoeSpeed(collider);
    }

    if (collider.gameObject.CompareTag("fire1"))
    {
      spooControls.HitFire1(collider);
    }
    
    if (collider.gameObject.CompareTag("bottomBound"))
    {
      spooControls.dead = true;
      _animator.Play(Animator.StringToHash("poo_faint"));
    }
  }

  void onTriggerExitEvent(Collider2D col)
  {
    Debug.Log("onTriggerExitEvent: " + col.gameObject.name);
  }

  #endregion

  // the Update loop contains a very simple example of moving the character around and controlling the animation
  void Update()
  {
    // While dead, won or frozen, this script reads no input and applies no movement, gravity or
    // sound changes.
    if (!spooControls.dead && !spooControls.win && !spooControls.freeze)
    {
      if (Input.touchCount > 0)
      {
        foreach (Touch touch in Input.touches)
        {
          // Began and Stationary both set direction flags, so a held finger refreshes them every
          // frame, including _up, which then jumps again on each landing.
          if (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Began)
          {
            if (guiLeft.HitTest(touch.position, Camera.main))
            {
              _left = true;
            }
            if (guiRight.HitTest(touch.position, Camera.main))
            {
              _right = true;
            }
            if (guiJump.HitTest(touch.position, Camera.main))
            {
              _up = true;
            }
            // Shoot and the double-jump toggle react only on Began, so a finger held on them does
            // not retrigger every frame.
            if (touch.phase == TouchPhase.Began && guiShoot.HitTest(touch.position, Camera.main) && spooControls.bullets > 0)
            {
              fire = true;

            }
            if (touch.phase == TouchPhase.Began && gui2Xjump.HitTest(touch.position, Camera.main) && spooControls.jump2Xs > 0)
            {
              // Toggles double jump: selected means jumpHeight 4, deselected restores 2.
              if (spooControls.jum2X)
              {
                gui2Xjump.texture = spooControls.texture2Xjump;
                jumpHeight = 2f;
                spooControls.jum2X = false;
              }
              else
              {
                gui2Xjump.texture = spooControls.texture2XjumpSelected;
                jumpHeight = 4f;
                spooControls.jum2X = true;
              }
            }
          }
          // Lifting any one finger, or the system cancelling it, clears all three direction flags,
          // even if another finger still holds a button.
          if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
          {
            _up = _left = _right = false;
          }
        }
      }

      _velocity = _controller.velocity;

      if (_controller.isGrounded)
      {
        // Clearing vertical speed on the ground keeps gravity from building up between frames.
        _velocity.y = 0;
      }

      if (_right)
      {
        normalizedHorizontalSpeed = 1;
        // The sprite is flipped by negating scale x; left is checked after right, so with both
        // held left wins for speed and facing.
        if (transform.localScale.x < 0f)
        {
          transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
        }
        if (_controller.isGrounded && !spooControls.jum2X)
        {
          _animator.Play(Animator.StringToHash("poo_run"));
        }
      }

      if (_left)
      {
        normalizedHorizontalSpeed = -1;
        if (transform.localScale.x > 0f)
        {
          transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
        }
        if (_controller.isGrounded && !spooControls.jum2X)
        {
          _animator.Play(Animator.StringToHash("poo_run"));
        }
      }

      // jump
      if (_controller.isGrounded && _up)
      {
        HideBanner();

        // A charge is spent only when the jump actually uses height 4.
        if (jumpHeight == 4f && spooControls.jump2Xs > 0)
        {
          spooControls.jump2Xs--;
          spooControls.jump2XText.text = spooControls.jump2Xs + "";
        }
        // Launch speed for the chosen apex height is v = sqrt(2*h*-g): with h 2 and gravity -25
        // that is sqrt(100) = 10; with h 4 it is about 14.1.
        _velocity.y = Mathf.Sqrt(2f * jumpHeight * -gravity);
        if (!spooControls.jum2X)
        {
          _animator.Play(Animator.StringToHash("poo_jump"));
        }
        _up = false;
        // Every jump ends the double-jump selection, so it must be armed again for the next one.
        gui2Xjump.texture = spooControls.texture2Xjump;
        jumpHeight = 2f;
        spooControls.jum2X = false;
      }

      // Played after the run animation, so it takes over for this frame while double jump is
      // armed.
      if (spooControls.jum2X)
      {
        _animator.Play(Animator.StringToHash("poo_spring"));
      }

      if (fire && spooControls.bullets > 0)
      {
        _animator.Play(Animator.StringToHash("poo_fire"));
      }

      // Idle also shows the banner every frame; the jump branch hides it again.
      if (!_left && !_right && !_up)
      {
        normalizedHorizontalSpeed = 0;
        if (_controller.isGrounded && !spooControls.jum2X && !fire)
        {
          _animator.Play(Animator.StringToHash("poo_idle"));
        }
        ShowBanner();
      }

      // apply horizontal speed smoothing it. dont really do this with Lerp. Use SmoothDamp or something that provides more control
      var smoothedMovementFactor = _controller.isGrounded ? groundDamping : inAirDamping; // how fast do we change direction?
      // The lerp factor is deltaTime times damping: at 0.016 s on the ground it is 0.32, so from
      // rest speed reaches 1.28 of the 4 target in one frame, while in the air (damping 5) the
      // factor is only 0.08.
      _velocity.x = Mathf.Lerp(_velocity.x, normalizedHorizontalSpeed * runSpeed, Time.deltaTime * smoothedMovementFactor);

      // apply gravity before moving
      _velocity.y += gravity * Time.deltaTime;

      _controller.move(_velocity * Time.deltaTime);

      // With no charges left the button reverts to its unselected texture.
      if (spooControls.jump2Xs == 0 && gui2Xjump != null)
      {
        gui2Xjump.texture = spooControls.texture2Xjump;
      }
      AdjustRunAndJumpSound();
    }
  }

  /// <summary>
  /// Spawns a bullet one unit ahead on the side given by scale x of exactly 1 or -1, pushes it with
  /// a force of 1000 and destroys it after one second, then clears fire and takes one off the
  /// bullet count and its label.
  /// </summary>
  private void Fire()
  {
    AudioSource.PlayClipAtPoint(spooControls.explosionSound, transform.position);

    Rigidbody2D bulletInstance = null;
    if (transform.localScale.x == 1)
    {
      bulletInstance = Instantiate(spooControls.bulletPrefab, new Vector2(transform.position.x + 1f, transform.position.y), Quaternion.identity) as Rigidbody2D;
      bulletInstance.rigidbody2D.AddForce(Vector2.right * 1000);
    }
    else if (transform.localScale.x == -1)
    {
      bulletInstance = Instantiate(spooControls.bulletPrefab, new Vector2(transform.position.x - 1f, transform.position.y), Quaternion.identity) as Rigidbody2D;
      bulletInstance.rigidbody2D.AddForce(-Vector2.right * 1000);
    }
    if (bulletInstance != null && bulletInstance.gameObject != null)
    {
      Destroy(bulletInstance.gameObject, 1f);
    }
    fire = false;
    spooControls.bullets--;
    spooControls.fireText.text = spooControls.bullets + "";
  }

  private void AdjustRunAndJumpSound()
  {
    // The looping sources are switched on or off instead of played: run while moving, jump while
    // airborne, both off when dead.
    spooControls.runSound.enabled = !spooControls.dead && (_left || _right);
    spooControls.jumSound.enabled = !spooControls.dead && !_controller.isGrounded;
  }

  public void HideBanner()
  {
    // An object named AdvertisingObject with an Advertising component must exist; it is looked up
    // by name on every call.
    GameObject go = GameObject.Find("AdvertisingObject");
    Advertising advertising = go.GetComponent<Advertising>();
    advertising.bannerView.Hide();
  }

  public void ShowBanner()
  {
    GameObject go = GameObject.Find("AdvertisingObject");
    Advertising advertising = go.GetComponent<Advertising>();
    advertising.bannerView.Show();
  }
}
