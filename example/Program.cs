// The start. It does the host's part that a Unity scene would do: it builds one small scene in code
// with the game's classes, runs frames, and takes the player's mouse as typed commands, one a line.
// Screen point = world point (the camera stands at 0,0); the floor is y = 0.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Static handles into the last scene that BuildScene made: the hover outlines, Janek's transform,
/// the label frame, and the imDeep value last printed. Screen reads these after each command.
/// </summary>
public class Program
{
    const string commands = "commands: mouse X Y, click, take, see, use, wait S";
    /// <summary>
    /// The order matters: Press maps index 0, 1 and 2 to ButtonTake, ButtonSee and ButtonUse. These
    /// words are also the typed commands and the names of the button objects.
    /// </summary>
    static readonly string[] buttonNames = { "take", "see", "use" };
    static readonly List<SpriteRenderer> ovals = new List<SpriteRenderer>();
    static Transform janek;
    static GameObject textFrame;
    static bool imDeep;

    public static void Main()
    {
        Console.WriteLine(BuildScene());
        string command;
        while ((command = Console.ReadLine()) != null)
        {
            Console.WriteLine(Run(command));
        }
    }

    public static string BuildScene()
    {
        // Engine.Reset destroys the previous scene and the statics here are cleared, so each call,
        // as each test makes, starts fresh.
        Engine.Reset();
        ovals.Clear();
        imDeep = false;
        Make("Main Camera", 0f, 0f, null).AddComponent<Camera>();

        // Indexed by each room's enum value, as GetRoom expects; a Rooms value not built here
        // leaves a null slot, which Shown skips.
        GameObject[] rooms = new GameObject[Enum.GetValues(typeof(ModeEnums.Rooms)).Length];
        GameObject outside = rooms[(int)ModeEnums.Rooms.Outside] = Make("Outside", 0f, 0f, null);
        GameObject kitchen = rooms[(int)ModeEnums.Rooms.Kitchen] = Hidden("Kitchen");
        GameObject attic = rooms[(int)ModeEnums.Rooms.Attic] = Hidden("Attic");

        for (int i = 0; i < 4; i++)
        {
            Item("Stick", ModeEnums.GameItems.Stick, 3f + i, 3f, outside);
        }
        Item("Fire pit", ModeEnums.GameItems.Fire, 8f, 3f, outside);
        // The lit fire has no collider, so the mouse still finds the pit at (8, 3). Screen calls
        // the fire lit only when it is active in the hierarchy and both its own and its Flames
        // child's renderers are on.
        GameObject fire = Make("Fire", 8f, 3f, outside);
        fire.AddComponent<SpriteRenderer>().enabled = false;
        Make("Flames", 8f, 3f, fire).AddComponent<SpriteRenderer>().enabled = false;
        fire.SetActive(false);
        // Above the floor until the lit fire makes the last scene available.
        GameObject ending = Make("Ending", 10f, 5f, outside);
        ending.AddComponent<Collider2D>();
        ending.AddComponent<Ending>();
        ending.AddComponent<LastFrameTriger>();

        Item("Matches", ModeEnums.GameItems.Zapalki, -1f, 3f, kitchen);
        Item("Small clock", ModeEnums.GameItems.MalyZegar, -2f, 3f, kitchen);
        Item("Big clock", ModeEnums.GameItems.DuzyZegar, -3f, 3f, kitchen);
        Item("Small box", ModeEnums.GameItems.MalaSkrzyneczka, -4f, 3f, kitchen);
        Item("Window", ModeEnums.GameItems.Okno, -5f, 3f, kitchen);
        Item("Cooker", ModeEnums.GameItems.Cooker, -6f, 3f, kitchen);
        Item("Egg", ModeEnums.GameItems.Eggs, -1f, 5f, kitchen);
        Item("Egg", ModeEnums.GameItems.Eggs, -2f, 5f, kitchen);
        Item("Milk", ModeEnums.GameItems.Milk, -3f, 5f, kitchen);
        Item("Pan", ModeEnums.GameItems.Pan, -4f, 5f, kitchen);

        // The kitchen door stands at x 0. The stairs up stand at x -9 with an attic spawn at -12,
        // and the stairs down at -14 with a kitchen spawn at -7. The plain door has no spawn.
        Door("Door", 0f, ModeEnums.Rooms.Kitchen, ModeEnums.Rooms.Outside, null);
        ChangeRoom stairs = Door("Stairs", -9f, ModeEnums.Rooms.Attic, ModeEnums.Rooms.Kitchen, Make("Attic spawn", -12f, 0f, attic));
        stairs.fadeType = true;
        stairs.DeeperDoor = true;
        Door("Stairs down", -14f, ModeEnums.Rooms.Attic, ModeEnums.Rooms.Kitchen, Make("Kitchen spawn", -7f, 0f, kitchen)).DeeperDoor = true;

        // Janek holds the scene's only Rigidbody2D, so the stub sends trigger messages only for
        // his collider. At speed 4 and 0.1 s frames he moves 0.4 units a frame.
        GameObject player = Make("Janek", 2f, 0f, null);
        player.AddComponent<PlayerMove>().speed = 4f;
        player.AddComponent<Collider2D>();
        player.AddComponent<Rigidbody2D>();
        janek = player.transform;

        textFrame = Hidden("Text frame");
        Make("Label", 0f, 0f, textFrame).AddComponent<Text>();

        GameObject manager = Make("GameManager", 0f, 0f, null);
        // The character animator sits on Janek, so its triggers print under his name, as in "Janek
        // PickUp"; the dimmer's print as "Dimmer Fade".
        manager.AddComponent<GameManager>().characterAnimator = player.AddComponent<Animator>();
        manager.AddComponent<PlayerInventory>();
        ChangeRoomSystem changeRoomSystem = manager.AddComponent<ChangeRoomSystem>();
        changeRoomSystem.rooms = rooms;
        changeRoomSystem.doorMouseSprite = new Texture2D();
        UIVisualSystem ui = manager.AddComponent<UIVisualSystem>();
        // Buttons and icons are hidden objects named after the buttons and after each GameItems
        // name, and Screen lists the active ones by those names.
        ui.playerSelectionButtons = buttonNames.Select(Hidden).ToArray();
        ui.inventoryElements = Enum.GetNames(typeof(ModeEnums.GameItems)).Select(Hidden).ToArray();
        ui.dimmer = Make("Dimmer", 0f, 0f, null).AddComponent<Animator>();
        // The auras are named 0 to 2, so ActivateAura(i) shows up on the screen as "auras i".
        manager.AddComponent<AmbienceSystem>().auras = new[] { "0", "1", "2" }.Select(Hidden).ToArray();
        manager.AddComponent<TalkScripts>().talkText = Make("Talk", 0f, 0f, null).AddComponent<Text>();
        manager.AddComponent<Buttons>();
        PlayerObjectsInteraction interaction = manager.AddComponent<PlayerObjectsInteraction>();
        interaction.textFrame = textFrame;
        interaction.Fire = fire;

        // This one frame gives every behaviour Start and one Update before the first screen.
        Engine.Run(0.1f);
        return Screen();
    }

