/*
 * Runs a timed melee swing on each key press. Attack() plays the swing sound and animation, locks
 * the body in place and enables the AttackArea child. Update then adds frame time until
 * timeToAttack passes and undoes each of those changes.
 */
using UnityEngine;

public class PlayerAttackManager : MonoBehaviour
{
    [SerializeField] private KeyCode attackKey;
    private GameObject attackArea;
    
    [SerializeField] private float timeToAttack = 0.25f;
    [SerializeField] private bool attacking;
    [SerializeField] private float timer;

    private Rigidbody2D rigidBody;
    private Animator animator;

    // Start is called before the first frame update
    void Start()
    {
        // Requires a direct child named exactly AttackArea.
        attackArea = gameObject.transform.Find("AttackArea").gameObject;
        rigidBody = gameObject.GetComponent<Rigidbody2D>();
        animator = gameObject.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(attackKey))
        {
            // Pressing again mid-swing does not reset timer, so the swing still ends timeToAttack
            // after the first press.
            Attack();
        }

        if (attacking)
        {
            timer += Time.deltaTime;

            if (timer >= timeToAttack)
            {
                animator.SetBool("isAttacking", false);
                // Only the rotation lock is kept, which removes the X and Y locks that Attack set.
                rigidBody.constraints = RigidbodyConstraints2D.FreezeRotation;
                timer = 0f;
                attacking = false;
                attackArea.SetActive(attacking);
            }
        }
    }

    private void Attack()
    {
        FindObjectOfType<AudioManager>().Play("Swing");
        animator.SetBool("isAttacking", true);
        rigidBody.constraints = RigidbodyConstraints2D.FreezePositionY | RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation;
        attacking = true;
        attackArea.SetActive(attacking);
    }
}
