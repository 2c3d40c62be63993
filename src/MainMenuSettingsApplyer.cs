/*
 * Loads the saved options and applies them at scene start when a settings object is assigned.
 */
using UnityEngine;

public class MainMenuSettingsApplyer : MonoBehaviour 
{
    public bl_AllOptions Settings;

	// Use this for initialization
	void Start () 
    {
        if (Settings != null)
        {
            Settings.LoadAndApply();
        }
	}
}