    // Runs one command and returns what the screen shows after it.
    public static string Run(string command)
    {
        // A blank line gives no words and falls to the default case. Every later word must parse
        // as an invariant-culture number, so "mouse 3,5" returns the command list.
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float[] numbers = words.Skip(1).Select(word => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float number) ? number : float.NaN).ToArray();
        if (numbers.Any(float.IsNaN))
            return commands;
        string pressed = "";
        switch (words.FirstOrDefault())
        {
            case "mouse" when numbers.Length == 2:
                Input.mousePosition = new Vector3(numbers[0], numbers[1], 0f);
                break;
            case "click" when numbers.Length == 0:
                Input.Click();
                break;
            // The press runs before this command's frame, and its "not shown" note goes ahead of
            // the screen.
            case "take" or "see" or "use" when numbers.Length == 0:
                pressed = Press(Array.IndexOf(buttonNames, words[0]));
                break;
            // Runs whole 0.1 s frames ("wait 2" is 20 frames, "wait 0.04" rounds to none) and adds
            // no extra frame.
            case "wait" when numbers.Length == 1:
                Engine.Run(numbers[0]);
                return Screen();
            default:
                return commands;
        }
        // Every other command gets one frame, so Update sees the new mouse position or the click;
        // the stub clears the click at the end of that frame.
        Engine.Run(0.1f);
        return pressed + Screen();
    }

    // As the selection button's onClick does.
    static string Press(int button)
    {
        if (!UIVisualSystem.Instance.playerSelectionButtons[button].activeSelf)
            return buttonNames[button] + " is not shown | ";
        Buttons buttons = GameObject.FindObjectOfType<Buttons>();
        PlayerObjectsInteraction interaction = PlayerObjectsInteraction.Instance;
        if (button == 0)
            buttons.ButtonTake(interaction);
        else if (button == 1)
            buttons.ButtonSee(interaction);
        else
            buttons.ButtonUse(interaction);
        return "";
    }

    /// <summary>
    /// Builds one " | "-joined line in a fixed order. The label, "fire lit", animator triggers and
    /// imDeep appear only when they apply.
    /// </summary>
    static string Screen()
    {
        ChangeRoomSystem changeRoomSystem = ChangeRoomSystem.Instance;
        UIVisualSystem ui = UIVisualSystem.Instance;
        GameObject fire = PlayerObjectsInteraction.Instance.Fire;
        // Janek's x keeps one decimal, as in "Janek x -12.0", and any cursor texture reads as
        // door. Outline lists the ovals whose renderer is on and which are active in the
        // hierarchy.
        List<string> parts = new List<string>
        {
            "room " + GameManager.RoomCharacter,
            "shown " + Shown(changeRoomSystem.rooms),
            "Janek x " + janek.position.x.ToString("0.0", CultureInfo.InvariantCulture),
            "cursor " + (Cursor.texture == null ? "default" : "door"),
            "outline " + Shown(ovals.Where(oval => oval.enabled).Select(oval => oval.gameObject)),
        };
        if (textFrame.activeSelf)
            parts.Add("label " + textFrame.transform.GetChild(0).GetComponent<Text>().text);
        parts.Add("buttons " + Shown(ui.playerSelectionButtons));
        parts.Add("icons " + Shown(ui.inventoryElements));
        parts.Add("auras " + Shown(AmbienceSystem.Instance.auras));
        if (fire.activeInHierarchy && fire.GetComponent<SpriteRenderer>().enabled && fire.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled)
            parts.Add("fire lit");
        parts.Add("talk " + TalkScripts.Instance.talkText.text);
        // Triggers are printed and then cleared, so each screen shows only the triggers set since
        // the previous screen.
        foreach (Animator animator in new[] { GameManager.Instance.characterAnimator, ui.dimmer })
        {
            if (animator.triggers.Count > 0)
                parts.Add(animator.name + " " + string.Join(" ", animator.triggers));
            animator.triggers.Clear();
        }
        // The assignment stores the value that gets printed, so each change is reported once.
        if (changeRoomSystem.imDeep != imDeep)
            parts.Add("imDeep " + (imDeep = changeRoomSystem.imDeep));
        return string.Join(" | ", parts);
    }

    static string Shown(IEnumerable<GameObject> objects)
    {
        // Skips null slots and objects hidden directly or through a parent; if nothing is left, it
        // gives "-".
        string names = string.Join(" ", objects.Where(shown => shown != null && shown.activeInHierarchy).Select(shown => shown.name));
        return names == "" ? "-" : names;
    }

    static GameObject Make(string name, float x, float y, GameObject parent)
    {
        GameObject made = new GameObject(name);
        made.transform.position = new Vector3(x, y, 0f);
        if (parent != null)
            made.transform.SetParent(parent.transform);
        return made;
    }

    static GameObject Hidden(string name)
    {
        GameObject hidden = Make(name, 0f, 0f, null);
        hidden.SetActive(false);
        return hidden;
    }

    // An item of a room: its type, a 1x1 collider and a first child tagged "Oval", the hover outline.
    static void Item(string name, ModeEnums.GameItems type, float x, float y, GameObject room)
    {
        // The item and its oval share a name and a position. The oval has no collider, so
        // OverlapPoint finds the item itself.
        GameObject item = Make(name, x, y, room);
        item.AddComponent<InteractiveObjectType>().itemType = type;
        item.AddComponent<Collider2D>();
        GameObject oval = Make(name, x, y, item);
        oval.tag = "Oval";
        ovals.Add(oval.AddComponent<SpriteRenderer>());
    }

    // A door stands in no room; the floor runs through its 1x2 collider.
    static ChangeRoom Door(string name, float x, ModeEnums.Rooms left, ModeEnums.Rooms right, GameObject spawn)
    {
        // Centred at y 1 with height 2, the door covers y 0 to 2. So Janek's box on the floor
        // overlaps it while his x is within 1 of the door's.
        GameObject door = Make(name, x, 1f, null);
        door.AddComponent<Collider2D>().size = new Vector2(1f, 2f);
        ChangeRoom changeRoom = door.AddComponent<ChangeRoom>();
        changeRoom.LeftRoomType = left;
        changeRoom.RightRoomType = right;
        changeRoom.SpownTransform = spawn == null ? null : spawn.transform;
        return changeRoom;
    }
}
