/*
 * Spins the projectile each frame; touching a spoo-tagged collider stops it and destroys it after
 * 0.5 seconds.
 */
using UnityEngine;

public class UrchinFire : MonoBehaviour {
	
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
		transform.Rotate(0,0,5);
	}

	void OnTriggerEnter2D(Collider2D collider) 
	{
		if(collider.gameObject.CompareTag("spoo"))
		{
			rigidbody2D.velocity = new Vector2(0,0);
			Destroy(gameObject, 0.5f);
		}
	}
}
