// Stand-in for the outside 2D character controller, written from its callers: move() moves the
// transform, the floor is y = 0, and the trigger messages are raised as events.
using System;
using UnityEngine;

public class CharacterController2D : MonoBehaviour
{
  public event Action<RaycastHit2D> onControllerCollidedEvent;
  public event Action<Collider2D> onTriggerEnterEvent;
  public event Action<Collider2D> onTriggerExitEvent;

  public Vector3 velocity;
  public bool isGrounded;

  public void move(Vector3 deltaMovement)
  {
    Vector3 position = transform.position + deltaMovement;
    isGrounded = position.y <= 0f;
    if (isGrounded)
    {
      position.y = 0f;
    }
    Vector3 moved = position - transform.position;
    transform.position = position;
    if (Time.deltaTime > 0f)
    {
      velocity = moved / Time.deltaTime;
    }
    if (isGrounded && onControllerCollidedEvent != null)
    {
      onControllerCollidedEvent(new RaycastHit2D { normal = new Vector2(0f, 1f) });
    }
  }

  void OnTriggerEnter2D(Collider2D collider)
  {
    if (onTriggerEnterEvent != null) onTriggerEnterEvent(collider);
  }

  void OnTriggerExit2D(Collider2D collider)
  {
    if (onTriggerExitEvent != null) onTriggerExitEvent(collider);
  }
}
