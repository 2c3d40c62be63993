using UnityEngine;

/// <summary>
/// A camouflage: the texture laid on a craft's camo materials.
/// </summary>
[System.Serializable]
public class Camouflage
{
    public Texture Texture;
}
