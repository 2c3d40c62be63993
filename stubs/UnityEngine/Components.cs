// Stand-in of the Unity engine (not Unity): renderers, animator, light, audio and physics components that
// only store what is set on them.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] _materials;
        public Material[] sharedMaterials = new Material[0];

        /// <summary>The renderer's own copies of its shared materials, made on first use; an empty slot stays empty.</summary>
        public Material[] materials
        {
            get
            {
                if (_materials == null)
                {
                    _materials = new Material[sharedMaterials.Length];
                    for (int i = 0; i < sharedMaterials.Length; i++) _materials[i] = sharedMaterials[i] == null ? null : new Material(sharedMaterials[i]);
                }
                return _materials;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    /// <summary>Keeps the parameters set on it, the triggers set and the states played.</summary>
    public class Animator : Behaviour
    {
        public readonly Dictionary<string, float> Floats = new Dictionary<string, float>();
        public readonly Dictionary<string, bool> Bools = new Dictionary<string, bool>();
        public readonly List<string> Triggers = new List<string>();
        public readonly List<string> Played = new List<string>();

        public void SetFloat(string name, float value) { Floats[name] = value; }
        public void SetBool(string name, bool value) { Bools[name] = value; }
        public void SetTrigger(string name) { Triggers.Add(name); }
        public void Play(string stateName) { Played.Add(stateName); }
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    /// <summary>Keeps its clip and settings; Play only marks it playing.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
    }

    public class Rigidbody : Component
    {
        public bool freezeRotation;
    }

    public class Collider : Component
    {
    }

    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    /// <summary>Moves its transform by what it is given; whether it stands on ground is set by the host.</summary>
    public class CharacterController : Collider
    {
        public bool isGrounded;

        public CollisionFlags Move(Vector3 motion)
        {
            transform.position = transform.position + motion;
            return CollisionFlags.None;
        }
    }
}
