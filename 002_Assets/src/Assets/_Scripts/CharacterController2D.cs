/*
 * Makes Unity add a Rigidbody2D and a CapsuleCollider2D to this object, and exposes speed, jump
 * and gravity settings.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
[RequireComponent(typeof(CapsuleCollider2D))]
public class CharacterController2D : MonoBehaviour
{
    public float maxSpeed = 7f;
    public float jumpHeight = 7f;
    public float gravityScale = 3.0f;
    public Camera mainCamera;
}
