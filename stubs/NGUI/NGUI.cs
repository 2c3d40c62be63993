// Replacement of the NGUI widgets the scripts use (not NGUI): a label's text and a grid that lays out
// its children.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = string.Empty;
}

/// <summary>Lays its children out in a row, in name order, in the frame after repositionNow is set.</summary>
public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;
    public bool repositionNow;

    void Update()
    {
        if (!repositionNow) return;
        repositionNow = false;
        List<Transform> children = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++) children.Add(transform.GetChild(i));
        children.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        for (int i = 0; i < children.Count; i++) children[i].localPosition = new Vector3(i * cellWidth, 0, 0);
    }
}
