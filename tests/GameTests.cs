using UnityEngine;
using Xunit;

// The scripts hold static state, so every test is in this one class, which xunit runs one test at a time.
public class GameTests
{
    static PlayerInventory NewInventory()
    {
        Engine.Reset();
        return new GameObject("Inventory").AddComponent<PlayerInventory>();
    }

    static void Add(PlayerInventory inventory, ModeEnums.GameItems item, int count)
    {
        for (int i = 0; i < count; i++)
            inventory.AddItem(item);
    }

    [Fact]
    public void RecipesTakeTheirIngredientsOnlyWhenAllAreThere()
    {
        PlayerInventory inventory = NewInventory();
        Add(inventory, ModeEnums.GameItems.Stick, 5);
        Assert.False(GameManager.TryCraftRecipe(ModeEnums.Recipe.Fire));
        Assert.Equal(5, inventory.HowMuchIHaveThisItem(ModeEnums.GameItems.Stick));

        inventory.AddItem(ModeEnums.GameItems.Zapalki);
        Assert.True(GameManager.TryCraftRecipe(ModeEnums.Recipe.Fire));
        Assert.Equal(1, inventory.HowMuchIHaveThisItem(ModeEnums.GameItems.Stick));
        Assert.Equal(0, inventory.HowMuchIHaveThisItem(ModeEnums.GameItems.Zapalki));

        Add(inventory, ModeEnums.GameItems.Eggs, 2);
        inventory.AddItem(ModeEnums.GameItems.Milk);
        Assert.False(GameManager.TryCraftRecipe(ModeEnums.Recipe.Eggs));
        Assert.Equal(2, inventory.HowMuchIHaveThisItem(ModeEnums.GameItems.Eggs));
        inventory.AddItem(ModeEnums.GameItems.Pan);
        Assert.True(GameManager.TryCraftRecipe(ModeEnums.Recipe.Eggs));
        Assert.Equal(0, inventory.HowMuchIHaveThisItem(ModeEnums.GameItems.Eggs) + inventory.HowMuchIHaveThisItem(ModeEnums.GameItems.Milk) + inventory.HowMuchIHaveThisItem(ModeEnums.GameItems.Pan));
    }

    [Fact]
    public void FriedFishNeverCrafts()
    {
        PlayerInventory inventory = NewInventory();
        foreach (ModeEnums.GameItems item in System.Enum.GetValues(typeof(ModeEnums.GameItems)))
            Add(inventory, item, 5);
        Assert.False(GameManager.TryCraftRecipe(ModeEnums.Recipe.Fried_fish));
        Assert.Equal(5, inventory.HowMuchIHaveThisItem(ModeEnums.GameItems.Fish));
    }
}
