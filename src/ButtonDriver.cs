using UnityEngine;

/// <summary>A menu button; _parametr1 is the parameter it passes on (the item object's name).</summary>
public class ButtonDriver : MonoBehaviour
{
    public string _parametr1;
}
