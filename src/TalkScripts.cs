/*
 * Writes one fixed line at a time into talkText, each replacing the last, through Say, which puts
 * the speaker's TalkPersons name and a colon in front. Each public method holds one line, and
 * nothing here clears the text.
 */
using UnityEngine;
using UnityEngine.UI;

public class TalkScripts : MonoBehaviour
{
    public Text talkText;

    private static TalkScripts instance;
    public static TalkScripts Instance
    {
        get
        {
            if (instance == null)
            {
                instance = GameObject.FindObjectOfType<TalkScripts>();
            }

            return instance;
        }
    }

    void Say(ModeEnums.TalkPersons person, string line)
    {
        // The enum's ToString gives the member name, so FireOn writes "JANEK: Ognisko płonie!",
        // the form the tests match.
        talkText.text = person + ": " + line;
    }

    public void iHaveAllSticks()
    {
        Say(ModeEnums.TalkPersons.JANEK, "Mam już cztery patyki, wystarczy na ognisko.");
    }

    public void SmallBoxUse()
    {
        Say(ModeEnums.TalkPersons.JANEK, "Zabieram małą skrzyneczkę. Coś w niej grzechocze.");
    }

    public void WindowSee()
    {
        Say(ModeEnums.TalkPersons.JANEK, "Za oknem widać ciemny las.");
    }

    public void SmallBoxSee()
    {
        Say(ModeEnums.TalkPersons.JANEK, "Mała drewniana skrzyneczka.");
    }

    public void ClockText()
    {
        Say(ModeEnums.TalkPersons.JANEK, "Zegar stoi, wskazówki się nie ruszają.");
    }

    public void FireOn()
    {
        Say(ModeEnums.TalkPersons.JANEK, "Ognisko płonie!");
    }

    public void ToLessSticks()
    {
        Say(ModeEnums.TalkPersons.JANEK, "Mam za mało, żeby rozpalić ognisko.");
    }

    public void ClockUseText()
    {
        Say(ModeEnums.TalkPersons.JANEK, "Nakręcam mały zegar. Znowu tyka.");
    }

    public void BigClockUse()
    {
        Say(ModeEnums.TalkPersons.JANEK, "W dużym zegarze leży klucz.");
    }

    public void ForestScene()
    {
        // This is the one line here spoken by GŁOS rather than JANEK.
        Say(ModeEnums.TalkPersons.GŁOS, "Janku, chodź do lasu...");
    }
}
