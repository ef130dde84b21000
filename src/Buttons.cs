/*
 * Handles the three player action buttons. Each receives the PlayerObjectsInteraction whose
 * TargetObject is the object in focus, reads that object's InteractiveObjectType.itemType and acts
 * on it. Taking adds the item to PlayerInventory, plays the pick-up animation and hides the
 * object. Looking starts TalkScripts dialogue. Using may craft through GameManager.TryCraftRecipe.
 * All three call DisableAllPlayerSelectionButtons, so the selection buttons close after any
 * choice.
 */
using UnityEngine;
public class Buttons : MonoBehaviour
{
    /// <summary>
    /// The item is added before the stick count is read, so the count checked below already
    /// includes the stick just taken.
    /// </summary>
    public void ButtonTake(PlayerObjectsInteraction Interaction)
    {
        GameObject targetObj = Interaction.TargetObject;
        Debug.Log("Biere wybrany obiekt " + targetObj);
        PlayerInventory.instance.AddItem(targetObj.GetComponent<InteractiveObjectType>().itemType);
        GameManager.Instance.pickUp();

        if (targetObj.GetComponent<InteractiveObjectType>().itemType == ModeEnums.GameItems.Stick)
        {
            // Runs when the count equals exactly 4 right after this take.
            if (PlayerInventory.Instance.HowMuchIHaveThisItem(ModeEnums.GameItems.Stick) == 4)
                TalkScripts.Instance.iHaveAllSticks();
        }

        if (targetObj.GetComponent<InteractiveObjectType>().itemType == ModeEnums.GameItems.MalaSkrzyneczka)
        {
            TalkScripts.Instance.SmallBoxUse();
            AmbienceSystem.Instance.ActivateAura(2);
        }
        // The object is deactivated, not destroyed, so GetComponent below still finds its
        // InteractiveObjectType.
        targetObj.SetActive(false);
        UIVisualSystem.Instance.DisableAllPlayerSelectionButtons();
        UIVisualSystem.Instance.ShowElementInInventory(targetObj.GetComponent<InteractiveObjectType>().itemType);
    }
    public void ButtonSee(PlayerObjectsInteraction Interaction)
    {
        GameObject targetObj = Interaction.TargetObject;
        ModeEnums.GameItems szukanyTyp = targetObj.GetComponent<InteractiveObjectType>().itemType;
        // The buttons close before the switch, so they also close for types with an empty case or
        // no case at all.
        UIVisualSystem.Instance.DisableAllPlayerSelectionButtons();
        switch (szukanyTyp)
        {
            case ModeEnums.GameItems.Key:
                break;

            case ModeEnums.GameItems.Book:
                break;

            case ModeEnums.GameItems.Okno:
                TalkScripts.Instance.WindowSee();
                break;

            case ModeEnums.GameItems.Stick:
                break;

            case ModeEnums.GameItems.Fish:
                break;

            case ModeEnums.GameItems.Fire:
                break;

            case ModeEnums.GameItems.Flashlight:
                break;

            case ModeEnums.GameItems.MalaSkrzyneczka:
                TalkScripts.Instance.SmallBoxSee();
                break;

            case ModeEnums.GameItems.Szafka:
                break;

            case ModeEnums.GameItems.MalyZegar:
                TalkScripts.Instance.ClockText();
                break;

            case ModeEnums.GameItems.DuzyZegar:
                TalkScripts.Instance.ClockText();
                break;

            case ModeEnums.GameItems.Matches:
                break;

            case ModeEnums.GameItems.Zdjecie:
                break;

            case ModeEnums.GameItems.Cooker:
                break;
        }
    }
    /// <summary>
    /// Only Fire, MalyZegar, DuzyZegar and Cooker have effects here; the other listed cases and any
    /// unlisted type just leave the buttons closed.
    /// </summary>
    public void ButtonUse(PlayerObjectsInteraction Interaction)
    {
        GameObject targetObj = Interaction.TargetObject;
        ModeEnums.GameItems szukanyTyp = targetObj.GetComponent<InteractiveObjectType>().itemType;
        UIVisualSystem.Instance.DisableAllPlayerSelectionButtons();
        switch (szukanyTyp)
        {
            case ModeEnums.GameItems.Key:
                break;

            case ModeEnums.GameItems.Book:
                break;

            case ModeEnums.GameItems.Bottle:
                break;

            case ModeEnums.GameItems.Stick:
                break;

            case ModeEnums.GameItems.Fish:
                break;

            case ModeEnums.GameItems.Fire:
                // TryCraftRecipe checks for 4 Stick and 1 Zapalki before taking any. On failure
                // the inventory is unchanged; on success both are already removed when the lines
                // below run.
                if (GameManager.TryCraftRecipe(ModeEnums.Recipe.Fire))
                {
                    TalkScripts.Instance.FireOn();
                    AmbienceSystem.Instance.ActivateAura(0);
                    // The two consumed item types are passed to ShowElementInInventory after their
                    // counts have dropped.
                    UIVisualSystem.Instance.ShowElementInInventory(ModeEnums.GameItems.Stick);
                    UIVisualSystem.Instance.ShowElementInInventory(ModeEnums.GameItems.Zapalki);
                    // Activates the Fire object and turns on its own SpriteRenderer and the one on
                    // its first child, so child index 0 must hold a SpriteRenderer.
                    PlayerObjectsInteraction.Instance.Fire.SetActive(true);
                    PlayerObjectsInteraction.Instance.Fire.GetComponent<SpriteRenderer>().enabled = true;
                    PlayerObjectsInteraction.Instance.Fire.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
                    // Because the value is true, the setter raises
                    // GameManager.LastSceneHasTrigered.
                    GameManager.LastSceneIsAvailable = true;
                    Debug.Log("Rozpalam Serca iks de");
                }
                else
                {
                    Debug.LogError("TEST");
                    // Reached when either count is short, for example 3 sticks with matches, or 4
                    // sticks with no matches.
                    TalkScripts.Instance.ToLessSticks();
                }

                break;

            case ModeEnums.GameItems.Flashlight:
                break;

            case ModeEnums.GameItems.MalaSkrzyneczka:
                break;

            case ModeEnums.GameItems.Szafka:
                break;

            case ModeEnums.GameItems.MalyZegar:
                AmbienceSystem.Instance.ActivateAura(1);
                TalkScripts.Instance.ClockUseText();
                break;

            case ModeEnums.GameItems.DuzyZegar:
                TalkScripts.Instance.BigClockUse();
                // Each use of the big clock adds one Key.
                PlayerInventory.instance.AddItem(ModeEnums.GameItems.Key);
                UIVisualSystem.Instance.ShowElementInInventory(ModeEnums.GameItems.Key);
                break;

            case ModeEnums.GameItems.Matches:
                break;

            case ModeEnums.GameItems.Zdjecie:
                break;

            case ModeEnums.GameItems.Cooker:
                // On success, 2 Eggs, 1 Milk and 1 Pan have already been removed by the recipe
                // check.
                if (GameManager.TryCraftRecipe(ModeEnums.Recipe.Eggs))
                {

                }
                break;
        }
    }
}
