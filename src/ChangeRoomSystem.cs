/*
 * Holds the room objects and shows, hides or returns one by casting its ModeEnums.Rooms value to
 * an index into rooms. It also holds the door cursor texture, the imDeep flag that the example's
 * screen reports, and two static room enter and exit callbacks.
 */
using UnityEngine;

public class ChangeRoomSystem : MonoBehaviour
{
    public static System.Action CBEnterRoomEvent;
    public static System.Action<Transform> CBExitRoomEvent;

    public Texture2D doorMouseSprite;
    public bool imDeep;
    // In ModeEnums.Rooms order.
    public GameObject[] rooms;

    private static ChangeRoomSystem instance;
    public static ChangeRoomSystem Instance
    {
        get
        {
            if (instance == null)
            {
                instance = GameObject.FindObjectOfType<ChangeRoomSystem>();
            }

            return instance;
        }
    }

    public void ShowRoom(ModeEnums.Rooms roomType)
    {
        GetRoom(roomType).SetActive(true);
    }

    public void HideRoom(ModeEnums.Rooms roomType)
    {
        GetRoom(roomType).SetActive(false);
    }

    public GameObject GetRoom(ModeEnums.Rooms roomType)
    {
        return rooms[(int)roomType];
    }
}
