/*
 * Sets this object's scale to the same factor on all three axes.
 */
using UnityEngine;

public class CursorManager : MonoBehaviour
{
    public void SetCursorScale(float newScale)
    {
        transform.localScale = new Vector3(newScale, newScale, newScale);
    }
}
