using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Dialogue lines on screen.
/// </summary>
public class UW_Dialogue : MonoBehaviour
{
    public static UW_Dialogue instance;

    public Text _dialogueText;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Shows (or hides) the localized line of the key.
    /// </summary>
    public static void Dialogue(string dialogueKey, bool show)
    {
        if (instance == null)
        {
            return;
        }

        instance._dialogueText.text = I2.Loc.ScriptLocalization.Get(dialogueKey);
        instance._dialogueText.gameObject.SetActive(show);
    }
}
