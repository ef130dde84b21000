/*
 * Holds the game's shared enumerations as nested types for item kinds, rooms, recipes and talk
 * persons, reached as ModeEnums.GameItems and so on.
 */
using UnityEngine;

public class ModeEnums : MonoBehaviour
{
    /// <summary>
    /// Members get implicit integers from zero in declaration order, so inserting or reordering
    /// members shifts every later value, which can change enum fields already serialized in scenes.
    /// </summary>
    public enum GameItems
    {
        Key,
        Book,
        Bottle,
        Stick,
        Fish,
        Fire,
        Flashlight,
        MalaSkrzyneczka,
        Szafka,
        Eggs,
        Fridge,
        Matches,
        Zdjecie,
        Milk,
        Pan,
        Cooker,
        Zapalki,
        MalyZegar,
        DuzyZegar,
        Zasłona,
        Okno
    }

    public enum Rooms
    {
        Kitchen,
        Bedroom,
        Bathroom,
        Restroom,
        Guestroom,
        Coridor,
        Coridor2,
        Gabinet,
        Kidsroom,
        Attic,
        Outside,
        OutsideLast
    }
    public enum Recipe
    {
        Fire,
        Fried_fish,
        Eggs
    }

    public enum TalkPersons
    {
        MAMA,
        JANEK,
        TATA,
        GŁOS,
        TWÓRCY
    }
}
