/*
 * Shows one of its aura objects by its index in auras; Instance finds the first AmbienceSystem on
 * an active object and caches it.
 */
using UnityEngine;

public class AmbienceSystem : MonoBehaviour
{
    public GameObject[] auras;

    private static AmbienceSystem instance;
    public static AmbienceSystem Instance
    {
        get
        {
            if (instance == null)
            {
                instance = GameObject.FindObjectOfType<AmbienceSystem>();
            }

            return instance;
        }
    }

    public void ActivateAura(int index)
    {
        auras[index].SetActive(true);
    }
}
