/*
 * Holds a TextMeshPro text, a scene name and a reference to a birds object.
 */
using TMPro;

using UnityEngine;

public class WorldButton : MonoBehaviour
{
    public TextMeshProUGUI textComponent;
    public string nextScene;
    public GameObject birds;
}
