/*
 * Moves the character between two rooms through a two-sided door trigger. Entering or staying in
 * the trigger while the door is open, unlocked and not in use starts a passage. A passage shows
 * the room on the other side and raises the exit-room event. It also moves the entering collider
 * to SpownTransform after one second, and after two seconds hides the old room, closes the door
 * and records the new room in GameManager.RoomCharacter. OnExitFromColider ends the passage state
 * and raises the enter-room event. Fade doors call it at once; other doors call it on trigger exit
 * or when the hide timer ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChangeRoom : MonoBehaviour
{
    [SerializeField]
    public ModeEnums.Rooms LeftRoomType;
    [SerializeField]
    public ModeEnums.Rooms RightRoomType;
    public bool DeeperDoor = false;
    public bool doorIsLock = false;
    public bool doorIsOpen = false;
    public bool fadeType;
    /// <summary>
    /// True from the start of a passage until OnExitFromColider, and both trigger callbacks refuse
    /// a new passage while it is set.
    /// </summary>
    bool imGoingThroughtDoor = false;

    /// <summary>
    /// Optional; when null the character is not moved and only the rooms swap.
    /// </summary>
    [SerializeField]
    public Transform SpownTransform;
    public bool collisionDetected;
    /// <summary>
    /// Unlike OnTriggerEnter2D, this also needs collisionDetected to be false, so a passage starts
    /// here only after OnExitFromColider has cleared it.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
    {
        if (!collisionDetected && doorIsOpen && !doorIsLock && !imGoingThroughtDoor)
        {
            collisionDetected = true;
            if (SpownTransform != null)
                StartCoroutine(JumpAfterTime(other));
            // A fade door hands control back in the same frame: OnExitFromColider clears the
            // passage flags right after GoToRoom has closed the door.
            if (fadeType)
            {
                UIVisualSystem.Instance.DimmerEffect();
                PlayerMove.Instance.Stop();
                imGoingThroughtDoor = true;
                GoToRoom();
                OnExitFromColider();
            }
            else
            {
                // A plain door freezes movement until OnTriggerExit2D or the end of
                // HideRoomAfterTime calls OnExitFromColider.
                PlayerMove.CanStap = false;
                imGoingThroughtDoor = true;
                GoToRoom();
            }
        }
    }
    /// <summary>
    /// Runs one second into the passage, before the two-second room hide, and moves whichever
    /// collider triggered the door.
    /// </summary>
    IEnumerator JumpAfterTime(Collider2D other)
    {
        yield return new WaitForSeconds(1);
        other.transform.position = SpownTransform.position;

    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (doorIsOpen && !doorIsLock && !imGoingThroughtDoor)
        {
            collisionDetected = true;
            if (SpownTransform != null)
                StartCoroutine(JumpAfterTime(other));
            if (fadeType)
            {
                UIVisualSystem.Instance.DimmerEffect();
                PlayerMove.Instance.Stop();
                imGoingThroughtDoor = true;
                GoToRoom();
                OnExitFromColider();
            }
            else
            {
                PlayerMove.CanStap = false;
                imGoingThroughtDoor = true;
                GoToRoom();
            }
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        OnExitFromColider();
    }
    /// <summary>
    /// Always clears collisionDetected. It restores movement and raises CBEnterRoomEvent only once
    /// per passage, because imGoingThroughtDoor is reset inside the branch, so later calls from
    /// trigger exit or HideRoomAfterTime add nothing.
    /// </summary>
    private void OnExitFromColider()
    {
        collisionDetected = false;
        if (imGoingThroughtDoor)
        {
            PlayerMove.CanStap = true;
            PlayerMove.GoToAnotherRoom = false;
            if (ChangeRoomSystem.CBEnterRoomEvent != null)
            {
                ChangeRoomSystem.CBEnterRoomEvent();
            }

            imGoingThroughtDoor = false;
        }
    }

    void GoToRoom()
    {//wyłączenie ruchu naszej postaci z powodu dolatywania do drzwi
        // Both deeper doors and fade doors stop the character, so a fade door calls Stop twice,
        // once from the trigger callback and once here.
        if (DeeperDoor == true)
        {
            PlayerMove.Instance.Stop();
        }
        if (fadeType)
        {
            PlayerMove.Instance.Stop();
            // The fade pass clears its flags at once, so the door closes now; else each frame in it passes again.
            doorIsOpen = false;
        }

        ModeEnums.Rooms toRoomType;
        ModeEnums.Rooms fromRoomType;

        // Example: with the character in RightRoomType, LeftRoomType is shown now; 2 seconds later
        // RightRoomType is hidden and RoomCharacter becomes LeftRoomType.
        if (GameManager.RoomCharacter == RightRoomType)
        {
            toRoomType = LeftRoomType;
            fromRoomType = RightRoomType;
        }
        else
        {
            fromRoomType = LeftRoomType;
            toRoomType = RightRoomType;
        }

        // The target room is shown at once, so both rooms are visible during the two-second
        // passage.
        ChangeRoomSystem.Instance.ShowRoom(toRoomType);

        // Listeners receive the target room's transform, which GetRoom looks up.
        if (ChangeRoomSystem.CBExitRoomEvent != null)
        {
            ChangeRoomSystem.CBExitRoomEvent(
                ChangeRoomSystem.Instance.GetRoom(toRoomType).transform);
        }
        //Pokaz width (pokaż docelowy pokój), ukryj widoczny pokój (w inny funkcjii podczas opadania)
        StartCoroutine(HideRoomAfterTime(fromRoomType, toRoomType, 2));
    }
    /// <summary>
    /// Finishes the passage. After doorIsOpen is set false here, the door triggers no more until
    /// doorIsOpen is set true again.
    /// </summary>
    IEnumerator HideRoomAfterTime(ModeEnums.Rooms fromRoomType, ModeEnums.Rooms ToRoomType, int seconds)
    {

        yield return new WaitForSeconds(seconds);
        doorIsOpen = false;

        OnExitFromColider();
        ChangeRoomSystem.Instance.HideRoom(fromRoomType);
        // RoomCharacter changes only here, so a GoToRoom call within those two seconds still sees
        // the old room when it picks a direction.
        GameManager.RoomCharacter = ToRoomType;

        // imDeep flips on each deeper-door passage, so going through and back restores it.
        if (DeeperDoor)
            ChangeRoomSystem.Instance.imDeep = !ChangeRoomSystem.Instance.imDeep;
    }
}
