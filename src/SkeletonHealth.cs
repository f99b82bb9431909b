/*
 * Tracks enemy health, subtracts damageAmount for each fire-tagged trigger while health is above
 * zero, and redraws a child health bar; Update sets animator status -1 once health reaches zero or
 * below.
 */
using UnityEngine;

public class SkeletonHealth : MonoBehaviour {

  public float health = 100f;
  public float damageAmount = 30f;
  private SpriteRenderer healthBar;
  private Vector3 healthScale;
  private Animator anim;

  void Update(){
    if (health <= 0){
      anim.SetInteger("status", -1);
    }
  }
  // Use this for initialization
  void Start () {
    healthBar = transform.FindChild("health 1").FindChild("health_bar").GetComponent<SpriteRenderer>();
    healthScale = healthBar.transform.localScale;
    anim = gameObject.GetComponent<Animator>();
  }
	
	void OnTriggerEnter2D (Collider2D col) {
    if (col.gameObject.tag == "fire" && health > 0)
    {
      TakeDamage(healthBar.transform);
    }
	}

  void TakeDamage(Transform enemy) {
    // With 100 health and 30 damage, hits leave 70, 40, 10, then -20; at 40 the bar is 0.4 of its
    // width and 60 percent of the way from green to red.
    health -= damageAmount;
    UpdateHealthBar();
  }

  public void UpdateHealthBar(){
    healthBar.material.color = Color.Lerp(Color.green, Color.red, 1 - health * 0.01f);
    healthBar.transform.localScale = new Vector3(healthScale.x * Mathf.Max(health, 0f) * 0.01f, 1, 1);
  }
}
