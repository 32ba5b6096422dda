using UnityEngine.UI;
using UnityEngine;

public class SlotManager : MonoBehaviour
{


    public Button[] actionButtons;
    public GameObject[] objectsToStore;

    public Image cursorImage;

    public Transform UI;
    


    public void DropObject()
    {
        
    }

    public void DeselectStoredObject()
    {
        
    }


    // Return true if along the slots is a stored Object
    public bool IsObjectStored()
    {
        
        return false;
    }

    public GameObject GetStoredObject()
    {
        return null;
    }
}
