/*
 * Holds the last-awoken mission director in a static instance and passes cinematic starts on when
 * a BB_Cinematic exists.
 */
using UnityEngine;

/// <summary>
/// The story mission's director.
/// </summary>
public class BB_Mission : MonoBehaviour
{
    public static BB_Mission instance;

    void Awake()
    {
        instance = this;
    }

    public void StartCinematic(string cinematicName)
    {
        if (BB_Cinematic.instance != null)
        {
            BB_Cinematic.instance.Play(cinematicName);
        }
    }
}
