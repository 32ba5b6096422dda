using UnityEngine;

public class Bounce : MonoBehaviour
{
    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    [SerializeField] private float knockbackModifier = 10f;

    private void OnCollisionEnter2D(Collision2D col) {
        // Logs every collision, not only players; the push below applies only to Player-tagged
        // objects.
        Debug.Log(col.gameObject);
        if (col.gameObject.tag == "Player") {
            Vector2 direction = col.GetContact(0).normal;
            Debug.Log(direction);
            
            Rigidbody2D otherRB = col.gameObject.GetComponent<Rigidbody2D>(); 
            Debug.Log(otherRB);
            // otherRB is used without a null check, so Player-tagged objects need a Rigidbody2D.
            otherRB.AddForce(direction * -knockbackModifier, ForceMode2D.Impulse);
        }
    }
}
