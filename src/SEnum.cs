using System;
using UnityEngine;


/// <summary>
/// Holds an enum-like struct as int bits XORed with a random key.
/// </summary>
public class SEnum<T> where T : struct
{
    private static readonly System.Random _random = new System.Random();
    private uint _key;
    private uint _value;

    /// <summary>
    /// Creates instance with zero value.
    /// </summary>
    public SEnum()
    {
        _key = (uint)_random.Next(100000, 999999);
        this.Value = default(T);
    }

    /// <summary>
    /// Creates instance with start value.
    /// </summary>
    /// <param name="startValue">Start value.</param>
    public SEnum(T startValue)
    {
        _key = (uint)_random.Next(100000, 999999);
        this.Value = startValue;
    }

    /// <summary>
    /// Real value.
    /// </summary>
    public T Value
    {
        get
        {
            SecurityHelper.converter.@uint = _value ^ _key;
            // Unboxing the int as T only succeeds when T's boxed form accepts an int, so T must be
            // an int-based enum or int itself.
            return (T)((object)SecurityHelper.converter.@int);
        }
        set
        {
            // The box-then-unbox to int throws InvalidCastException for enums backed by a type
            // other than int.
            SecurityHelper.converter.@int = (int)((object)value);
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


    public override string ToString()
    {
        return this.Value.ToString().Trim();
    }
}
