/*
 * Moves a hazard horizontally by speed per second while spinning rotation degrees each fixed step;
 * touching a wall or bound negates both, so the spin follows the travel direction.
 */
using UnityEngine;

public class SpikeBall : MonoBehaviour
{

  public float speed = 1.5f;
  public float rotation = -5f;

  // Use this for initialization
  void Start()
  {

  }

  void FixedUpdate()
  {
    transform.position += Vector3.right * speed * Time.deltaTime;
    transform.Rotate(0, 0, rotation);
  }

  void OnTriggerEnter2D(Collider2D collider)
  {
    if (collider.gameObject.CompareTag("wall") || collider.gameObject.CompareTag("bound"))
    {
      speed = -speed;
      rotation = -rotation;
    }
  }
}
