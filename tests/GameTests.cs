/*
 * Drives the example scene through Program.Run with typed commands and checks the returned screen
 * line, plus item counts read from PlayerInventory. Play runs its commands in order and returns
 * only the last screen, so an assertion sees the state after the final command. Take and
 * ThroughTheDoor wrap the usual point, click and act sequences.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts hold static state, so every test is in this one class, which xunit runs one test at a
// time; each builds the example's scene anew (Program.BuildScene starts with Engine.Reset).
public class GameTests
{
    static string Play(params string[] commands)
    {
        string screen = "";
        foreach (string command in commands)
            screen = Program.Run(command);
        return screen;
    }

    /// <summary>
    /// The click shows the buttons in its frame, and take presses Take on the next command without
    /// waiting for Janek to reach the item.
    /// </summary>
    static string Take(int x, int y)
    {
        return Play($"mouse {x} {y}", "click", "take");
    }

    static string ThroughTheDoor()
    {
        // Clicks the kitchen door at (0, 1) and waits 40 frames; at 0.4 a frame, Janek walks 6
        // units in 15 of them.
        return Play("mouse 0 1", "click", "wait 4");
    }

    static int Count(ModeEnums.GameItems item)
    {
        return PlayerInventory.Instance.HowMuchIHaveThisItem(item);
    }

    [Fact]
    public void HoverShowsOutlineLabelAndDoorCursorUntilTheCursorLeaves()
    {
        Program.BuildScene();
        // The stick at x 3 spans x 2.5 to 3.5, so (3, 3) and (4, 3) each point at a single stick.
        // The door covers x -0.5 to 0.5, so (1, 1) misses it.
        Assert.Contains("cursor default | outline Stick | label Stick | buttons -", Play("mouse 3 3"));
        Assert.Contains("cursor default | outline Stick | label Stick | buttons -", Play("mouse 4 3"));
        Assert.Contains("cursor default | outline - | buttons -", Play("mouse 3 5"));
        Assert.Contains("cursor door | outline - | buttons -", Play("mouse 0 1"));
        Assert.Contains("cursor default | outline - | buttons -", Play("mouse 1 1"));
    }

    [Fact]
    public void TakingCountsHidesShowsTheIconAndTheFourthStickAndSmallBoxSpeak()
    {
        Program.BuildScene();
        Assert.Contains("buttons take see use", Play("mouse 3 3", "click"));
        Assert.EndsWith("icons Stick | auras - | talk  | Janek PickUp", Play("take"));
        Take(4, 3);
        Take(5, 3);
        Assert.EndsWith("talk JANEK: Mam już cztery patyki, wystarczy na ognisko. | Janek PickUp", Take(6, 3));
        Assert.Equal(4, Count(ModeEnums.GameItems.Stick));
        Assert.Contains("outline - | buttons -", Play("mouse 3 3"));
        ThroughTheDoor();
        Assert.Contains("auras 2 | talk JANEK: Zabieram małą skrzyneczkę.", Take(-4, 3));
    }

    [Fact]
    public void SeeingSaysOnlyTheLinesOfWindowSmallBoxAndClocks()
    {
        Program.BuildScene();
        ThroughTheDoor();
        Assert.EndsWith("talk JANEK: Za oknem widać ciemny las.", Play("mouse -5 3", "click", "see"));
        Assert.EndsWith("talk JANEK: Mała drewniana skrzyneczka.", Play("mouse -4 3", "click", "see"));
        Assert.EndsWith("talk JANEK: Zegar stoi, wskazówki się nie ruszają.", Play("mouse -2 3", "click", "see"));
        // The matches at x -1 have no See line, so the clock's line stays, and the buttons are
        // hidden again after the press.
        Assert.EndsWith("buttons - | icons - | auras - | talk JANEK: Zegar stoi, wskazówki się nie ruszają.", Play("mouse -1 3", "click", "see"));
    }

    [Fact]
    public void FireNeedsFourSticksAndMatchesThenTheEndingPlaysOnce()
    {
        Program.BuildScene();
        Take(3, 3);
        // With one stick the pit refuses, and the stick stays in the inventory.
        Assert.EndsWith("auras - | talk JANEK: Mam za mało, żeby rozpalić ognisko.", Play("mouse 8 3", "click", "use"));
        Assert.Equal(1, Count(ModeEnums.GameItems.Stick));
        Take(4, 3);
        Take(5, 3);
        Take(6, 3);
        ThroughTheDoor();
        Take(-1, 3);
        ThroughTheDoor();
        // The 8 units from the door to the pit take 20 steps of 0.4, which the click's frame and
        // the 20 frames of wait 2 cover before use runs.
        Assert.EndsWith("icons - | auras 0 | fire lit | talk JANEK: Ognisko płonie!", Play("mouse 8 3", "click", "wait 2", "use"));
        Assert.Equal(0, Count(ModeEnums.GameItems.Stick) + Count(ModeEnums.GameItems.Zapalki));
        Assert.EndsWith("talk GŁOS: Janku, chodź do lasu...", Play("mouse 10 0", "click", "wait 2"));
        // Clearing the line by hand shows that the ending does not write it again on later frames.
        TalkScripts.Instance.talkText.text = "";
        Assert.EndsWith("talk ", Play("wait 1"));
    }

    [Fact]
    public void SmallClockWakesAnAuraAndTheBigClockGivesAKeyEachUse()
    {
        Program.BuildScene();
        ThroughTheDoor();
        Assert.EndsWith("auras 1 | talk JANEK: Nakręcam mały zegar. Znowu tyka.", Play("mouse -2 3", "click", "use"));
        Assert.Contains("icons Key | auras 1 | talk JANEK: W dużym zegarze leży klucz.", Play("mouse -3 3", "click", "use", "click", "use"));
        Assert.Equal(2, Count(ModeEnums.GameItems.Key));
    }

    [Fact]
    public void CookerCooksTheEggsRecipe()
    {
        Program.BuildScene();
        ThroughTheDoor();
        Take(-1, 5);
        Take(-2, 5);
        Take(-3, 5);
        Take(-4, 5);
        Play("mouse -6 3", "click", "use");
        Assert.Equal(0, Count(ModeEnums.GameItems.Eggs) + Count(ModeEnums.GameItems.Milk) + Count(ModeEnums.GameItems.Pan));
    }

    [Fact]
    public void PlainDoorShowsTheNextRoomThenHidesTheLastAndClosesAgain()
    {
        Program.BuildScene();
        Assert.Contains("room Outside | shown Kitchen Outside |", Play("mouse 0 1", "click", "wait 2"));
        Assert.Contains("room Kitchen | shown Kitchen | Janek x 0.0", Play("wait 2"));
        Assert.False(GameObject.FindObjectOfType<ChangeRoom>().doorIsOpen);
        Assert.Contains("room Outside | shown Outside |", ThroughTheDoor());
    }

    [Fact]
    public void StairsFadeOnceAndTakeJanekDeeperToTheSpawnPointAndBack()
    {
        Program.BuildScene();
        ThroughTheDoor();
        // Walking 9 units takes about 23 of the 50 frames. The cursor still reads door because the
        // stairs stand in no room and stay under the mouse.
        Assert.EndsWith("room Attic | shown Attic | Janek x -12.0 | cursor door | outline - | buttons - | icons - | auras - | talk  | Dimmer Fade | imDeep True", Play("mouse -9 1", "click", "wait 5"));
        Assert.EndsWith("room Kitchen | shown Kitchen | Janek x -7.0 | cursor door | outline - | buttons - | icons - | auras - | talk  | imDeep False", Play("mouse -14 1", "click", "wait 4"));
    }

    [Fact]
    public void ClosedOrLockedDoorIsNotPassed()
    {
        Program.BuildScene();
        // (0, -1) lies below the door's box, so the click hits nothing and only walks Janek to x
        // 0, where he touches the door without passing it.
        Assert.Contains("room Outside | shown Outside | Janek x 0.0", Play("mouse 0 -1", "click", "wait 3"));
        GameObject.FindObjectOfType<ChangeRoom>().doorIsLock = true;
        // From x 0, one second is 10 frames, enough to reach x 2 before the locked door is
        // clicked.
        Assert.Contains("room Outside | shown Outside | Janek x 0.0", Play("mouse 2 -1", "click", "wait 1", "mouse 0 1", "click", "wait 3"));
    }

    [Fact]
    public void RecipesShortOfOneIngredientTakeNothingAndFriedFishNeverCrafts()
    {
        Program.BuildScene();
        // Four of each of these are added, with no Zapalki or Pan. The total of 16 afterwards
        // shows that the failed crafts removed nothing.
        ModeEnums.GameItems[] items = { ModeEnums.GameItems.Stick, ModeEnums.GameItems.Eggs, ModeEnums.GameItems.Milk, ModeEnums.GameItems.Fish };
        foreach (ModeEnums.GameItems item in items)
        {
            for (int i = 0; i < 4; i++)
                PlayerInventory.instance.AddItem(item);
        }
        Assert.False(GameManager.TryCraftRecipe(ModeEnums.Recipe.Fire));
        Assert.False(GameManager.TryCraftRecipe(ModeEnums.Recipe.Eggs));
        Assert.False(GameManager.TryCraftRecipe(ModeEnums.Recipe.Fried_fish));
        Assert.Equal(16, items.Sum(Count));
    }
}
