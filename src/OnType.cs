/*
 * UI events that can trigger an action: click, hover in and out, and enable or disable.
 */
using System;
using UnityEngine;
using System.Security.Cryptography;
using Object = UnityEngine.Object;

public enum OnType
{
    OnClick, OnMouseOver, OnMouseOut, OnEnable, OnDisable
}
