using UnityEngine;

public class UIVisualSystem : MonoBehaviour
{
    // Take, See, Use.
    public GameObject[] playerSelectionButtons;
    // One icon per item, in ModeEnums.GameItems order.
    public GameObject[] inventoryElements;
    public Animator dimmer;

    private static UIVisualSystem instance;
    public static UIVisualSystem Instance
    {
        get
        {
            if (instance == null)
            {
                instance = GameObject.FindObjectOfType<UIVisualSystem>();
            }

            return instance;
        }
    }

    public void DisableAllPlayerSelectionButtons()
    {
        foreach (GameObject button in playerSelectionButtons)
        {
            button.SetActive(false);
        }
    }

    public void EnableAllPlayerSelectionButtons()
    {
        foreach (GameObject button in playerSelectionButtons)
        {
            button.SetActive(true);
        }
    }

    // The icon shows while the inventory holds at least one of the item.
    public void ShowElementInInventory(ModeEnums.GameItems item)
    {
        inventoryElements[(int)item].SetActive(PlayerInventory.Instance.HowMuchIHaveThisItem(item) > 0);
    }

    public void DimmerEffect()
    {
        dimmer.SetTrigger("Fade");
    }
}
