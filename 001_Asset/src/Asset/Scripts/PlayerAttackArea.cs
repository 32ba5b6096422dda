using UnityEngine;

public class PlayerAttackArea : MonoBehaviour
{
    [SerializeField] private TestamentManager testamentController;
    [SerializeField] private float knockbackModifier;

    private void OnTriggerEnter2D(Collider2D other) {
        // this if statement checks if the attack area hit his parent this way
        // it will not drop the testament near his player
        if (gameObject.transform.parent != other.gameObject.transform && other.gameObject.tag == "Player") 
        {
            Debug.Log(other.gameObject.name + " got hit");
            // The hit player loses the testament, which is flung toward this attack area;
            // testamentController must be set in the Inspector.
            testamentController.DropTestament(other.gameObject, gameObject);
        }
    }
}
