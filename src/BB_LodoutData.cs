using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's loadout: the equipped item objects (each carrying a BB_Item) and the default
/// camouflage; it is kept from the loadout screen into the battle.
/// </summary>
public class BB_LodoutData : MonoBehaviour
{
    public static BB_LodoutData instance;

    public List<GameObject> Items = new List<GameObject>();
    public Camouflage DefaultCamouflage = new Camouflage();

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }
}
