/*
 * Sits on the testament pickup itself and moves it between the world and a player's Elements
 * child. Touching a player hides the pickup, shows that player's Elements and slows them.
 * DropTestament reverses this for a hit holder and throws the pickup toward the attacker.
 */
using UnityEngine;

public class TestamentManager : MonoBehaviour
{
    [SerializeField] private Rigidbody2D rigidBody;
    [SerializeField] private Collider2D collider;

    public float knockForce = 2f;

    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            Debug.Log(col.gameObject.name);
            col.transform.Find("Elements").gameObject.SetActive(true);
            gameObject.SetActive(false);
            PlayerMovementController controller = col.gameObject.GetComponent<PlayerMovementController>();
            // A carrier moves at 80% of maxSpeed, e.g. maxSpeed 1 gives 0.8.
            controller.currentSpeed = controller.maxSpeed * .8f; 
        }
    }

    public void DropTestament(GameObject from, GameObject towards)
    {
        GameObject elements = from.transform.Find("Elements").gameObject;

        // Hit player is holding testament
        if (elements.activeSelf) 
        {
            // Drop the elements
            elements.SetActive(false);
            gameObject.SetActive(true);

            // Increase touched player's speed
            PlayerMovementController controller = from.GetComponent<PlayerMovementController>();
            controller.currentSpeed = controller.maxSpeed;

            transform.position = from.transform.position;

            // If both positions match, the normalized vector is zero and no push is applied.
            Vector2 direction = towards.transform.position - transform.position;
            direction = direction.normalized;
            
            rigidBody.AddForce(direction * knockForce, ForceMode2D.Impulse);

            // The pickup reappears on top of the hit player, so its collider stays off for half a
            // second. Invoke finds ActivateCollider by its name string.
            collider.enabled = false;

            Invoke("ActivateCollider", .5f);
        }
    }

    void ActivateCollider()
    {
        collider.enabled = true;
    }
    
}
