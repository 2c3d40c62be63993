using System;
using UnityEngine;


/// <summary>
/// Holds an int as its bits XORed with a random key; the key is re-rolled on every write.
/// </summary>
public class SInt : System.IComparable<SInt>
{
    private static readonly System.Random _random = new System.Random();
    private uint _key;
    private uint _value;

    /// <summary>
    /// Creates instance with zero value.
    /// </summary>
    public SInt()
    {
        _key = (uint)_random.Next(100000, 999999);
        this.Value = 0;
    }

    /// <summary>
    /// Creates instance with start value.
    /// </summary>
    /// <param name="startValue">Start value.</param>
    public SInt(int startValue)
    {
        _key = (uint)_random.Next(100000, 999999);
        this.Value = startValue;
    }

    /// <summary>
    /// Real value.
    /// </summary>
    public int Value
    {
        get
        {
            // Reverses the XOR and reinterprets the uint bits as int through the shared converter.
            SecurityHelper.converter.@uint = _value ^ _key;
            return SecurityHelper.converter.@int;
        }
        set
        {
            SecurityHelper.converter.@int = value;
            // A new key per write means the stored bits change even when the same value is written
            // again.
            _key = (uint)_random.Next(100000, 999999);
            _value = SecurityHelper.converter.@uint ^ _key;
        }
    }

    /// <summary>
    /// Debug string for this instance.
    /// </summary>
    public string ToDebugString()
    {
        return "value = " + this.Value + ", stored value = " + _value + ", key = " + _key;
    }

    /// <summary>
    /// Comparison with other instance.
    /// </summary>
    /// <param name="other">Instance to comare with.</param>
    /// <returns>1 for greaten, -1 for smaller.</returns>
    public int CompareTo(SInt other)
    {
        return this.Value.CompareTo(other.Value);
    }

    public override string ToString()
    {
        // Trim leaves the text unchanged for plain int formatting.
        return this.Value.ToString().Trim();
    }

    public string ToString(string format)
    {
        return this.Value.ToString(format);
    }
}
