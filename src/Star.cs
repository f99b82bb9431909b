/*
 * Star pickup: when the object tagged spoo touches it, its animator status becomes -1, and
 * DestroyStar removes the object.
 */
using UnityEngine;

public class Star : MonoBehaviour
{

  private Animator animator;


  // Use this for initialization
  void Start()
  {
    animator = GetComponent<Animator>();
  }


  void FixedUpdate()
  {

  }

  void OnTriggerEnter2D(Collider2D collider)
  {
    if (collider.gameObject.CompareTag("spoo"))
    {
      animator.SetInteger("status", -1);
    }
  }

  private void DestroyStar()
  {
    Destroy(gameObject);
  }
}
