using System;
using UnityEngine;


/// <summary>
/// Holds a float's raw bits XORed with a random key, re-rolled on every write.
/// </summary>
public class SFloat : System.IComparable<SFloat>
{
    private static readonly System.Random _random = new System.Random();
    private uint _key;
    private uint _value;

    /// <summary>
    /// Creates instance with zero value.
    /// </summary>
    public SFloat()
    {
        _key = (uint)_random.Next(100000, 999999);
        this.Value = 0.0f;
    }

    /// <summary>
    /// Creates instance with start value.
    /// </summary>
    /// <param name="startValue">Start value.</param>
    public SFloat(float startValue)
    {
        _key = (uint)_random.Next(100000, 999999);
        this.Value = startValue;
    }

    /// <summary>
    /// Real value.
    /// </summary>
    public float Value
    {
        get
        {
            SecurityHelper.converter.@uint = _value ^ _key;
            // Reading the uint bits back as float restores the exact value, including NaN and
            // infinities.
            return SecurityHelper.converter.@float;
        }
        set
        {
            SecurityHelper.converter.@float = value;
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
    public int CompareTo(SFloat other)
    {
        // Values within 0.00001 of each other compare as equal, so this ordering is not transitive
        // across many close values.
        if (Math.Abs(this.Value - other.Value) > 0.00001f)
        {
            return this.Value > other.Value ? 1 : -1;
        }
        else
        {
            return 0;
        }
    }

    public override string ToString()
    {
        return this.Value.ToString().Trim();
    }

    public string ToString(string format)
    {
        return this.Value.ToString(format);
    }

}
