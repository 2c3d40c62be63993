using UnityEngine;

/// <summary>
/// One language button of the interface settings page.
/// </summary>
public class UiLanguageItem : MonoBehaviour
{
    public string _language;

    public InterfacePage _interfacePage;

    /// <summary>
    /// Highlight shown while this is the current language
    /// </summary>
    public GameObject _selection;

    public void MarkSelection(bool selected)
    {
        _selection.SetActive(selected);
    }

    /// <summary>
    /// Button click
    /// </summary>
    public void OnClick()
    {
        _interfacePage.SelectItem(this);
    }
}
