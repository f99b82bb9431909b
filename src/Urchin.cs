/*
 * Drives an enemy that either patrols sideways or, when follow is set, chases the object named
 * spoo, and fires a projectile at it on a timer. Start caches the animator and target and primes
 * the countdown. Update fires when the countdown ends with the target within 10 units. It then
 * moves the urchin, with wall triggers reversing the patrol or starting a jump. Facing is read
 * from localScale.x being exactly 1 (moving left) or -1 (moving right).
 */
using UnityEngine;

public class Urchin : MonoBehaviour {

	private Animator _animator;
	/// <summary>
	/// Multiplies the whole offset to the target, so the chase speeds up with distance: 4 units
	/// away at 0.8 gives 3.2 units per second.
	/// </summary>
	public float followSpeed = 0.8f;
	public float speed = 1.5f;
	public float fireTime1 = 4f;
	public bool follow = false;
	public bool jump = false;
	
	//fire
	public bool fire = false;
	private GameObject target;
	public GameObject fireObject;
	public GameObject firePosition;
	float fireTimer;
	
	void Start () 
	{
		_animator = GetComponent<Animator>();
		fireTimer = fireTime1;
		target = GameObject.Find("spoo");
	}
	
	void Update () 
	{
		if(!fire)
		{
			_animator.Play( Animator.StringToHash("urchin_walk"));
		}
		
		float dist = Vector3.Distance(transform.position, target.transform.position);
		fireTimer -= Time.deltaTime;
		// Out of range the timer keeps running below zero, so the shot comes on the first frame
		// the target is within 10 units.
		if(fireTimer <= 0 && dist<10)
		{
			fire = true;
			Fire();
			fireTimer = fireTime1;
		}
		
		if(follow)
		{
			if(dist<10)
			{
				if(!jump)
				{
					Vector3 dir = target.transform.position - transform.position;
					transform.Translate(dir * followSpeed * Time.deltaTime);
					
					// Taken together, these checks set scale.x to -1 when the urchin is left of
					// the target and to 1 when right, provided the target's scale.x is exactly 1
					// or -1.
					if(transform.position.x < target.transform.position.x)
					{
						if(target.transform.localScale.x == 1)
						{
							transform.localScale = new Vector2(-target.transform.localScale.x, transform.localScale.y);
						}
					}
					if(transform.position.x < target.transform.position.x)
					{
						if(target.transform.localScale.x == -1)
						{
							transform.localScale = new Vector2(target.transform.localScale.x, transform.localScale.y);
						}
					}
					if(transform.position.x > target.transform.position.x)
					{
						if(target.transform.localScale.x == 1)
						{
							transform.localScale = new Vector2(target.transform.localScale.x, transform.localScale.y);
						}
					}
					if(transform.position.x > target.transform.position.x)
					{
						if(target.transform.localScale.x == -1)
						{
							transform.localScale = new Vector2(-target.transform.localScale.x, transform.localScale.y);
						}
					}
				}
				else
				{
					if(jump)
					{
						if(transform.position.y < 1.5)
						{
							rigidbody2D.AddForce(new Vector2(1,50));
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
			if(transform.localScale.x == 1)
			{
				transform.position += Vector3.left * speed * Time.deltaTime;
			}
			else 
			if(transform.localScale.x == -1)
			{
				transform.position += Vector3.right * speed * Time.deltaTime;
			}
		}
	}

	void OnTriggerEnter2D(Collider2D collider) 
	{

		if(collider.gameObject.CompareTag("wall"))
		{
			if(!follow)
			{
				// Flipping the scale sign reverses the patrol direction chosen in Update.
				transform.localScale = new Vector2(-transform.localScale.x, transform.localScale.y);
			}
			else
			{
				jump = true;
			}
		}
	}
	
	private void Fire()
	{

		_animator.Play( Animator.StringToHash("urchin_fire"));
		Vector3 fPos = firePosition.transform.position;
		fPos.z = 0;
		GameObject arrow = (GameObject)Instantiate(fireObject, fPos, Quaternion.identity);
		
		if(transform.localScale.x == 1)
		{
			arrow.rigidbody2D.AddForce(-Vector2.right * 400 * 1.5f);
		}
		else
		{
			arrow.rigidbody2D.AddForce(Vector2.right * 400 * 1.5f);
		}
		
		if(arrow != null)
		{
			Destroy(arrow,2f);
		}
	}
	
	public void SetFire()
	{
		fire = !fire;
	}
	
	private void DestroySkeleton()
	{
		Destroy( gameObject);
	}
}
