using UnityEngine;

/// <summary>
/// Loading box of the main menu.
/// </summary>
public class MainMenuUiLoadingBoxBehaviour : MonoBehaviour
{
    public GameObject LoadingBox;

    public void StateLoading(bool state)
    {
        LoadingBox.SetActive(state);
    }
}
