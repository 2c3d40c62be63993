using UnityEngine;

/// <summary>
/// Immediate-mode GUI helper: the colour of what is drawn next, and textures drawn centred on a
/// point.
/// </summary>
public class BB_GUI : MonoBehaviour
{
    public static BB_GUI instance;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Sets the colour GUI draws with and returns it.
    /// </summary>
    public Color SetCustomColor(float r, float g, float b, float a)
    {
        GUI.color = new Color(r, g, b, a);
        return GUI.color;
    }

    /// <summary>
    /// Draws the texture centred on the GUI point x, y at its size times scale.
    /// </summary>
    public void DrawElement(Texture texture, int x, int y, float scale)
    {
        float width = texture.width * scale;
        float height = texture.height * scale;
        GUI.DrawTexture(new Rect(x - width / 2f, y - height / 2f, width, height), texture);
    }
}
