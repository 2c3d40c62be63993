using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Message box of the main menu.
/// </summary>
public class MainMenuUiMessageBox : MonoBehaviour
{
    public GameObject Box;
    public Text Title;
    public Text Message;

    public void ShowMessageBox(string title, string message, MainMenuUiMessageBoxType type)
    {
        Title.text = title;
        Message.text = message;
        Box.SetActive(true);
    }
}
