using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The damage model of a craft: its damaged parts show from a share of damage, its wreck when it
/// explodes.
/// </summary>
public class Distruction_Aircraft : MonoBehaviour
{
    public float _damagedFrom = 0.5f;
    public List<GameObject> DamagedParts = new List<GameObject>();
    public GameObject Wreck;

    /// <summary>
    /// Damage is the share of health lost, from 0 to 1.
    /// </summary>
    public void SetDistruction(float damage, bool explode)
    {
        foreach (GameObject part in DamagedParts)
        {
            part.SetActive(damage >= _damagedFrom);
        }
        if (explode && Wreck != null)
        {
            Wreck.SetActive(true);
        }
    }
}
