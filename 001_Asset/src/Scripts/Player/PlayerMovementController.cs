/*
 * Moves a player from key input on each physics step. Each held key adds a unit vector, and the
 * sum is normalized so diagonals are no faster. The result times currentSpeed is added to the
 * velocity, which is then damped. Other scripts change currentSpeed to slow or restore the player.
 */
using System;
using UnityEngine;

public class PlayerMovementController : MonoBehaviour
{
    [SerializeField] public float maxSpeed;
    public float currentSpeed;

    [SerializeField] private KeyCode upKey, downKey, leftKey, righKey;

    private Rigidbody2D rigidBody;   
    private Collider2D gameObjectCollider; 
    private Animator animator;
    [SerializeField] private SpriteRenderer spriteRenderer;
    [SerializeField] private GameObject attackObject;

    private void Awake()
    {
        currentSpeed = maxSpeed;
        rigidBody = gameObject.GetComponent<Rigidbody2D>();
        gameObjectCollider = gameObject.GetComponent<CircleCollider2D>();
        animator = gameObject.GetComponentInChildren<Animator>();
    }
    
    private void FixedUpdate()
    {
        animator.SetBool("isMoving", false);
        Vector2 direction = new Vector2(0, 0);

        if (Input.GetKey(upKey))
        {
            direction += new Vector2(0, 1);
        }
            
        if (Input.GetKey(downKey))
        {
            direction += new Vector2(0, -1);
        }
            
        // With left and right both held, the direction cancels but moveX ends at 1, because the
        // right check runs last.
        if (Input.GetKey(leftKey))
        {
            direction += new Vector2(-1, 0);
            animator.SetFloat("moveX", 0);
        }

        if (Input.GetKey(righKey))
        {
            direction += new Vector2(1, 0);
            animator.SetFloat("moveX", 1);
        }

        if (direction.magnitude != 0)
        {
            animator.SetBool("isMoving", true);
            direction.Normalize();
            rigidBody.velocity  += direction * currentSpeed;
        }
        // With steady input the velocity settles where v = (v + s) × 0.85, so v ≈ 5.67 ×
        // currentSpeed, e.g. currentSpeed 1 gives about 5.67. With no input it decays toward zero.
        rigidBody.velocity *= .85f;
    }

    private void OnCollisionEnter2D(Collision2D other) {
        if (other.gameObject.tag == "Player") {
            Debug.Log("Boop");
        }
    }
}
