/*
 * Each frame finds the collider under the mouse, passes it to the inherited OverObject, and calls
 * WhatISeeTextSetter while iSeeInteractiveObject holds. On a click over an interactive object it
 * makes that object TargetObject and shows the three selection buttons. On a click over a door it
 * opens that door and sets PlayerMove.GoToAnotherRoom.
 */
using UnityEngine;

public class PlayerObjectsInteraction : ObjectSelection
{
    // The lit fire, shown once the fire recipe succeeds.
    public GameObject Fire;
    public GameObject TargetObject { get; private set; }

    private static PlayerObjectsInteraction instance;
    public static PlayerObjectsInteraction Instance
    {
        get
        {
            if (instance == null)
            {
                instance = GameObject.FindObjectOfType<PlayerObjectsInteraction>();
            }

            return instance;
        }
    }

    void Update()
    {
        Collider2D objectCollider = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
        OverObject(objectCollider);
        if (iSeeInteractiveObject)
        {
            WhatISeeTextSetter(objectCollider);
        }

        if (Input.GetMouseButtonDown(0))
        {
            if (iSeeInteractiveObject)
            {
                // An interactive object takes precedence over a door, and a click over nothing
                // leaves TargetObject as it was.
                TargetObject = interactiveObjectThatISee;
                UIVisualSystem.Instance.EnableAllPlayerSelectionButtons();
            }
            else if (iSeeChangeDoor)
            {
                selectedChangeRoomObject.GetComponent<ChangeRoom>().doorIsOpen = true;
                PlayerMove.GoToAnotherRoom = true;
            }
        }
    }
}
