/*
 * Holds global game state in static members: the character's current room, the last-scene flag
 * with its event, and recipe crafting against PlayerInventory counts. Crafting passes from
 * TryCraftRecipe to RemoveRecipeItems. That method checks every ingredient with HasEnoughItem
 * before removing any with RemoveItemIfEnough, so a recipe consumes all its items or none.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public Animator characterAnimator;

    public static ModeEnums.Rooms RoomCharacter { get; set; }

    static bool lastSceneIsAvailable;
    /// <summary>
    /// Setting true invokes LastSceneHasTrigered every time, even if it is already true; setting
    /// false invokes nothing.
    /// </summary>
    public static bool LastSceneIsAvailable
    {
        get { return lastSceneIsAvailable; }
        set
        {
            lastSceneIsAvailable = value;
            if (LastSceneHasTrigered != null && lastSceneIsAvailable)
            {
                LastSceneHasTrigered();
            }
        }
    }
    public static System.Action LastSceneHasTrigered = null;

    private static GameManager instance;
    /// <summary>
    /// Found with FindObjectOfType on first use and cached; while no GameManager exists, each
    /// access searches again and returns null.
    /// </summary>
    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = GameObject.FindObjectOfType<GameManager>();

            }

            return instance;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        // Each session starts with the character Outside, and ChangeRoom reads this value to pick
        // a door's direction.
        RoomCharacter = ModeEnums.Rooms.Outside;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void pickUp()
    {
        characterAnimator.SetTrigger("PickUp");
    }

    /// <summary>
    /// Sprawdza czy gracz posiada odpowndie zasoby koniecznie do stowrzenia danego przepsiu
    /// </summary>
    public static bool TryCraftRecipe(ModeEnums.Recipe recipe)
    {
        return RemoveRecipeItems(recipe);
    }
    private static bool RemoveRecipeItems(ModeEnums.Recipe recipe)
    {
        switch (recipe)
        {
            case ModeEnums.Recipe.Fire:
                // All counts are checked before any removal, so a failed recipe takes nothing.
                // RemoveItemIfEnough alone would remove the sticks before finding Zapalki missing.
                if (!HasEnoughItem(ModeEnums.GameItems.Stick, 4) || !HasEnoughItem(ModeEnums.GameItems.Zapalki, 1))
                    return false;
                return
                    RemoveItemIfEnough(ModeEnums.GameItems.Stick, 4) &&
                    RemoveItemIfEnough(ModeEnums.GameItems.Zapalki,1);

            // This recipe always fails and removes nothing.
            case ModeEnums.Recipe.Fried_fish:
                return
                    false;
            case ModeEnums.Recipe.Eggs:
                if (!HasEnoughItem(ModeEnums.GameItems.Eggs, 2) || !HasEnoughItem(ModeEnums.GameItems.Milk, 1) || !HasEnoughItem(ModeEnums.GameItems.Pan, 1))
                    return false;
                return
                    RemoveItemIfEnough(ModeEnums.GameItems.Eggs, 2) &&
                    RemoveItemIfEnough(ModeEnums.GameItems.Milk, 1) &&
                    RemoveItemIfEnough(ModeEnums.GameItems.Pan, 1);
            default:
                Debug.LogError("Cos jest grubo nie tak ;)");
                return false;
        }
    }
    /// <summary>
    /// Compares the stored count directly, so a countNeed of 0 always passes.
    /// </summary>
    private static bool HasEnoughItem(ModeEnums.GameItems item, int countNeed)
    {
        return PlayerInventory.playerInventory[item] >= countNeed;
    }
    /// <summary>
    /// Removes one unit per loop pass; for example, 5 sticks with countNeed 4 give four
    /// DeleteObjectFromInventory calls and leave 1. With too few, it removes nothing and returns
    /// false.
    /// </summary>
    private static bool RemoveItemIfEnough(ModeEnums.GameItems item, int countNeed = 1)
    {
        if (PlayerInventory.playerInventory[item] >= countNeed)
        {

            for (int i = 0; i < countNeed; i++)
            {
                PlayerInventory.instance.DeleteObjectFromInventory(item, 1);
            }
            return true;
        }
        else
            return false;
    }
}
