/*
 * Lets UI buttons choose an object to place. The button at index i selects objectsToStore[i] and
 * shows its own sprite on the cursor image. DropObject spawns a copy at the mouse's world position
 * and clears the selection. Only one object is held at a time, so picking again replaces it.
 */
using UnityEngine.UI;
using UnityEngine;

public class SlotManager : MonoBehaviour
{


    public Button[] actionButtons;
    public GameObject[] objectsToStore;

    public Image cursorImage;

    public Transform UI;
    
    private GameObject storedObject;

    void Start()
    {
        for (int i = 0; i < actionButtons.Length; i++)
        {
            // A copy of i is needed because every listener would otherwise capture the same loop
            // variable.
            int slot = i;
            actionButtons[i].onClick.AddListener(() => StoreObject(slot));
        }
    }

    // Keeps the slot's object and shows its button's sprite at the cursor
    private void StoreObject(int slot)
    {
        // objectsToStore needs at least as many entries as actionButtons, since one index reads
        // both.
        storedObject = objectsToStore[slot];
        cursorImage.sprite = actionButtons[slot].image.sprite;
        cursorImage.enabled = true;
    }

    public void DropObject()
    {
        if (storedObject != null)
        {
            GameObject copy = Instantiate(storedObject);
            // The cast to Vector2 drops the depth, so the copy is placed at z 0.
            copy.transform.position = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Clearing after each drop means one selection places one copy.
            DeselectStoredObject();
        }
    }

    public void DeselectStoredObject()
    {
        storedObject = null;
        cursorImage.enabled = false;
    }


    // Return true if along the slots is a stored Object
    public bool IsObjectStored()
    {
        return storedObject != null;
    }

    public GameObject GetStoredObject()
    {
        return storedObject;
    }
}
