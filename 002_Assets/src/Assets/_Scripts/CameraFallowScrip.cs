/*
 * Holds a follow speed that defaults to 2, plus references to the player, a skybox renderer and a
 * camera.
 */
using UnityEngine;

public class CameraFallowScrip : MonoBehaviour
{
    public float FollowSpeed = 2.0f;
    public Transform player;
    public Renderer skybox;
    public Camera mainCamera;
}
