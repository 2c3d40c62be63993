// Replacement of the CodeStage Anti-Cheat Toolkit's obscured types (not the toolkit): each value is
// kept XORed with a random key, beside a plain copy that the cheating detector compares it with.
using System;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    static class Keys
    {
        static readonly System.Random _random = new System.Random();
        public static int Next() { lock (_random) return _random.Next(1, int.MaxValue); }
    }

    public struct ObscuredInt
    {
        int _key, _hidden, _plain;

        ObscuredInt(int value) { _key = Keys.Next(); _hidden = value ^ _key; _plain = value; }

        int Value
        {
            get
            {
                int value = _hidden ^ _key;
                if (value != _plain) Detectors.ObscuredCheatingDetector.Trip();
                return value;
            }
        }

        public static implicit operator ObscuredInt(int value) { return new ObscuredInt(value); }
        public static implicit operator int(ObscuredInt value) { return value.Value; }
        public static ObscuredInt operator ++(ObscuredInt value) { return value.Value + 1; }
        public override string ToString() { return Value.ToString(); }
    }

    public struct ObscuredFloat
    {
        int _key, _hidden;
        float _plain;

        ObscuredFloat(float value) { _key = Keys.Next(); _hidden = BitConverter.SingleToInt32Bits(value) ^ _key; _plain = value; }

        float Value
        {
            get
            {
                float value = BitConverter.Int32BitsToSingle(_hidden ^ _key);
                if (!value.Equals(_plain)) Detectors.ObscuredCheatingDetector.Trip();
                return value;
            }
        }

        public static implicit operator ObscuredFloat(float value) { return new ObscuredFloat(value); }
        public static implicit operator float(ObscuredFloat value) { return value.Value; }
        public override string ToString() { return Value.ToString(); }
    }

    public struct ObscuredBool
    {
        int _key, _hidden;
        bool _plain;

        ObscuredBool(bool value) { _key = Keys.Next(); _hidden = (value ? 1 : 0) ^ _key; _plain = value; }

        bool Value
        {
            get
            {
                bool value = (_hidden ^ _key) == 1;
                if (value != _plain) Detectors.ObscuredCheatingDetector.Trip();
                return value;
            }
        }

        public static implicit operator ObscuredBool(bool value) { return new ObscuredBool(value); }
        public static implicit operator bool(ObscuredBool value) { return value.Value; }
        public override string ToString() { return Value.ToString(); }
    }

    /// <summary>Typed values kept through PlayerPrefs under keys of their own, apart from plain prefs.</summary>
    public static class ObscuredPrefs
    {
        const string PREFIX = "obscured:";

        public static bool HasKey(string key) { return PlayerPrefs.HasKey(PREFIX + key); }
        public static void DeleteKey(string key) { PlayerPrefs.DeleteKey(PREFIX + key); }
        public static void SetInt(string key, int value) { Set(key, "i", value.ToString()); }
        public static void SetString(string key, string value) { Set(key, "s", value); }
        public static void SetBool(string key, bool value) { Set(key, "b", value ? "1" : "0"); }
        public static int GetInt(string key) { string v = Get(key, "i"); return v == null ? 0 : int.Parse(v); }
        public static string GetString(string key) { return Get(key, "s") ?? string.Empty; }
        public static bool GetBool(string key) { return GetBool(key, false); }
        public static bool GetBool(string key, bool defaultValue) { string v = Get(key, "b"); return v == null ? defaultValue : v == "1"; }

        /// <summary>
        /// Each value is stored as plain text, "type:value", under the key with the prefix in
        /// front. In this stub this differs from the toolkit's ObscuredPrefs, which encrypts what
        /// it stores.
        /// </summary>
        static void Set(string key, string type, string value) { PlayerPrefs.SetString(PREFIX + key, type + ":" + value); }

        static string Get(string key, string type)
        {
            string stored = PlayerPrefs.GetString(PREFIX + key, null);
            return stored != null && stored.StartsWith(type + ":") ? stored.Substring(type.Length + 1) : null;
        }
    }
}
