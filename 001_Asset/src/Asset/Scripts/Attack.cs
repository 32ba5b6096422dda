using UnityEngine;

public class Attack : MonoBehaviour
{
    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        
    }

    [SerializeField] private float knockbackModifier = 5f;

    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            // Uses only the first contact; the player is pushed against that normal and must carry
            // a Rigidbody2D.
            Vector2 direction = col.GetContact(0).normal;
                                              
            col.gameObject.GetComponent<Rigidbody2D>().AddForce(direction * -knockbackModifier, ForceMode2D.Impulse);
        }
    }
}
