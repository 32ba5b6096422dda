/*
 * Exposes movement speed, jump force and smoothing time, plus references to a camera and a tilemap
 * renderer.
 */
using UnityEngine;
using UnityEngine.Tilemaps;

public class PlayerController : MonoBehaviour
{
    public float characterMovementSpeed = 1f;
    public float characterJumpForce = 1f;
    public float smoothTime = 0.3f;
    public Camera mainCamera;
    public TilemapRenderer tilemap;
}
