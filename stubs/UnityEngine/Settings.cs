// Stand-in of the Unity engine (not Unity): the quality level and the listener's volume, kept as set.
namespace UnityEngine
{
    public static class QualitySettings
    {
        static int _level;

        public static int GetQualityLevel() { return _level; }
        public static void SetQualityLevel(int index) { _level = index; }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }
}
