// Stand-in of the Unity engine (not Unity): immediate-mode GUI that records what was drawn, and the camera.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>One GUI call of the last frame: the renderer's stand-in.</summary>
    public class GuiDraw
    {
        public string Kind;
        public Rect Position;
        public Texture Image;
        public string Text;
        public Color Color;
        public Matrix4x4 Matrix;
    }

    public static class GUI
    {
        public static readonly List<GuiDraw> Drawn = new List<GuiDraw>();
        public static Color color = Color.white;
        public static Color contentColor = Color.white;
        public static Matrix4x4 matrix = Matrix4x4.identity;

        public static void Label(Rect position, string text) { Record("Label", position, null, text); }
        public static void DrawTexture(Rect position, Texture image) { Record("Texture", position, image, null); }

        static void Record(string kind, Rect position, Texture image, string text)
        {
            // contentColor is not recorded, though Unity tints label text with it as well as with
            // color.
            Drawn.Add(new GuiDraw { Kind = kind, Position = position, Image = image, Text = text, Color = color, Matrix = matrix });
        }

        internal static void Reset() { Drawn.Clear(); color = Color.white; contentColor = Color.white; matrix = Matrix4x4.identity; }
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
        {
            float radians = angle * Mathf.Deg2Rad, cos = Mathf.Cos(radians), sin = Mathf.Sin(radians);
            Matrix4x4 rotate = new Matrix4x4 { m00 = cos, m01 = -sin, m10 = sin, m11 = cos,
                m03 = pivotPoint.x - cos * pivotPoint.x + sin * pivotPoint.y, m13 = pivotPoint.y - sin * pivotPoint.x - cos * pivotPoint.y };
            GUI.matrix = rotate * GUI.matrix;
        }
    }

    public enum EventType { MouseDown = 0, MouseUp = 1, KeyDown = 4, KeyUp = 5, Repaint = 7, Layout = 8 }

    public class Event
    {
        /// <summary>
        /// Set to a Repaint event at each Step and left in place afterwards, where Unity gives an
        /// event only while OnGUI is running.
        /// </summary>
        public static Event current;
        public EventType type;
    }

    /// <summary>A plain perspective camera: screen pixels from the bottom left, z = depth in front of it.</summary>
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        public static Camera main
        {
            get
            {
                foreach (Camera c in EngineLoop.FindAll<Camera>()) if (c.enabled && c.tag == "MainCamera") return c;
                return null;
            }
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = transform.InverseTransformPoint(position);
            float halfHeight = Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2f) / Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2f);
            float aspect = (float)Screen.width / Screen.height;
            float x = (local.x / (local.z * halfHeight * aspect) + 1f) / 2f * Screen.width;
            float y = (local.y / (local.z * halfHeight) + 1f) / 2f * Screen.height;
            return new Vector3(x, y, local.z);
        }
    }
}
