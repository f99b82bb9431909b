/*
 * Smoke hazard that freezes the player object named spoo: on contact it sets freeze, which halts
 * PlayerController updates, sets pooStatus 10 and hands the body to physics gravity. UpdateFreeze
 * resets the status and undoes these changes.
 */
using UnityEngine;

public class Smokes : MonoBehaviour {

  private SpooControls spooControls;
  private Animator anim;
  private GameObject spoo;

	// Use this for initialization
	void Start () {
    spoo = GameObject.Find("spoo");
    spooControls = spoo.GetComponent<SpooControls>();
    anim = spoo.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
  
	}

  void DisableCollider()
  {
    gameObject.collider2D.enabled = false;
  }

  void EnableCollider()
  {
    gameObject.collider2D.enabled = true;
  }

  void OnTriggerEnter2D(Collider2D collider)
  {
    if (collider.gameObject.CompareTag("spoo") && !spooControls.freeze && !spooControls.dead)
    {
      spooControls.freeze = true;
      anim.SetInteger("pooStatus", 10);


      // Non-kinematic with gravity scale 1 and a fixed angle lets the player fall under physics
      // without rotating.
      spoo.rigidbody2D.isKinematic = false;
      spoo.rigidbody2D.gravityScale = 1;
      spoo.rigidbody2D.fixedAngle = true;
    }
  }

  public void UpdateFreeze()
  {
    anim.SetInteger("pooStatus", 0);
    if (anim.GetInteger("pooStatus") != 10)
    {
      spooControls.freeze = false;
      spoo.rigidbody2D.isKinematic = true;
      spoo.rigidbody2D.gravityScale = 0;
      spoo.rigidbody2D.fixedAngle = false;
    }
  }
}
