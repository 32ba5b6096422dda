/*
 * Holds a reference to a menu object that is set in the inspector.
 */
using UnityEngine;

public class Pause : MonoBehaviour
{
    public GameObject menu;
}
