/*
 * Sets the animator's status to -1 when an object tagged "spoo" enters this trigger, and
 * DestroyGold removes the whole object.
 */
using UnityEngine;

public class Gold : MonoBehaviour {

	private Animator animator;
	
	void Start () {
		this.animator=GetComponent<Animator>();
	}

	void FixedUpdate(){
	}

	void OnTriggerEnter2D(Collider2D collider){
		if(collider.gameObject.CompareTag("spoo")){
			animator.SetInteger("status",-1);					
		}
	}

	void DestroyGold(){
		Destroy(gameObject);
	}
}
