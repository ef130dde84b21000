/*
 * Counts how many of each GameItems value the player holds, in a static dictionary. Awake rebuilds
 * the dictionary with every enum value at zero, so each new scene starts empty and a lookup of any
 * defined value finds its key.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerInventory : MonoBehaviour
{
    public static Dictionary<ModeEnums.GameItems, int> playerInventory;

    public static PlayerInventory instance;
    public static PlayerInventory Instance
    {
        get
        {
            if (instance == null)
            {
                instance = GameObject.FindObjectOfType<PlayerInventory>();
            }

            return instance;
        }
    }

    void Awake()
    {
        // Set here so the public field is filled as soon as the component is added, before any
        // Instance lookup; the tests read it directly.
        instance = this;
        playerInventory = new Dictionary<ModeEnums.GameItems, int>();
        foreach (ModeEnums.GameItems item in System.Enum.GetValues(typeof(ModeEnums.GameItems)))
        {
            playerInventory[item] = 0;
        }
    }

    public void AddItem(ModeEnums.GameItems item)
    {
        playerInventory[item]++;
    }

    public void DeleteObjectFromInventory(ModeEnums.GameItems item, int count)
    {
        playerInventory[item] -= count;
    }

    public int HowMuchIHaveThisItem(ModeEnums.GameItems item)
    {
        return playerInventory[item];
    }
}
