using UnityEngine;

/// <summary>
/// Full-screen fade: FadeOut covers the screen in black, which then clears at the given speed (alpha a second).
/// </summary>
public class ScreenFade : MonoBehaviour
{
    private static ScreenFade _instance;

    private float _alpha;
    private float _speed;
    private Texture2D _black = new Texture2D(1, 1);

    public static void FadeOut(float speed)
    {
        if (_instance == null)
        {
            GameObject go = new GameObject("ScreenFade");
            DontDestroyOnLoad(go);
            _instance = go.AddComponent<ScreenFade>();
        }
        _instance._alpha = 1f;
        _instance._speed = speed;
    }

    void Update()
    {
        _alpha = Mathf.MoveTowards(_alpha, 0f, _speed * Time.deltaTime);
    }

    void OnGUI()
    {
        if (_alpha > 0f)
        {
            Color color = GUI.color;
            GUI.color = new Color(0f, 0f, 0f, _alpha);
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), _black);
            GUI.color = color;
        }
    }
}
