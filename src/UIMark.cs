using UnityEngine;

/// <summary>
/// One style of HUD mark: its texture drawn at a point, with the distance and a label below.
/// </summary>
[System.Serializable]
public class UIMark
{
    public Texture Texture;

    /// <summary>
    /// Draws in the given colour, keeping the alpha GUI has.
    /// </summary>
    public void DrawUIMark(int x, int y, Vector3 rgb, int distance, string label)
    {
        GUI.color = new Color(rgb.x, rgb.y, rgb.z, GUI.color.a);
        if (Texture != null)
        {
            BB_GUI.instance.DrawElement(Texture, x, y, 1f);
        }
        GUI.Label(new Rect(x - 50, y + 16, 100, 20), distance + " m");
        if (!string.IsNullOrEmpty(label))
        {
            GUI.Label(new Rect(x - 50, y + 32, 100, 20), label);
        }
    }
}
