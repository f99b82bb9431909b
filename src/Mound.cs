/*
 * Moves an enemy mound sideways and flips its direction at bounds or walls; touching "spoo" turns
 * it into a skeleton.
 */
using UnityEngine;
using System.Collections;

public class Mound : MonoBehaviour {
	public Rigidbody2D skeletonPrefab;
	
	private Animator animator;

	private SpooControls spooControl;
	
	public float speed=1.5f;

	public bool isMove;
	
	void Start () {
		this.animator=GetComponent<Animator>();
	}

	void FixedUpdate(){
		if(isMove){
			// Direction comes from the sign of the scale: at 2 and speed 1.5 it moves left 1.5
			// units per second, and any other scale leaves it still.
			if(transform.localScale.x==2){
				transform.position += Vector3.left * speed * Time.deltaTime;
			}else if(transform.localScale.x==-2){
				transform.position += Vector3.right * speed * Time.deltaTime;
			}
		}
	}

	IEnumerator OnTriggerEnter2D(Collider2D collider){
		if(collider.gameObject.CompareTag("spoo")){
			int wait=0;
			// With the shoe-speed flag set, the change waits 2 seconds instead of happening right
			// away.
			if(SpooControls.shoeSpeed){
				wait=2;
			}
			// The collider is turned off before the wait, so no second trigger can run while the
			// coroutine is pending.
			this.gameObject.collider2D.enabled=false;
			yield return new WaitForSeconds(wait);
			animator.SetInteger("status",1);		
			// The skeleton is spawned 0.7 units below the mound's position, and then the mound is
			// destroyed.
			Instantiate(skeletonPrefab,new Vector2(transform.position.x,transform.position.y-0.7f),Quaternion.identity);
			Destroy(gameObject);	
		}
		if(collider.gameObject.CompareTag("bound")||collider.gameObject.CompareTag("wall")){
			// Negating speed reverses the movement: at scale 2, a speed of -1.5 moves it right.
			speed=-speed;
		}
	}
}
