using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One panel of the main menu: its id, the panel object, and the panels opened beside it.
/// </summary>
[System.Serializable]
public class MainMenuUiPanel
{
    public string _panelId;

    public GameObject Panel;

    /// <summary>
    /// Panels kept open together with this one
    /// </summary>
    public List<GameObject> AdditionPanels = new List<GameObject>();

    public string GetPanelId()
    {
        return _panelId;
    }

    /// <summary>
    /// Shows the panel; force skips the open animation, which this menu does not have.
    /// </summary>
    public void OpenPanel(bool force)
    {
        Panel.SetActive(true);
    }

    public void ClosePanel(bool force)
    {
        Panel.SetActive(false);
    }

    public bool GetPanelState()
    {
        return Panel.activeSelf;
    }
}
