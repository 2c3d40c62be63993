using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tutorial hints, a page each.
/// </summary>
public class UiTurotial : MonoBehaviour
{
    public List<GameObject> _pages = new List<GameObject>();

    /// <summary>
    /// Shows the page; with hideOthers the other pages are hidden.
    /// </summary>
    public void EnableTutorial(int page, bool hideOthers)
    {
        for (int i = 0; i < _pages.Count; i++)
        {
            if (i == page)
            {
                _pages[i].SetActive(true);
            }
            else if (hideOthers)
            {
                _pages[i].SetActive(false);
            }
        }
    }
}
