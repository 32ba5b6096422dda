using UnityEngine;

public class CursorManager : MonoBehaviour
{
    public void SetCursorScale(float newScale)
    {
        
    }
}
