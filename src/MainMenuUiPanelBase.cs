using UnityEngine;

/// <summary>
/// Base of the main menu's panels.
/// </summary>
public class MainMenuUiPanelBase : MonoBehaviour
{
    /// <summary>
    /// Back button of the panel; each panel says where it leads.
    /// </summary>
    public virtual void ReturnBack()
    {
    }
}
