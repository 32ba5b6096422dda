/*
 * Holds a camera object reference and a parallax factor, both set in the inspector.
 */
using UnityEngine;

public class BackgroundParallax : MonoBehaviour
{
    public GameObject mainCamera;
    public float parallaxEffect;
}
