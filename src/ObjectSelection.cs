/*
 * Tracks what the pointer is over in a 2D scene: OverObject takes a collider, or null, lights the
 * Oval-tagged child sprite of an interactive object and swaps the cursor over objects carrying
 * ChangeRoom. Fields carry state between calls: the lit oval, flags for an interactive object or a
 * door, and the objects last seen. A text frame shows a hovered object's name and is hidden
 * whenever the highlight is cleared.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectSelection : MonoBehaviour
{

    public GameObject textFrame;
    protected bool iSeeInteractiveObject = false;
    protected bool iSeeChangeDoor = false;
    protected GameObject interactiveObjectThatISee;

    protected ModeEnums.Rooms selectedChangeRoomType;
    protected GameObject selectedChangeRoomObject;
    /// <summary>
    /// The oval currently enabled, kept so that a later hover on a different object, or on nothing,
    /// can turn it off.
    /// </summary>
    private Transform highlightedOval;


    protected void OverObject(Collider2D objectCollider)
    {
        if (objectCollider == null)
        {
            Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
            // Checking textFrame first keeps this path from logging the missing-frame error that
            // DeactivateTextFrame raises.
            if (textFrame != null && highlightedOval != null)
            {
                DisableOval(highlightedOval);
            }
            iSeeChangeDoor = false;
            return;
        }
        HighlightOval(objectCollider);

        CheckIfMouseOverRoomChange(objectCollider);

    }

    protected void WhatISeeTextSetter(Collider2D whatISee)
    {
        if (textFrame != null)
        {
            // Places the frame 75 right and 50 up from the pointer's screen position, then writes
            // the object's name into the Text on the frame's first child.
            textFrame.transform.position = new Vector3(Input.mousePosition.x + 75, Input.mousePosition.y + 50, Input.mousePosition.z);
            textFrame.transform.GetChild(0).GetComponent<Text>().text = whatISee.name;
            textFrame.SetActive(true);
        }
        else
        {
            Debug.LogError("Assign Frame TEXT");
        }
    }

    protected bool CheckIfMouseOverRoomChange(Collider2D selectedObject)
    {
        // Objects with a ChangeRoom component count as doors; the zero offset puts the cursor
        // hotspot at the texture's top-left corner.
        ChangeRoom RoomChange = selectedObject.GetComponent<ChangeRoom>();
        Vector2 offset = Vector2.zero;

        if (RoomChange != null)
        {
            selectedChangeRoomObject = selectedObject.gameObject;
            iSeeChangeDoor = true;

            Cursor.SetCursor(ChangeRoomSystem.Instance.doorMouseSprite, offset, CursorMode.Auto);

            return true;
        }
        else
        {
            // Other objects restore the default cursor, so this call decides the cursor on every
            // non-null hover.
            Cursor.SetCursor(null, offset, CursorMode.Auto);
            iSeeChangeDoor = false;
            return false;
        }
    }



    private void HighlightOval(Collider2D selectedObject)
    {


        if (selectedObject.transform.childCount > 0)
        {

            // Scans children in order and stops once an oval is lit. A non-oval child met while an
            // oval is lit turns it off, so an object whose oval is its second child disables and
            // then re-enables its own oval.
            for (int i = 0; i < selectedObject.transform.childCount; i++)
            {
                if (selectedObject.transform.GetChild(i).tag == "Oval")
                {
                    Transform oval = selectedObject.transform.GetChild(i);
                    if (highlightedOval != null && highlightedOval != oval)
                    {
                        DisableOval(highlightedOval);
                    }
                    if (oval.GetComponent<SpriteRenderer>().enabled == false)
                    {
                        oval.GetComponent<SpriteRenderer>().enabled = true;
                    }
                    interactiveObjectThatISee = selectedObject.gameObject;
                    highlightedOval = oval;
                    iSeeInteractiveObject = true;
                }
                else if (highlightedOval != null)
                {
                    DisableOval(highlightedOval);
                }
                if (iSeeInteractiveObject)
                {
                    break;
                }
            }


        }
        else if (highlightedOval != null)
        {
            DisableOval(highlightedOval);

        }
    }

    private void DisableOval(Transform oval)
    {
        // Turning the oval off also clears the interactive flag and hides the name frame, keeping
        // the three in step.
        if (oval.GetComponent<SpriteRenderer>().enabled == true)
        {
            oval.GetComponent<SpriteRenderer>().enabled = false;
        }
        iSeeInteractiveObject = false;
        DeactivateTextFrame();
    }

    private void DeactivateTextFrame()
    {
        if (textFrame != null)
        {
            textFrame.SetActive(false);
        }
        else
        {
            Debug.LogError("Assign Frame TEXT");
        }
    }
}
