/*
 * Moves the villain sideways each physics step; on touching a wall or bound it flips its sprite,
 * idles for two seconds, then walks back the opposite way.
 */
using System.Collections;
using UnityEngine;

public class Villain : MonoBehaviour
{
    private Animator _animator;
    public float speed = 1.5f;
    public bool isMove = true;
    void Awake()
    {
        _animator = GetComponent<Animator>();
    }
    void Start()
    {
    }
    void FixedUpdate()
    {
        if (isMove) {
            transform.position += Vector3.right * speed * Time.deltaTime;
            _animator.Play(Animator.StringToHash("villain_green_walk"));
        }
    }
    
    /// <summary>
    /// Unity runs an IEnumerator trigger handler as a coroutine, so the wait pauses only this
    /// turnaround.
    /// </summary>
    private IEnumerator OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.CompareTag("wall") || collider.gameObject.CompareTag("bound")) {
            transform.localScale = new Vector2(-transform.localScale.x, transform.localScale.y);
            _animator.Play(Animator.StringToHash("villain_green_idle"));
            isMove = false;
            yield return new WaitForSeconds(2);
            // Turns 1.5 into -1.5, reversing direction once movement resumes.
            speed = -speed;
            isMove = true;
        }
    }
}
