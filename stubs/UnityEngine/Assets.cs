// Stand-in of the Unity engine (not Unity): assets keep what is set on them; art is a blank placeholder.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        protected int _width, _height;
        public virtual int width { get { return _width; } }
        public virtual int height { get { return _height; } }
    }

    public class Texture2D : Texture
    {
        /// <summary>
        /// In this stub only the size is kept. Unity's constructor also creates the texture's pixel
        /// data.
        /// </summary>
        public Texture2D(int width, int height) { _width = width; _height = height; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        /// <summary>
        /// In this stub the pivot argument is ignored, unlike Unity, where it sets the sprite's
        /// pivot.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect };
        }
    }

    public class AudioClip : Object
    {
        /// <summary>Seconds; set by the host.</summary>
        public float length;
    }

    public class Shader : Object
    {
    }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> _textures = new Dictionary<string, Texture>();
        public Shader shader;

        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; name = source.name; _textures = new Dictionary<string, Texture>(source._textures); }
        public void SetTexture(string name, Texture value) { _textures[name] = value; }
        public Texture GetTexture(string name) { return _textures.TryGetValue(name, out Texture t) ? t : null; }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; private set; }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float _seconds;
        internal double _until;
        public WaitForSeconds(float seconds) { _seconds = seconds; }
    }
}
