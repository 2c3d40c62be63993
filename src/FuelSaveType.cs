/*
 * Chooses when fuel is saved: on every change or when the object is destroyed.
 */
using UnityEngine;

public enum FuelSaveType
{
    ONCHANGE,
    ONDESTROY
}
