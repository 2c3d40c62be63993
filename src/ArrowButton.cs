using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A selector whose left and right arrows step through its content, going round at the ends.
/// </summary>
public class ArrowButton : MonoBehaviour
{
    /// <summary>
    /// Shows the selected entry's display name
    /// </summary>
    public Text Label;

    public List<ArrowButtonContent> Content = new List<ArrowButtonContent>();

    public System.Action<ArrowButtonContent> OnContenChanged;

    private int _selected;

    public void SelectFirst()
    {
        Select(0);
    }

    public void SelectLast()
    {
        Select(Content.Count - 1);
    }

    /// <summary>
    /// Right arrow
    /// </summary>
    public void SelectNext()
    {
        Select((_selected + 1) % Content.Count);
    }

    /// <summary>
    /// Left arrow
    /// </summary>
    public void SelectPrevious()
    {
        Select((_selected + Content.Count - 1) % Content.Count);
    }

    public ArrowButtonContent GetSelectedContent()
    {
        return Content[_selected];
    }

    private void Select(int index)
    {
        _selected = index;

        if (Label != null)
        {
            Label.text = Content[index].DisplayName;
        }

        if (OnContenChanged != null)
        {
            OnContenChanged(Content[index]);
        }
    }
}
