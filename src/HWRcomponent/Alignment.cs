/*
 * Corner and edge anchor positions for UI placement. None is 0, so a default value means no
 * alignment; the other six values name top and bottom positions at the left, right and middle.
 */
using UnityEngine;
using System;
using System.Security.Policy;
using UnityEngine.UI;
using Random = UnityEngine.Random;


namespace HWRcomponent
{
    public enum Alignment
    {
        None = 0,
        LeftTop = 1,
        RightTop = 2,
        LeftBot = 3,
        RightBot = 4,
        MiddleTop = 5,
        MiddleBot = 6,
    }
}
