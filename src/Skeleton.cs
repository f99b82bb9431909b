/*
 * Moves an enemy either on a patrol that reverses at walls, or toward the object named spoo when
 * follow is set and it is within 10 units. In follow mode a wall sets jump, and the enemy is
 * pushed upward until it reaches height 1.5, then resumes chasing.
 */
using UnityEngine;

public class Skeleton : MonoBehaviour {

  public bool follow;
  public bool jump;
  private GameObject target;
  public float followSpeed = 0.8f;
  public float speed = 1.5f;

  // Use this for initialization
  void Start () {
    target = GameObject.Find("spoo");
  }
	
  void FixedUpdate()
  {
    if (follow)
    {
      // Beyond 10 units a following skeleton does not move.
      float distance = Vector3.Distance(transform.position, target.transform.position);
      if (distance < 10)
      {
        if (!jump)
        {
          Vector3 direction = target.transform.position - transform.position;
          // The step is proportional to distance: 5 units away at followSpeed 0.8 gives 4 units
          // per second, so it slows as it closes in.
          transform.Translate(direction * followSpeed * Time.deltaTime);
          // With the target's scale x at 1 or -1, these four checks reduce to: left of the target
          // gives scale -1, right of it gives scale 1, whichever way the target faces.
          if (transform.position.x < target.transform.position.x)
          {
            if (target.transform.localScale.x == 1)
            {
              transform.localScale = new Vector2(-target.transform.localScale.x, transform.localScale.y);
            }
          }
          if (transform.position.x < target.transform.position.x)
          {
            if (target.transform.localScale.x == -1)
            {
              transform.localScale = new Vector2(target.transform.localScale.x, transform.localScale.y);
            }
          }
          if (transform.position.x > target.transform.position.x)
          {
            if (target.transform.localScale.x == 1)
            {
              transform.localScale = new Vector2(target.transform.localScale.x, transform.localScale.y);
            }
          }
          if (transform.position.x > target.transform.position.x)
          {
            if (target.transform.localScale.x == -1)
            {
              transform.localScale = new Vector2(-target.transform.localScale.x, transform.localScale.y);
            }
          }
        }
        else
        {
          if (jump)
          {
            // Force is added on every fixed step while below y 1.5; reaching that height ends the
            // jump.
            if (transform.position.y < 1.5)
            {
              rigidbody2D.AddForce(new Vector2(1.0f, 50.0f));
            }
            else
            {
              jump = false;
            }
          }

        }
      }

    }
    else
    {
      // Patrol direction comes from the sign of scale x: 1 walks left, -1 walks right; the wall
      // trigger flips it.
      if (transform.localScale.x == 1)
      {
        transform.position += Vector3.left * speed * Time.deltaTime;
      }
      else if (transform.localScale.x == -1)
      {
        transform.position += Vector3.right * speed * Time.deltaTime;
      }
    }
  }

  void OnTriggerEnter2D(Collider2D collider)
  {
    if (collider.gameObject.CompareTag("wall"))
    {
      if (!follow)
      {
        transform.localScale = new Vector2(-transform.localScale.x, transform.localScale.y);
      }
      else
      {
        jump = true;
      }
    }
  }

  private void DestroySkeleton()
  {
    Destroy(gameObject);
  }

}
